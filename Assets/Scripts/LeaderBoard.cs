/*
 * Sends the score saved in PlayerPrefs to a Google Play leaderboard when asked.
 */
using UnityEngine;

public class LeaderBoard : MonoBehaviour
{
	void Start() 
	{

	}

	void Update() {

	}

	public void SubmitScore()
	{
		SA_Singleton<GooglePlayManager>.instance.SubmitScoreById("YOUR_LEADERBOARD_ID",PlayerPrefs.GetInt("score"));
	}

}
