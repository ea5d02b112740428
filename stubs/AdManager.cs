// Stand-in for the ad service: no ad is shown, each request is printed.
using UnityEngine;

public class AdManager : MonoBehaviour
{
	// True: a reward video is ready.
	public bool rewardAvailable = true;

	public bool GetRewardAvailable()
	{
		return rewardAvailable;
	}

	public void ShowRewardVideo()
	{
		Debug.Log("Ads: reward video shown");
	}

	public void ShowMoreGame()
	{
		Debug.Log("Ads: more games shown");
	}
}
