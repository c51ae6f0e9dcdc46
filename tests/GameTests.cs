/*
 * Drives the game's ball-skin shop, level flow and ad calls by loading scenes and calling the
 * found components' button handlers, then checks PlayerPrefs, which menus are active,
 * Time.timeScale and the text written to the console. The constructor wipes saved prefs, marks ads
 * ready, redirects console output into screen and hooks Program.Load to scene loads, so every test
 * starts from the same state.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// One class, so that the tests, which share the engine stand-in's static state, never run in parallel.
public class GameTests {
	/// <summary>
	/// Collects everything written to Console; the ad assertions read their expected messages back
	/// from it.
	/// </summary>
	StringWriter screen = new StringWriter ();

	public GameTests () {
		PlayerPrefs.DeleteAll ();
		Advertisement.ready = true;
		Console.SetOut (screen);
		// The event is static and outlives each test instance, so removing before adding keeps
		// exactly one Program.Load handler however many constructors run.
		SceneManager.sceneLoaded -= Program.Load;
		SceneManager.sceneLoaded += Program.Load;
	}

	/// <summary>
	/// Returns the first T found after the load; the restart test shows this is the component from
	/// the freshly loaded scene.
	/// </summary>
	static T Load<T> (string scene) where T : Object {
		SceneManager.LoadScene (scene);
		return Object.FindObjectOfType<T> ();
	}

	/// <summary>
	/// Reads the main texture name from the component's renderer material, e.g. "Ball10".
	/// </summary>
	static string Skin (Component component) {
		return component.gameObject.GetComponent<Renderer> ().material.mainTexture.name;
	}

	[Fact]
	public void CarouselWrapsAndShowsPriceOrSelect () {
		BallTextureSelector shop = Load<BallTextureSelector> ("MainMenu");
		// Previous from the first skin wraps to Ball10, which is unowned and priced 1000, so Buy
		// shows; Next then wraps back to Ball1, which shows no price and Select.
		shop.PreviousButtonClicked ();
		Assert.Equal ("Ball10", Skin (shop));
		Assert.Equal ("1000", shop.ballpriceText.text);
		Assert.True (shop.buyBtn.activeSelf);
		shop.nextbuttonclicked ();
		Assert.Equal ("Ball1", Skin (shop));
		Assert.Equal ("", shop.ballpriceText.text);
		Assert.True (shop.selectBtn.activeSelf);
	}

	[Fact]
	public void BuyingNeedsEnoughCoins () {
		BallTextureSelector shop = Load<BallTextureSelector> ("MainMenu");
		shop.nextbuttonclicked ();
		// Buying Ball2 leaves 0 coins, so the starting coins exactly covered its price and the
		// Ball3 attempt changes nothing.
		shop.buyButtonClicked ();
		Assert.Equal (1, PlayerPrefs.GetInt ("Ball2Status"));
		Assert.Equal (0, PlayerPrefs.GetInt ("UserCoins"));
		Assert.Equal ("0", shop.userCoins.text);
		Assert.True (shop.selectBtn.activeSelf);
		shop.nextbuttonclicked ();
		shop.buyButtonClicked ();
		Assert.Equal (0, PlayerPrefs.GetInt ("Ball3Status"));
		Assert.Equal (0, PlayerPrefs.GetInt ("UserCoins"));
		Assert.True (shop.buyBtn.activeSelf);
	}

	[Fact]
	public void UnlockAllThenSelectAndBack () {
		BallTextureSelector shop = Load<BallTextureSelector> ("MainMenu");
		shop.PreviousButtonClicked ();
		// After UnlockAll all ten status keys read 1 and the coin text reads "2".
		shop.UnlockAll ();
		for (int ball = 1; ball <= 10; ball++) {
			Assert.Equal (1, PlayerPrefs.GetInt ("Ball" + ball + "Status"));
		}
		Assert.Equal ("2", shop.userCoins.text);
		Assert.True (shop.selectBtn.activeSelf);
		shop.selecBtnClicked ();
		// Selecting while Ball10 is shown stores 9, so SelectedBall is zero-based.
		Assert.Equal (9, PlayerPrefs.GetInt ("SelectedBall"));
		Assert.True (shop.levelmenu.activeSelf);
		Assert.False (shop.balllMenu.activeSelf);
		shop.backButtonClicked ();
		Assert.True (shop.mainMenu.activeSelf);
	}

	[Fact]
	public void ChosenSkinIsWornInTheLevel () {
		Load<BallTextureSelector> ("MainMenu").PreviousButtonClicked ();
		Object.FindObjectOfType<BallTextureSelector> ().selecBtnClicked ();
		// The chosen skin is worn in Level1 and still shown when the menu is loaded again.
		Assert.Equal ("Ball10", Skin (Load<BallTextures> ("Level1")));
		Assert.Equal ("Ball10", Skin (Load<BallTextureSelector> ("MainMenu")));
	}

	[Fact]
	public void LevelCompleteAdvancesAndNextLoadsIt () {
		// With CurrentLevel at 3, completing sets it to 4, marks TotalLevel4 as 1 and freezes
		// time; Next loads Level4 and restores timeScale 1.
		PlayerPrefs.SetInt ("CurrentLevel", 3);
		GameControllerScript game = Load<GameControllerScript> ("Level3");
		game.showGameComplete ();
		Assert.True (game.gameCompeltemenu.activeSelf);
		Assert.Equal (4, PlayerPrefs.GetInt ("CurrentLevel"));
		Assert.Equal (1, PlayerPrefs.GetInt ("TotalLevel4"));
		Assert.Equal (0, Time.timeScale);
		game.ButtonMenu ("Next");
		Assert.Equal ("Level4", SceneManager.GetActiveScene ().name);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void GameOverOffersContinue () {
		GameControllerScript game = Load<GameControllerScript> ("Level1");
		game.ShowGameOver ();
		Assert.True (game.continueMenu.activeSelf);
		Assert.Equal (0, Time.timeScale);
		// While ads are ready, Continue plays a rewarded video, moves the ball to the Respwaner
		// position and resumes play.
		game.ButtonMenu ("Continue");
		Assert.Contains ("Unity Ads: rewardedVideo", screen.ToString ());
		Assert.Equal (Object.FindObjectOfType<Respwaner> ().transform.position, Object.FindObjectOfType<BallTextures> ().transform.position);
		Assert.False (game.continueMenu.activeSelf);
		Assert.Equal (1, Time.timeScale);
		// With no ad ready, Continue falls through to the game over menu, the same result as
		// answering No.
		Advertisement.ready = false;
		game.ShowGameOver ();
		game.ButtonMenu ("Continue");
		Assert.True (game.gameOvermenu.activeSelf);
		Assert.False (game.continueMenu.activeSelf);
		game = Load<GameControllerScript> ("Level1");
		game.ShowGameOver ();
		game.ButtonMenu ("No");
		Assert.True (game.gameOvermenu.activeSelf);
		Assert.False (game.continueMenu.activeSelf);
	}

	[Fact]
	public void PauseResumeRestartAndHome () {
		GameControllerScript game = Load<GameControllerScript> ("Level2");
		// Pausing also plays a video ad.
		game.ButtonMenu ("Pause");
		Assert.Contains ("Unity Ads: video", screen.ToString ());
		Assert.True (game.pauseMenu.activeSelf);
		Assert.Equal (0, Time.timeScale);
		game.ButtonMenu ("Resume");
		Assert.False (game.pauseMenu.activeSelf);
		Assert.Equal (1, Time.timeScale);
		game.ShowPauseMenu ();
		Assert.True (game.pauseMenu.activeSelf);
		Assert.Equal (0, Time.timeScale);
		game.ButtonMenu ("Restart");
		Assert.Equal ("Level2", SceneManager.GetActiveScene ().name);
		// Restart reloads the same scene, so a different controller instance exists afterwards.
		Assert.NotSame (game, Object.FindObjectOfType<GameControllerScript> ());
		Assert.Equal (1, Time.timeScale);
		game.ButtonMenu ("Home");
		Assert.Equal ("MainMenu", SceneManager.GetActiveScene ().name);
	}

	[Fact]
	public void AdsFallBackToAdMobAndStoreLinksOpen () {
		AdsManager ads = Load<AdsManager> ("MainMenu");
		// Clearing drops output from the scene load so the exact sequence can be compared; the
		// trailing empty entry comes from the newline after the last message.
		screen.GetStringBuilder ().Clear ();
		ads.showUnityAds ();
		ads.showRewardedVideoAds ();
		ads.showChartboostAds ();
		ads.showFullScreenAds ();
		// From here the video and rewarded calls fall back to the AdMob messages, while the
		// full-screen call gives the AdMob interstitial even with ads ready.
		Advertisement.ready = false;
		ads.showUnityAds ();
		ads.showRewardedVideoAds ();
		ads.MarketLinks ("Rate");
		ads.MarketLinks ("More");
		Assert.Equal (new[] {
			"Unity Ads: video", "Unity Ads: rewardedVideo", "Chartboost: interstitial", "AdMob: interstitial",
			"AdMob: interstitial", "AdMob: rewarded video",
			"open https://store.example/app/ball-game/id0000000000",
			"open https://store.example/developer/sample-studio/id0000000000", ""
		}, screen.ToString ().Split (Environment.NewLine));
	}
}
