/*
 * Drives the Home and Shop levels through HomeManager's public methods and simulated touches and
 * keys, then checks labels, pop-ups, the sound sprite and volume, the character list's position
 * and what PlayerPrefs holds. Each test starts from LevelTest's empty saved values, may seed some,
 * and builds the level with Start. Frames last 1/30 s, so the waits between steps decide what each
 * assert sees.
 */
using UnityEngine;
using Xunit;

public class HomeManagerTests : LevelTest
{
	HomeManager home;

	void Start(string level = "Home")
	{
		// Load runs one frame, so the scripts' Awake and Start have run before the manager is
		// looked up.
		Load(level);
		home = Find<HomeManager>();
	}

	// The sound sprite, the volume and the saved choice.
	(string, float, int) Sound()
	{
		return (home.soundImage.sprite.name, home.GetComponent<AudioSource>().volume, PlayerPrefs.GetInt("Sound"));
	}

	void Touch(TouchPhase phase, float x)
	{
		// Only x varies between touches; Wait(0) runs exactly one frame, and the engine clears the
		// touch after it, so each call is seen by one frame.
		Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, 300) } };
		Wait(0);
	}

	float ListX()
	{
		return home.CharacterListObj.transform.position.x;
	}

	[Fact]
	public void StartShowsSavedValuesAndSignsInEachLaunch()
	{
		PlayerPrefs.SetInt("Currency", 7);
		PlayerPrefs.SetInt("Gem", 3);
		PlayerPrefs.SetInt("Sound", 1);
		PlayerPrefs.SetInt("score", 42);
		Start();
		Assert.Equal(("7", "3"), (home.coinText.text, home.gemsText.text));
		// A saved Sound of 1 is expected to start with the sound off and volume 0.
		Assert.Equal(("soundOff", 0f, 1), Sound());
		Assert.Equal((1, 1), (PlayerPrefs.GetInt("Character0"), PlayerPrefs.GetInt("Service")));
		// output holds every Debug.Log line, since LevelTest points the console at it.
		Assert.Contains("Analytics: screen HomeScene", output.ToString());
		home.ShowLD();
		Assert.Contains("leaderboard YOUR_LEADERBOARD_ID, score 42", output.ToString());
		// A new launch, with Service=1 saved by the last one, signs in again.
		GooglePlayConnection.state = GPConnectionState.STATE_DISCONNECTED;
		Start();
		Assert.Equal(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.state);
	}

	[Fact]
	public void ToggleMusicSwitchesSoundBothWaysAndSavesIt()
	{
		Start();
		Assert.Equal(("soundOn", 1f, 0), Sound());
		home.ToggleMusic();
		Assert.Equal(("soundOff", 0f, 1), Sound());
		home.ToggleMusic();
		Assert.Equal(("soundOn", 1f, 0), Sound());
	}

	[Fact]
	public void QuickSwipesBrowseTheCharacters()
	{
		Start();
		home.PreCharacterList();
		Touch(TouchPhase.Began, 400);
		// A 200-pixel swipe to the left, one frame long.
		Touch(TouchPhase.Ended, 200);
		Wait(0.2f);
		// After 0.2 s the list is expected to be partway through its move, neither at 0 nor at -4.
		Assert.InRange(ListX(), -3.9f, -0.1f);
		Wait(0.1f);
		// One step is 4 units; the second character is locked, so the lock shows, and the left
		// arrow appears.
		Assert.Equal((-4f, true, true), (ListX(), home.lockItem.activeSelf, home.leftArrow.activeSelf));
		Touch(TouchPhase.Began, 200);
		// Swiping back right returns to the first character, which has no lock and no left arrow.
		Touch(TouchPhase.Ended, 400);
		Wait(0.3f);
		Assert.Equal((0f, false, false), (ListX(), home.lockItem.activeSelf, home.leftArrow.activeSelf));
	}

	[Fact]
	public void SlowShortOrCanceledTouchesMoveNothing()
	{
		Start();
		Touch(TouchPhase.Began, 400);
		// The first touch is held half a second, the second moves only 50 pixels, and the third is
		// canceled before it ends.
		Wait(0.5f);
		Touch(TouchPhase.Ended, 200);
		Touch(TouchPhase.Began, 400);
		Touch(TouchPhase.Ended, 350);
		Touch(TouchPhase.Began, 400);
		Touch(TouchPhase.Canceled, 300);
		Touch(TouchPhase.Ended, 200);
		Wait(0.3f);
		Assert.Equal(0f, ListX());
	}

	[Fact]
	public void UnlockTakes500CoinsOr1GemWhenThereAreEnough()
	{
		const string offer = "Unlock character by \n \n 500 coins or 1 gems";
		// The first coin unlock leaves 100 of the 600 coins, too few for a second, so the one gem
		// pays for that one and a third finds no gems.
		PlayerPrefs.SetInt("Currency", 600);
		PlayerPrefs.SetInt("Gem", 1);
		Start();
		// Browses to the next character, once the list stands still, and opens its unlock pop-up.
		void OfferNext()
		{
			// The wait lets the previous slide finish before the next step.
			Wait(0.3f);
			home.NextCharacterList();
			home.ShowUnlockCharacter();
		}
		OfferNext();
		home.UnlockCharacterByCoin();
		Assert.Equal(("100", 1, false, offer), (home.coinText.text, PlayerPrefs.GetInt("Character1"), home.buyPopUp.activeSelf, home.buyMessage.text));
		OfferNext();
		home.UnlockCharacterByCoin();
		Assert.Equal(("not enough coins", 100, 0, true), (home.buyMessage.text, PlayerPrefs.GetInt("Currency"), PlayerPrefs.GetInt("Character2"), home.buyPopUp.activeSelf));
		home.UnlockCharacterByGem();
		Assert.Equal(("0", 1, false, offer), (home.gemsText.text, PlayerPrefs.GetInt("Character2"), home.buyPopUp.activeSelf, home.buyMessage.text));
		OfferNext();
		home.UnlockCharacterByGem();
		Assert.Equal(("not enough gems", 0, 0, true), (home.buyMessage.text, PlayerPrefs.GetInt("Gem"), PlayerPrefs.GetInt("Character3"), home.buyPopUp.activeSelf));
	}

	[Fact]
	public void PlayGameSavesTheCharacterAndLoadsTheGameAndShopLoadsTheShop()
	{
		Start();
		home.NextCharacterList();
		home.PlayGame();
		// One step right is expected to save Character as 2; the test only checks the request,
		// because no frame here builds levelToLoad.
		Assert.Equal((2, "Scene_1"), (PlayerPrefs.GetInt("Character"), Application.levelToLoad));
		home.Shop();
		Assert.Equal("Shop", Application.levelToLoad);
	}

	[Fact]
	public void RewardVideoAdds100CoinsOnlyWhenOneIsReady()
	{
		Start();
		home.GetFreeCoin();
		home.ShowRewardVideo();
		// Starting from 0 coins, the two calls together are expected to show 200.
		Assert.Equal("200", home.coinText.text);
		home.admanager.rewardAvailable = false;
		home.ShowRewardPopUp();
		home.GetFreeCoin();
		home.ShowRewardVideo();
		// With no video ready, the coins stay at 200 and the message changes.
		Assert.Equal((200, "No Video Available \n \n At This Moment"), (PlayerPrefs.GetInt("Currency"), home.rewardMessage.text));
		home.CloseRewardPopUp();
		Assert.Equal((false, "play reward video \n \n to get 100 coins"), (home.rewardPopup.activeSelf, home.rewardMessage.text));
	}

	[Fact]
	public void PurchasesAddToWhatIsSaved()
	{
		PlayerPrefs.SetInt("Currency", 5);
		PlayerPrefs.SetInt("Gem", 2);
		Start();
		home.PurchaseCompleteCoin(1000);
		home.PurchaseCompleteGems(3);
		home.PurchaseRemoveAds();
		Assert.Equal(("1005", "5"), (home.coinText.text, home.gemsText.text));
		Assert.Equal((1005, 5, 1), (PlayerPrefs.GetInt("Currency"), PlayerPrefs.GetInt("Gem"), PlayerPrefs.GetInt("RemoveAds")));
	}

	[Fact]
	public void MoreGameRateAndEscape()
	{
		Start();
		home.MoreGame();
		home.Rate();
		Input.keysDown.Add(KeyCode.Escape);
		// The key is seen only by the Update of this single frame.
		Wait(0);
		Assert.Contains("Ads: more games shown", output.ToString());
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=", output.ToString());
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void LeaderBoardSubmitScoreSendsTheSavedScore()
	{
		Start();
		// The score is saved after Start, so SubmitScore has to read it when it is called.
		PlayerPrefs.SetInt("score", 42);
		Find<LeaderBoard>().SubmitScore();
		home.ShowLD();
		Assert.Contains("leaderboard YOUR_LEADERBOARD_ID, score 42", output.ToString());
	}

	[Fact]
	public void ShopBillingIsReadiedAndNeverPays()
	{
		Start("Shop");
		Assert.Contains("Billing: ready", output.ToString());
		Find<SimpleRunBilling>().BuyCoin("coin_1000");
		Wait(1);
		Assert.Contains("Billing: purchase of coin_1000 requested: unpaid", output.ToString());
		Assert.Equal(("0", 0), (home.coinText.text, PlayerPrefs.GetInt("Currency")));
	}
}
