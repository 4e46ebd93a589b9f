// Stand-in for Firebase Analytics: nothing is sent; each event is printed.
using UnityEngine;

public static class FirebaseAnalyticsHandler
{
	public static void TrackEvent(string eventName)
	{
		Debug.Log("Analytics: " + eventName);
	}

	public static void TrackEvent(int level, string eventName)
	{
		Debug.Log("Analytics: " + eventName + " " + level);
	}
}
