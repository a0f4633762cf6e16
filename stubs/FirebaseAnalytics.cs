// Stand-in for Firebase Analytics: logs each event instead of sending it.
namespace Firebase.Analytics
{
	public static class FirebaseAnalytics
	{
		public const string EventLevelUp = "level_up";
		public const string EventLevelEnd = "level_end";
		public const string ParameterScore = "score";

		public static void LogEvent (string name, string parameterName, int parameterValue)
		{
			UnityEngine.Debug.Log ("Analytics: " + name + " " + parameterName + "=" + parameterValue);
		}
	}
}
