// Stand-in for the Google Play sign-in and leaderboard plug-in: no Google service is reached. Connecting
// always succeeds here, and the leaderboard keeps the scores submitted in this run.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GPConnectionState
{
	STATE_DISCONNECTED, STATE_CONNECTED
}

// One instance per type.
public static class SA_Singleton<T> where T : new()
{
	public static readonly T instance = new T();
}

public class GooglePlayConnection
{
	public static GPConnectionState state = GPConnectionState.STATE_DISCONNECTED;
	readonly List<KeyValuePair<string, Action>> listeners = new List<KeyValuePair<string, Action>>();

	public void addEventListener(string eventName, Action listener)
	{
		listeners.Add(new KeyValuePair<string, Action>(eventName, listener));
	}

	public void connect()
	{
		Debug.Log("Google Play: connected");
		state = GPConnectionState.STATE_CONNECTED;
		foreach (var listener in listeners.ToArray())
		{
			if (listener.Key == "player_connected")
			{
				listener.Value();
			}
		}
	}
}

public class GooglePlayManager
{
	readonly Dictionary<string, int> scores = new Dictionary<string, int>();

	public void SubmitScoreById(string leaderboardId, int score)
	{
		Debug.Log("Google Play: score " + score + " submitted to " + leaderboardId);
		scores[leaderboardId] = score;
	}

	public void ShowLeaderBoardById(string leaderboardId)
	{
		Debug.Log("Google Play: leaderboard " + leaderboardId + ", score " + scores.GetValueOrDefault(leaderboardId));
	}
}
