/*
 * Turns one typed line into a player action: the first word picks the command, the rest is its
 * argument, and after the action one frame of the player loop runs. A rejected command returns its
 * message before that frame, so no time passes. Show reads the scene through ActiveObjects and
 * GameScene.Buttons, and press, tap and type find their targets the same way.
 */
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What a player does, one typed command at a time: each command acts, then one frame runs. A bad
/// command is answered in one line and nothing else happens.
/// </summary>
public static class Commands
{
	public static string Run(string l_line)
	{
		// Splitting into at most two parts keeps spaces in the argument: "type Ann Lee" gives the
		// command "type" and the argument "Ann Lee".
		string[] l_words = l_line.Trim().Split(' ', 2);
		string l_argument = l_words.Length > 1 ? l_words[1].Trim() : "";
		string l_output = "";
		switch (l_words[0])
		{
			case "show":
				l_output = Show();
				break;
			case "press":
				// Several buttons can share a name, such as LevelSelect; only a visible one
				// matches, the first in Buttons order.
				GameScene.Button l_button = GameScene.Buttons.FirstOrDefault(b => b.g_name == l_argument && b.g_isVisible());
				if (l_button == null)
				{
					return "no visible button " + l_argument;
				}
				l_button.g_onClick();
				break;
			case "tap":
				GameObject l_object = ActiveObjects().FirstOrDefault(o => o.GetInstanceID().ToString() == l_argument);
				if (l_object == null)
				{
					return "no object #" + l_argument;
				}
				PlayerLoop.Send(l_object, "OnMouseDown");
				break;
			case "back":
				PlayerLoop.PressKey(KeyCode.Escape);
				break;
			case "type":
				InputField l_field = ActiveObjects().Select(o => o.GetComponent<InputField>()).FirstOrDefault(f => f != null);
				if (l_field == null)
				{
					return "no input field";
				}
				l_field.text = l_argument;
				break;
			case "wait":
				if (!float.TryParse(l_argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float l_seconds) || l_seconds < 0)
				{
					return "wait needs seconds";
				}
				// Starting at 1 counts the frame that runs after the switch: "wait 1" gives 1 /
				// 0.02 = 50, so 49 frames here and one more below.
				for (int i = 1; i < l_seconds / PlayerLoop.FrameTime; i++)
				{
					PlayerLoop.Frame();
				}
				break;
			case "background":
			case "foreground":
				PlayerLoop.Broadcast("OnApplicationPause", l_words[0] == "background");
				break;
			default:
				return "unknown command: " + l_line;
		}
		// This also runs after show, whose text was built first, so it prints the time before this
		// frame.
		PlayerLoop.Frame();
		return l_output;
	}

	static GameObject[] ActiveObjects()
	{
		return PlayerLoop.Objects.Where(o => o.activeSelf).ToArray();
	}

	/// <summary>
	/// The screen: state and time, each active object with what its components show, the visible
	/// buttons.
	/// </summary>
	static string Show()
	{
		StringBuilder l_screen = new StringBuilder();
		l_screen.AppendLine(string.Format(CultureInfo.InvariantCulture, "state {0}, time {1:0.00}", MainDirector.currentGameState, Time.time));
		foreach (GameObject l_object in ActiveObjects())
		{
			l_screen.Append("#" + l_object.GetInstanceID() + " " + l_object.name + " " + l_object.transform.position);
			foreach (Component l_component in l_object.GetComponents<Component>().Where(c => !(c is Transform || c is MonoBehaviour)))
			{
				l_screen.Append("; " + l_component);
			}
			l_screen.AppendLine();
		}
		l_screen.Append("buttons: " + string.Join(", ", GameScene.Buttons.Where(b => b.g_isVisible()).Select(b => b.g_name)));
		return l_screen.ToString();
	}
}
