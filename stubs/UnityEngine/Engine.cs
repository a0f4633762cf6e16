// Stand-in for the Unity player loop: the scenes in build order, loading them and running frames. The host (example/, tests/) drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<(string name, Action build)> scenes = new List<(string, Action)> ();
		internal static int loadedLevel = -1;
		internal static string pending;
		static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour> ();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float due)> routines = new List<(MonoBehaviour, IEnumerator, float)> ();

		// Every object goes but those kept by DontDestroyOnLoad; then the scene's builder makes its objects.
		public static void Load (string scene)
		{
			foreach (GameObject g in GameObject.all.Where (g => !g.kept && g.transform.parent == null).ToArray ())
			{
				Object.Destroy (g);
			}
			pending = null;
			loadedLevel = scenes.FindIndex (s => s.name == scene);
			Debug.Log ("Scene loaded: " + scene);
			scenes [loadedLevel].build ();
		}

		// A fresh start: no kept object, coroutine or saved pref survives.
		public static void Reset (string scene)
		{
			GameObject.all.ForEach (g => g.kept = false);
			routines.Clear ();
			PlayerPrefs.DeleteAll ();
			Load (scene);
		}

		public static void Frame (float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<MonoBehaviour> live = GameObject.all.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour b in live.Where (b => awoken.Add (b)).ToList ())
			{
				Call (b, "Awake");
			}
			foreach (MonoBehaviour b in live.Where (b => Running (b) && started.Add (b)).ToList ())
			{
				Call (b, "Start");
			}
			Send (live, "Update");
			routines.RemoveAll (r => !r.owner || !r.owner.gameObject.activeInHierarchy);
			foreach (var r in routines.Where (r => r.due <= Time.time).ToList ())
			{
				routines.Remove (r);
				Run (r.owner, r.routine);
			}
			Send (live, "LateUpdate");
			if (pending != null)
			{
				Load (pending);
			}
		}

		static bool Running (MonoBehaviour b)
		{
			return b && b.enabled && b.gameObject.activeInHierarchy;
		}

		static void Send (List<MonoBehaviour> live, string method)
		{
			foreach (MonoBehaviour b in live)
			{
				if (Running (b) && started.Contains (b))
				{
					Call (b, method);
				}
			}
		}

		// Runs a coroutine up to its next yield; a WaitForSeconds holds it for that much game time.
		internal static void Run (MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext ())
			{
				routines.Add ((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
			}
		}

		// The engine's messages are the scripts' own private methods.
		internal static object Call (object target, string method, params object[] args)
		{
			try
			{
				return target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (target, args);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Throw (e.InnerException);
				throw;
			}
		}
	}
}
