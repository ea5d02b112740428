/*
 * Runs the home menu: a sliding character carousel moved by buttons or horizontal swipes, coin and
 * gem balances, popups for unlocking characters and buying currency, a sound toggle and the start
 * of play. Persistent state lives in PlayerPrefs: "Currency" and "Gem" hold the balances, "Sound"
 * is 0 for on and 1 for off, and "Character"+index equals 1 once that character is unlocked.
 * currentCharacter is the index on show: Update reads it each frame to set the arrows and the lock
 * overlay, and the unlock methods write the key for that index. Carousel steps run as a coroutine,
 * and isListMoving blocks new steps until the current one ends.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HomeManager : MonoBehaviour
{
	public GameObject CharacterListObj;
	/// <summary>
	/// True while MoveObject runs; Pre/Next ignore requests until it clears, so each step starts
	/// from a resting position and stays exactly 4 units.
	/// </summary>
	private bool isListMoving = false;
	private int currentCharacter = 0;
	public int characterTotal = 0;

	public Text coinText;
	public Text gemsText;

	public GameObject leftArrow;
	public GameObject rightArrow;

	private Vector2 fingerStartPos = Vector2.zero;
	private float fingerStartTime = 0.0F;

	/// <summary>
	/// A touch counts as a swipe only if it travels more than 50 screen pixels in under 0.5
	/// seconds.
	/// </summary>
	private float minSwipeDist   = 50.0f; 
	private float maxSwipeTime = 0.50f;
	/// <summary>
	/// Set on Began and cleared on Canceled, so a canceled touch is never taken as a swipe.
	/// </summary>
	private bool isSwipe = false;

	public AdManager admanager;

	public Image soundImage;
	public Sprite soundOn;
	public Sprite soundOff;

	public GameObject lockItem;
	public GameObject buyPopUp;
	public Text buyMessage;

	public GameObject purchaseCoin;
	public GameObject purchaseGem;

	public GameObject rewardPopup;
	public Text rewardMessage;
	void Start()
	{
		
		// The listener is added before connect() so a connection made by that call still records
		// "Service" = 1.
		SA_Singleton<GooglePlayConnection>.instance.addEventListener("player_connected", OnPlayerConnected);
		if(GooglePlayConnection.state!=GPConnectionState.STATE_CONNECTED){
			SA_Singleton<GooglePlayConnection>.instance.connect();
		}
		SA_Singleton<GooglePlayManager>.instance.SubmitScoreById("YOUR_LEADERBOARD_ID",PlayerPrefs.GetInt("score"));
		GoogleAnalytics.LogScreen("HomeScene");

		isListMoving = false;
		currentCharacter = 0;
		SetCoinAndGems();

		// An unset "Sound" key reads 0, so sound starts on by default.
		if (PlayerPrefs.GetInt("Sound") == 0) // On
		{
			soundImage.sprite = soundOn;
			GetComponent<AudioSource>().volume = 1;
		}
		else // Off
		{
			soundImage.sprite = soundOff;
			GetComponent<AudioSource>().volume = 0;
		}
		// Character 0 is marked unlocked on every visit, so the first character is always
		// playable.
		PlayerPrefs.SetInt("Character0",1);
	}
	void OnPlayerConnected() {
		PlayerPrefs.SetInt("Service",1);
	}

	public void ToggleMusic()
	{
		
		// Flips the stored setting and applies the new sprite and volume in the same step.
		if (PlayerPrefs.GetInt("Sound") == 0) // On
		{
			soundImage.sprite = soundOff;
			GetComponent<AudioSource>().volume = 0;
			PlayerPrefs.SetInt("Sound", 1);
		}
		else // Off
		{
			soundImage.sprite = soundOn;
			GetComponent<AudioSource>().volume = 1;
			PlayerPrefs.SetInt("Sound", 0);
		}
		
	}

	void Update() 
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
		if (leftArrow != null && rightArrow != null)
		{
			if (currentCharacter == 0)
			{
				leftArrow.SetActive(false);
			}
			else if (currentCharacter == 9)
			{
				rightArrow.SetActive(false);
			}
			else
			{
				leftArrow.SetActive(true);
				rightArrow.SetActive(true);
			}
		}

		if (lockItem != null)
		{
			// Unset keys read 0, so any character never bought shows the lock overlay.
			if (PlayerPrefs.GetInt("Character"+currentCharacter)==1)
			{
				lockItem.SetActive(false);
			}
			else
			{
				lockItem.SetActive(true);
			}
		}

		if (Input.touchCount > 0)
		{
			// Loop through all fingers touching the screen
			foreach (Touch touch in Input.touches)
			{
				switch (touch.phase)
				{
					// Record initial touch position and time
				case TouchPhase.Began:
					isSwipe = true;
					fingerStartTime = Time.time;
					fingerStartPos = touch.position;
					break;
					
				case TouchPhase.Canceled:
					// Indicate that this touch was canceled
					isSwipe = false;
					break;
					
					// Examine ended touches to see if they're swipes
				case TouchPhase.Ended:  
					// Determine if the touch is a valid swipe
					float gestureTime    = Time.time - fingerStartTime;             
					float gestureDist    = (touch.position - fingerStartPos).magnitude;   
					
					// Example: a touch from (100,200) to (30,210) in 0.3 s has a distance of about
					// 70.7, so it qualifies; its larger x component makes it horizontal.
					if (isSwipe && gestureTime < maxSwipeTime && gestureDist > minSwipeDist)
					{
						Vector2  direction   = touch.position - fingerStartPos;  
						Vector2  swipeType   = Vector2.zero;
						
						if (Mathf.Abs(direction.x) > Mathf.Abs(direction.y))
						{
							// The swipe is horizontal:
							swipeType = Vector2.right * Mathf.Sign(direction.x);
						}
						else
						{
							// The swipe is vertical:
							swipeType = Vector2.up * Mathf.Sign(direction.y);
						}
						
						if (swipeType.x != 0.0f)
						{
							// A finger moving right (positive x) shows the previous character and
							// a finger moving left shows the next, so (-70,10) calls
							// NextCharacterList.
							if (swipeType.x > 0)
							{
								PreCharacterList();
							}
							else
							{
								NextCharacterList();
							}
						}
					}

					break;
				}
			}
		}
	}

	private IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		isListMoving = true;
		float i = 0.0f;
		// With time 0.25 the rate is 4, so i gains deltaTime*4 each frame: about 15 frames at 60
		// fps.
		float rate = 1.0f / time;
		while (i < 1.0f)
		{
			i += Time.deltaTime * rate;
			// Vector3.Lerp clamps i to 1, so the final frame lands exactly on endPos even when i
			// overshoots.
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return new WaitForSeconds(0.0f);
		}
		isListMoving = false;
	}

	public void PreCharacterList()
	{
		if (isListMoving == false)
		{
			if (currentCharacter>0)
			{
				currentCharacter--;
				// Moving the list 4 units right brings the previous entry into view.
				StartCoroutine(MoveObject(CharacterListObj.transform,
				                          CharacterListObj.transform.position,
				                          new Vector3(CharacterListObj.transform.position.x + 4,
				                                      CharacterListObj.transform.position.y,
				                                      CharacterListObj.transform.position.z),
				                          0.25f));
			}
		}
	}
	public void NextCharacterList()
	{
		if (isListMoving == false)
		{
			// Keeps the index within 0..characterTotal-1; with characterTotal at 0 or 1 no step
			// occurs.
			if (currentCharacter<characterTotal-1)
			{
				currentCharacter++;
				StartCoroutine(MoveObject(CharacterListObj.transform,
				                          CharacterListObj.transform.position,
				                          new Vector3(CharacterListObj.transform.position.x - 4,
				                                      CharacterListObj.transform.position.y,
				                                      CharacterListObj.transform.position.z),
				                          0.25f));
			}
		}
	}

	public void PlayGame()
	{
		// Stored 1-based, so character 0 is saved as 1 for the game scene.
		PlayerPrefs.SetInt("Character",currentCharacter+1);
		Application.LoadLevel("Scene_1");
	}

	public void Shop()
	{
		Application.LoadLevel("Shop");
	}

	public void SetCoinAndGems()
	{
		coinText.text = PlayerPrefs.GetInt("Currency").ToString();
		gemsText.text = PlayerPrefs.GetInt("Gem").ToString();
	}

	public void MoreGame()
	{
		admanager.ShowMoreGame();
	}

	public void ShowUnlockCharacter()
	{
		buyPopUp.SetActive(true);
	}

	public void CloseUnlockCharacter()
	{
		// Restores the default prompt so a "not enough" message does not show the next time the
		// popup opens.
		buyMessage.text = "Unlock character by \n \n 500 coins or 1 gems";
		buyPopUp.SetActive(false);
	}

	public void UnlockCharacterByCoin()
	{
		var coin = PlayerPrefs.GetInt("Currency");
		// Example: 620 coins become 120 and the shown character's key is set to 1, which hides the
		// lock overlay on the next Update.
		if (coin>=500)
		{
			PlayerPrefs.SetInt("Currency",coin-500);
			PlayerPrefs.SetInt("Character"+currentCharacter,1);
			CloseUnlockCharacter();
			SetCoinAndGems();
		}
		else
		{
			buyMessage.text = "not enough coins";
		}
	}

	public void UnlockCharacterByGem()
	{
		var gem = PlayerPrefs.GetInt("Gem");
		if (gem>=1)
		{
			PlayerPrefs.SetInt("Gem",gem-1);
			PlayerPrefs.SetInt("Character"+currentCharacter,1);
			CloseUnlockCharacter();
			SetCoinAndGems();
		}
		else
		{
			buyMessage.text = "not enough gems";
		}
	}

	public void Rate()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.garvezo.SimpleRun");
	}

	/// <summary>
	/// Adds the amount to the stored balance and refreshes both labels.
	/// </summary>
	public void PurchaseCompleteCoin(int moreCoin)
	{
		var coin = PlayerPrefs.GetInt("Currency");
		coin+=moreCoin;
		PlayerPrefs.SetInt("Currency",coin);
		SetCoinAndGems();
	}

	public void ShowPurchaseCoin()
	{
		purchaseCoin.SetActive(true);
	}

	public void ClosePurchaseCoin()
	{
		purchaseCoin.SetActive(false);
	}

	public void PurchaseCompleteGems(int moreGem)
	{
		var gem = PlayerPrefs.GetInt("Gem");
		gem+=moreGem;
		PlayerPrefs.SetInt("Gem",gem);
		SetCoinAndGems();
	}

	public void ShowPurchaseGem()
	{
		purchaseGem.SetActive(true);
	}

	public void PurchaseRemoveAds()
	{
		PlayerPrefs.SetInt("RemoveAds",1);
	}

	public void ClosePurchaseGem()
	{
		purchaseGem.SetActive(false);
	}

	public void GetFreeCoin()
	{
		// Adds 100 coins as soon as the video is requested, and only when admanager reports one
		// available; otherwise it does nothing.
		if (admanager.GetRewardAvailable())
		{
			admanager.ShowRewardVideo();
			var coin = PlayerPrefs.GetInt("Currency");
			coin+=100;
			PlayerPrefs.SetInt("Currency",coin);
			SetCoinAndGems();
		}
	}

	public void ShowLD()
	{
		SA_Singleton<GooglePlayManager>.instance.ShowLeaderBoardById("YOUR_LEADERBOARD_ID");
	}
	public void ShowRewardPopUp()
	{
		rewardPopup.SetActive(true);
	}
	
	public void CloseRewardPopUp()
	{
		rewardPopup.SetActive(false);
		rewardMessage.text = "play reward video \n \n to get 100 coins";
	}
	
	public void ShowRewardVideo()
	{
		if (admanager.GetRewardAvailable())
		{
			admanager.ShowRewardVideo();
			var coin = PlayerPrefs.GetInt("Currency");
			coin+=100;
			PlayerPrefs.SetInt("Currency",coin);
			SetCoinAndGems();
		}
		else
		{
			// Unlike GetFreeCoin, this variant tells the player why nothing happened;
			// CloseRewardPopUp restores the prompt.
			rewardMessage.text = "No Video Available \n \n At This Moment";
		}
	}
}
