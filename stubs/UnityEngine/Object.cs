// Stand-in for Unity's engine (not Unity): objects, components and behaviours, with only the
// members that the game's scripts and the example call. PlayerLoop.cs runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal static int g_nextId;
		int g_id = ++g_nextId;
		internal bool g_isDestroyed;

		public string name { get; set; }

		public int GetInstanceID()
		{
			return g_id;
		}

		/// <summary>
		/// Clones the object with its components, named NAME(Clone), and sends Awake to the clone.
		/// </summary>
		public static GameObject Instantiate(GameObject l_original, Vector3 l_position, Quaternion l_rotation)
		{
			GameObject l_clone = new GameObject(l_original.name + "(Clone)");
			foreach (Component l_component in l_original.g_components.Where(c => !(c is Transform)))
			{
				Component l_copy = l_component.Copy();
				l_copy.g_id = ++g_nextId;
				l_copy.gameObject = l_clone;
				l_clone.g_components.Add(l_copy);
			}
			l_clone.transform.position = l_position;
			l_clone.SetActive(l_original.activeSelf);
			foreach (MonoBehaviour l_behaviour in l_clone.GetComponents<MonoBehaviour>())
			{
				PlayerLoop.Send(l_behaviour, "Awake");
			}
			return l_clone;
		}

		public static void Destroy(Object l_object)
		{
			if (l_object is null)
			{
				return;
			}
			l_object.g_isDestroyed = true;
			if (l_object is GameObject l_gameObject)
			{
				l_gameObject.g_components.ForEach(c => c.g_isDestroyed = true);
			}
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object l_a, Object l_b)
		{
			bool l_aIsNull = l_a is null || l_a.g_isDestroyed;
			bool l_bIsNull = l_b is null || l_b.g_isDestroyed;
			return l_aIsNull || l_bIsNull ? l_aIsNull && l_bIsNull : ReferenceEquals(l_a, l_b);
		}

		public static bool operator !=(Object l_a, Object l_b)
		{
			return !(l_a == l_b);
		}

		public override bool Equals(object l_other)
		{
			return ReferenceEquals(this, l_other);
		}

		public override int GetHashCode()
		{
			return g_id;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> g_components = new List<Component>();
		bool g_isActive = true;

		public Transform transform { get; }

		public GameObject gameObject => this;

		public bool activeSelf => g_isActive;

		/// <summary>
		/// The object joins the loaded scene.
		/// </summary>
		public GameObject(string l_name)
		{
			name = l_name;
			transform = AddComponent<Transform>();
			PlayerLoop.g_objects.Add(this);
		}

		public void SetActive(bool l_isActive)
		{
			g_isActive = l_isActive;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T l_component = new T();
			l_component.gameObject = this;
			g_components.Add(l_component);
			return l_component;
		}

		public T GetComponent<T>()
		{
			return g_components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return g_components.OfType<T>().ToArray();
		}

		/// <summary>
		/// The scene is flat: the object itself is its only child.
		/// </summary>
		public T GetComponentInChildren<T>()
		{
			return GetComponent<T>();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return gameObject.GetComponentInChildren<T>();
		}

		internal virtual Component Copy()
		{
			return (Component)MemberwiseClone();
		}
	}

	/// <summary>
	/// The scene is flat, so position and localPosition are one.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 position;

		public Vector3 localPosition
		{
			get { return position; }
			set { position = value; }
		}

		public void Translate(Vector3 l_translation)
		{
			position = position + l_translation;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string l_methodName, float l_time)
		{
			InvokeRepeating(l_methodName, l_time, 0);
		}

		public void InvokeRepeating(string l_methodName, float l_time, float l_repeatRate)
		{
			PlayerLoop.g_invokes.Add(new PlayerLoop.Invocation { g_behaviour = this, g_methodName = l_methodName, g_dueTime = PlayerLoop.g_time + l_time, g_repeatRate = l_repeatRate });
		}

		public void CancelInvoke(string l_methodName)
		{
			PlayerLoop.g_invokes.RemoveAll(i => i.g_behaviour == this && i.g_methodName == l_methodName);
		}

		/// <summary>
		/// Runs the coroutine up to its first yield, as Unity does; the player loop goes on with it.
		/// </summary>
		public void StartCoroutine(string l_methodName)
		{
			PlayerLoop.Invocation l_routine = new PlayerLoop.Invocation { g_behaviour = this, g_methodName = l_methodName, g_routine = (IEnumerator)PlayerLoop.Send(this, l_methodName) };
			PlayerLoop.g_coroutines.Add(l_routine);
			PlayerLoop.Step(l_routine);
		}

		public void StopCoroutine(string l_methodName)
		{
			PlayerLoop.g_coroutines.RemoveAll(i => i.g_behaviour == this && i.g_methodName == l_methodName);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
