// Stand-in for the Google Analytics plug-in: nothing is sent, the screen is printed.
using UnityEngine;

public static class GoogleAnalytics
{
	public static void LogScreen(string screen)
	{
		Debug.Log("Analytics: screen " + screen);
	}
}
