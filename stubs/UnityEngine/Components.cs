// Stand-in for Unity's engine (not Unity): the built-in components the scripts use. Each one's
// ToString is what a player would see or hear of it; the example's `show` prints it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		Dictionary<string, int> g_integers = new Dictionary<string, int>();
		Dictionary<string, bool> g_bools = new Dictionary<string, bool>();

		public void SetInteger(string l_name, int l_value)
		{
			g_integers[l_name] = l_value;
		}

		public int GetInteger(string l_name)
		{
			return g_integers.TryGetValue(l_name, out int l_value) ? l_value : 0;
		}

		public void SetBool(string l_name, bool l_value)
		{
			g_bools[l_name] = l_value;
		}

		internal override Component Copy()
		{
			Animator l_copy = (Animator)base.Copy();
			l_copy.g_integers = new Dictionary<string, int>(g_integers);
			l_copy.g_bools = new Dictionary<string, bool>(g_bools);
			return l_copy;
		}

		public override string ToString()
		{
			return "animator " + string.Join(" ", g_integers.Select(p => p.Key + "=" + p.Value).Concat(g_bools.Select(p => p.Key + "=" + p.Value)));
		}
	}

	public class Material
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material { get; } = new Material();

		public override string ToString()
		{
			return "renderer " + (enabled ? "on" : "off") + ", offset " + material.mainTextureOffset;
		}
	}

	public class ParticleSystem : Component
	{
		bool g_isPlaying;

		/// <summary>
		/// In this stub, Play only sets a flag that stays on; Unity emits particles and, when not
		/// looping, stops after its duration.
		/// </summary>
		public void Play()
		{
			g_isPlaying = true;
		}

		public override string ToString()
		{
			return "particles " + (g_isPlaying ? "playing" : "stopped");
		}
	}

	/// <summary>
	/// A named placeholder: there is no sound data.
	/// </summary>
	public class AudioClip : Object
	{
	}

	/// <summary>
	/// A blank placeholder for art.
	/// </summary>
	public class Sprite : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool mute;
		public bool isPlaying { get; private set; }
		bool g_isPaused;
		AudioClip g_lastOneShot;

		public void Play()
		{
			isPlaying = true;
			g_isPaused = false;
		}

		public void Pause()
		{
			g_isPaused = isPlaying;
			isPlaying = false;
		}

		public void Stop()
		{
			isPlaying = false;
			g_isPaused = false;
		}

		/// <summary>
		/// In this stub, PlayOneShot only remembers the clip for show; Unity plays it once, leaving
		/// clip and isPlaying as they are.
		/// </summary>
		public void PlayOneShot(AudioClip l_clip)
		{
			g_lastOneShot = l_clip;
		}

		public override string ToString()
		{
			return "music " + clip?.name + (isPlaying ? " playing" : g_isPaused ? " paused" : " stopped") + (loop ? " looped" : "") + (mute ? " muted" : "")
				+ ", volume " + volume + (g_lastOneShot is null ? "" : ", last sound " + g_lastOneShot.name);
		}
	}
}
