// Stand-in for Unity's engine (not Unity): time, input, saved values and the player loop. The
// PlayerLoop class is the stand-in's own small API, through which the example and the tests load a
// scene and run it frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal class Invocation
		{
			internal MonoBehaviour g_behaviour;
			internal string g_methodName;
			internal double g_dueTime;
			internal float g_repeatRate;
			internal IEnumerator g_routine;
		}

		public const float FrameTime = 0.02f;
		internal static readonly List<GameObject> g_objects = new List<GameObject>();
		internal static readonly List<Invocation> g_invokes = new List<Invocation>();
		internal static readonly List<Invocation> g_coroutines = new List<Invocation>();
		internal static double g_time;
		static KeyCode? g_keyDown;
		static readonly Dictionary<(Type, string), MethodInfo> g_methods = new Dictionary<(Type, string), MethodInfo>();

		public static bool hasQuit { get; internal set; }

		/// <summary>
		/// The scene's objects that are not destroyed, active or not.
		/// </summary>
		public static IEnumerable<GameObject> Objects => g_objects.Where(o => o != null);

		/// <summary>
		/// A prefab is a template: it leaves the scene, and only its clones are updated.
		/// </summary>
		public static GameObject Prefab(string l_name)
		{
			GameObject l_prefab = new GameObject(l_name);
			g_objects.Remove(l_prefab);
			return l_prefab;
		}

		/// <summary>
		/// Starts the scene built so far: Awake to every behaviour, then Start.
		/// </summary>
		public static void Load()
		{
			Broadcast("Awake");
			Broadcast("Start");
		}

		/// <summary>
		/// Destroys everything and puts time and saved values back, so that a fresh scene can load.
		/// </summary>
		public static void Unload()
		{
			g_objects.ForEach(Object.Destroy);
			g_objects.Clear();
			g_invokes.Clear();
			g_coroutines.Clear();
			g_time = Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Object.g_nextId = 0;
			hasQuit = false;
			PlayerPrefs.g_values = null;
		}

		/// <summary>
		/// One frame of 0.02 s: FixedUpdate while time runs, Update, due invokes and coroutines,
		/// LateUpdate.
		/// </summary>
		public static void Frame()
		{
			Time.deltaTime = FrameTime * Time.timeScale;
			g_time += Time.deltaTime;
			Time.time = (float)g_time;
			if (Time.timeScale > 0)
			{
				Broadcast("FixedUpdate");
			}
			Broadcast("Update");
			RunDue(g_invokes, l_invoke =>
			{
				if (l_invoke.g_repeatRate > 0)
				{
					l_invoke.g_dueTime += l_invoke.g_repeatRate;
				}
				else
				{
					g_invokes.Remove(l_invoke);
				}
				Send(l_invoke.g_behaviour, l_invoke.g_methodName);
			});
			RunDue(g_coroutines, Step);
			Broadcast("LateUpdate");
			g_keyDown = null;
		}

		/// <summary>
		/// Runs each invoke or coroutine that is due, unless an earlier one in this frame cancelled it.
		/// </summary>
		static void RunDue(List<Invocation> l_pending, Action<Invocation> l_run)
		{
			foreach (Invocation l_invocation in l_pending.ToArray())
			{
				if (l_pending.Contains(l_invocation) && l_invocation.g_dueTime <= g_time + 1e-6 && IsRunning(l_invocation.g_behaviour))
				{
					l_run(l_invocation);
				}
			}
		}

		/// <summary>
		/// The key is down for the next frame only.
		/// </summary>
		public static void PressKey(KeyCode l_key)
		{
			g_keyDown = l_key;
		}

		/// <summary>
		/// Sends a message to every enabled behaviour of every active object.
		/// </summary>
		public static void Broadcast(string l_methodName, params object[] l_arguments)
		{
			foreach (GameObject l_object in g_objects.ToArray())
			{
				Send(l_object, l_methodName, l_arguments);
			}
		}

		/// <summary>
		/// Sends a message to the enabled behaviours of one active object, as OnMouseDown is sent to
		/// the object that is tapped.
		/// </summary>
		public static void Send(GameObject l_object, string l_methodName, params object[] l_arguments)
		{
			foreach (MonoBehaviour l_behaviour in l_object.GetComponents<MonoBehaviour>())
			{
				if (IsRunning(l_behaviour))
				{
					Send(l_behaviour, l_methodName, l_arguments);
				}
			}
		}

		internal static object Send(MonoBehaviour l_behaviour, string l_methodName, params object[] l_arguments)
		{
			(Type, string) l_key = (l_behaviour.GetType(), l_methodName);
			if (!g_methods.TryGetValue(l_key, out MethodInfo l_method))
			{
				l_method = g_methods[l_key] = l_key.Item1.GetMethod(l_methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			try
			{
				return l_method?.Invoke(l_behaviour, l_arguments);
			}
			catch (TargetInvocationException l_exception)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(l_exception.InnerException).Throw();
				return null;
			}
		}

		internal static void Step(Invocation l_routine)
		{
			if (!l_routine.g_routine.MoveNext())
			{
				g_coroutines.Remove(l_routine);
				return;
			}
			l_routine.g_dueTime = g_time + ((l_routine.g_routine.Current as WaitForSeconds)?.g_seconds ?? FrameTime);
		}

		static bool IsRunning(MonoBehaviour l_behaviour)
		{
			return l_behaviour != null && l_behaviour.enabled && l_behaviour.gameObject.activeSelf;
		}

		internal static bool IsKeyDown(KeyCode l_key)
		{
			return g_keyDown == l_key;
		}
	}

	/// <summary>
	/// Scaled time: a time scale of 0 freezes time, FixedUpdate, invokes and WaitForSeconds.
	/// </summary>
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float g_seconds;

		public WaitForSeconds(float l_seconds)
		{
			g_seconds = l_seconds;
		}
	}

	public static class Debug
	{
		public static void Log(object l_message)
		{
			Console.WriteLine(l_message);
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode l_key)
		{
			return PlayerLoop.IsKeyDown(l_key);
		}
	}

	public static class Application
	{
		/// <summary>
		/// Ends the player loop; the process itself goes on.
		/// </summary>
		public static void Quit()
		{
			PlayerLoop.hasQuit = true;
		}
	}

	/// <summary>
	/// Kept in a plain file in the working directory, so that saved values survive a restart.
	/// </summary>
	public static class PlayerPrefs
	{
		const string g_fileName = "PlayerPrefs.txt";
		internal static Dictionary<string, string> g_values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (g_values == null)
				{
					g_values = File.Exists(g_fileName) ? File.ReadLines(g_fileName).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				}
				return g_values;
			}
		}

		public static int GetInt(string l_key)
		{
			return int.TryParse(GetString(l_key), out int l_value) ? l_value : 0;
		}

		public static string GetString(string l_key)
		{
			return Values.TryGetValue(l_key, out string l_value) ? l_value : "";
		}

		public static void SetInt(string l_key, int l_value)
		{
			Values[l_key] = l_value.ToString();
		}

		public static void SetString(string l_key, string l_value)
		{
			Values[l_key] = l_value;
		}

		public static void Save()
		{
			File.WriteAllLines(g_fileName, Values.Select(p => p.Key + "\t" + p.Value));
		}
	}
}
