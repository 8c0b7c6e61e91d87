// Stand-in for the Flurry analytics plug-in (Android): no network, it only says that a session started.
using UnityEngine;

public static class FlurryAndroid
{
	public static void onStartSession(string apiKey, bool isTestMode, bool enableCrashReporting)
	{
		Debug.Log("[analytics] session started: " + apiKey);
	}
}
