/*
 * Runs the level's menus and flow through one shared instance. Completing, pausing and game over
 * show a menu and freeze play by setting Time.timeScale to 0. ButtonMenu handles the menu buttons
 * by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
public class GameControllerScript : MonoBehaviour {
	public static GameControllerScript _gameControllerScript;
	public GameObject gameOvermenu;
	public GameObject gameCompeltemenu;
	public GameObject pauseMenu;
	public GameObject continueMenu;
	void Awake()
	{
		if(_gameControllerScript==null)
		{
			_gameControllerScript = this;
		}
	}
	// Use this for initialization
	void Start () {
		// Time.timeScale is global and survives scene loads, so each scene starts by unfreezing
		// play.
		Time.timeScale = 1;
	
	}
	public void showGameComplete()
	{
		gameCompeltemenu.SetActive (true);
		// For example, CurrentLevel 3 becomes 4, and "TotalLevel4" is set to 1 to unlock that
		// level.
		int level=PlayerPrefs.GetInt ("CurrentLevel", 1);
		level++;
		PlayerPrefs.SetInt ("CurrentLevel", level);
		PlayerPrefs.SetInt ("TotalLevel" + level, 1);
		Time.timeScale = 0;
	}
	public void ShowGameOver()
	{
		// Game over first offers the continue menu. The final game over menu appears only after
		// "No", or after "Continue" when no ad is ready.
		continueMenu.SetActive (true);
		Time.timeScale = 0;
	}
	public void ShowPauseMenu()
	{
		pauseMenu.SetActive (true);
		Time.timeScale = 0;
	}
	public void ButtonMenu(string name)
	{
		switch(name)
		{
			case "Home":
			SceneManager.LoadScene("MainMenu");
			Time.timeScale = 1;
			break;
			case "Restart":
			AdsManager._adsManager.showUnityAds ();
			SceneManager.LoadScene(SceneManager.GetActiveScene().name);
			Time.timeScale = 1;
			break;
			case "Resume":
			pauseMenu.SetActive (false);
			Time.timeScale = 1;
			break;
			case "Pause":
			AdsManager._adsManager.showUnityAds ();
			pauseMenu.SetActive (true);
			Time.timeScale = 0;
			break;
			case "Next":
			Time.timeScale = 1;
			int currentLvl=PlayerPrefs.GetInt("CurrentLevel");
			// This loads the level that showGameComplete just advanced to. It uses 0 if no
			// CurrentLevel is saved.
			SceneManager.LoadScene("Level"+currentLvl);
			break;
			case "Continue":
			// If a rewarded video is ready, it is shown, and the player respawns and play resumes
			// at once.
			if (Advertisement.IsReady("rewardedVideo"))
			{
				Advertisement.Show("rewardedVideo");
				FindObjectOfType<Respwaner> ().Respwan ();
				continueMenu.SetActive (false);
				Time.timeScale = 1;
			}
			else
			{
				gameOvermenu.SetActive (true);
				continueMenu.SetActive (false);
			}
			break;
			case "No":
			gameOvermenu.SetActive (true);
			continueMenu.SetActive (false);

			break;
		}

	}
}
