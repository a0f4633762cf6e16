// Stand-in for the Mad Level Manager plug-in: the configured levels, the current one and the completion profile.
using System.Collections.Generic;
using UnityEngine;

namespace MadLevelManager
{
	public static class MadLevel
	{
		public enum Type
		{
			Level
		}

		// Filled by the host in the order of the level group.
		public static readonly List<(string name, string scene, string arguments)> levels = new List<(string, string, string)> ();
		static int current;

		public static string currentLevelName
		{
			get { return levels [current].name; }
		}

		public static string arguments
		{
			get { return levels [current].arguments; }
		}

		// No level has extensions here, so there is never one to continue.
		public static bool hasExtension
		{
			get { return false; }
		}

		public static bool CanContinue ()
		{
			return false;
		}

		public static void Continue ()
		{
		}

		public static bool HasNextInGroup (Type type)
		{
			return current + 1 < levels.Count;
		}

		public static void LoadNextInGroup (Type type)
		{
			LoadLevelByName (levels [current + 1].name);
		}

		public static void LoadLevelByName (string levelName)
		{
			current = levels.FindIndex (l => l.name == levelName);
			Application.LoadLevel (levels [current].scene);
		}
	}

	// Kept in PlayerPrefs, as the plug-in keeps its profile.
	public static class MadLevelProfile
	{
		public static void SetCompleted (string levelName, bool completed)
		{
			PlayerPrefs.SetInt ("completed " + levelName, completed ? 1 : 0);
		}

		public static bool IsCompleted (string levelName)
		{
			return PlayerPrefs.GetInt ("completed " + levelName) == 1;
		}
	}
}
