// Stand-in for the Unity components, assets and services the scripts name: plain data, nothing drawn, played or simulated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public string state;

		/// <summary>
		/// Play only records the state name, in a field that Unity's Animator lacks; no animation
		/// runs.
		/// </summary>
		public void Play (string stateName)
		{
			state = stateName;
		}
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class Material : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class Camera : Behaviour
	{
	}

	public class Canvas : Behaviour
	{
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class CharacterController : Collider
	{
	}

	public class SkinnedMeshRenderer : Component
	{
		public Material material;
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for the process, unlike Unity, which saves them between runs.
		/// </summary>
		static readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			return values.GetValueOrDefault (key);
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}
	}

	public static class Application
	{
		public static int loadedLevel
		{
			get { return Engine.loadedLevel; }
		}

		// The scene is loaded once the current frame is over.
		public static void LoadLevel (string name)
		{
			Engine.pending = name;
		}

		public static void LoadLevel (int index)
		{
			LoadLevel (Engine.scenes [index].name);
		}

		/// <summary>
		/// OpenURL and Quit only log here; Unity opens the link and quits the player.
		/// </summary>
		public static void OpenURL (string url)
		{
			Debug.Log ("Open URL: " + url);
		}

		public static void Quit ()
		{
			Debug.Log ("Quit");
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute (float height)
		{
		}
	}

	public class AddComponentMenuAttribute : Attribute
	{
		public AddComponentMenuAttribute (string menuName)
		{
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction ();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction> ();

		public void AddListener (UnityAction call)
		{
			listeners.Add (call);
		}

		public void Invoke ()
		{
			listeners.ForEach (call => call ());
		}
	}
}
