// Stand-in for Unity's UI (not Unity): the text, image and input field the scripts use.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";

		public override string ToString()
		{
			return "text \"" + text.Trim().Replace("\n", " / ") + "\"" + (enabled ? "" : " off");
		}
	}

	public class Image : Behaviour
	{
		public Sprite sprite;

		public override string ToString()
		{
			return "image " + (enabled ? "on" : "off") + (sprite is null ? "" : ", sprite " + sprite.name);
		}
	}

	public class InputField : Behaviour
	{
		public string text = "";

		public override string ToString()
		{
			return "input \"" + text + "\"";
		}
	}
}
