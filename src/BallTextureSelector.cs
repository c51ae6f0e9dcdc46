/*
 * Runs the ball shop carousel. Ball ownership is kept as PlayerPrefs keys "Ball1Status" to
 * "Ball10Status", and the coin balance as "UserCoins". The next and previous buttons move counter,
 * which updates the texture shown and the buy or select buttons. Buying takes the price from the
 * coins and records the ball as owned. Selecting saves "SelectedBall" for BallTextures to read in
 * the level.
 */
using UnityEngine;
using UnityEngine.UI;

public class BallTextureSelector : MonoBehaviour {
	public Texture[] ballTexture;
	int counter;
	public int[] ballprices;
	public Text ballpriceText;
	public Text userCoins;
	public GameObject mainMenu;
	public GameObject balllMenu;
	public GameObject levelmenu;
	public GameObject selectBtn;
	public GameObject buyBtn;
	int coins;
	// Use this for initialization
	void Start () {
		// The first ball is always marked as owned.
		PlayerPrefs.SetInt ("Ball1Status", 1);
		PlayerPrefs.GetInt ("Ball2Status", 0);
		PlayerPrefs.GetInt ("Ball3Status", 0);
		PlayerPrefs.GetInt ("Ball4Status", 0);
		PlayerPrefs.GetInt ("Ball5Status", 0);
		PlayerPrefs.GetInt ("Ball6Status", 0);
		PlayerPrefs.GetInt ("Ball7Status", 0);
		PlayerPrefs.GetInt ("Ball8Status", 0);
		PlayerPrefs.GetInt ("Ball9Status", 0);
		PlayerPrefs.GetInt ("Ball10Status", 0);


		// The saved index points straight into ballTexture, so it must stay below that array's
		// length.
		counter = PlayerPrefs.GetInt ("SelectedBall", 0);
		gameObject.GetComponent<Renderer> ().material.mainTexture = ballTexture [counter];
		ballpriceText.text = "";
		// A new player starts with 2 coins when nothing is saved.
		coins = PlayerPrefs.GetInt ("UserCoins", 2);
		userCoins.text = coins.ToString ();
		ballStatus (counter);
	}
	public void nextbuttonclicked()
	{
		// The carousel wraps between index 9 and 0, so it expects exactly ten textures.
		if(counter==9)
		{
			counter = 0;
		}
		else
		{
			counter = counter + 1;
		}
		gameObject.GetComponent<Renderer> ().material.mainTexture = ballTexture [counter];
		ballStatus (counter);
	}
	public void PreviousButtonClicked()
	{
		if(counter==0)
		{
			counter = 9;
		}
		else
		{
			counter = counter - 1;
		}
		gameObject.GetComponent<Renderer> ().material.mainTexture = ballTexture [counter];
		ballStatus (counter);
	}
	void ballStatus(int index)
	{
		if (index != 0) {
			// The status key is one-based. For example, index 3 reads "Ball4Status".
			if (PlayerPrefs.GetInt ("Ball" + (index + 1) + "Status") != 1) {
				// ballprices has no entry for the free first ball, so index 3 reads ballprices[2].
				ballpriceText.text = ballprices [index - 1].ToString ();
				selectBtn.SetActive (false);
				buyBtn.SetActive (true);

			} else {
				ballpriceText.text = "";
				selectBtn.SetActive (true);
				buyBtn.SetActive (false);
			}
		} else {
			ballpriceText.text = "";
			selectBtn.SetActive (true);
			buyBtn.SetActive (false);
		}
	}
	public void buyButtonClicked()
	{
		// Does nothing if coins fall short. For example, with 10 coins and a price of 6, the ball
		// is unlocked and 4 coins are saved.
		if (coins >= ballprices [counter - 1]) {
			PlayerPrefs.SetInt ("Ball" + (counter + 1) + "Status", 1);
			buyBtn.SetActive (false);
			selectBtn.SetActive (true);
			ballpriceText.text = "";
			coins = coins - ballprices [counter - 1];
			PlayerPrefs.SetInt ("UserCoins", coins);
			userCoins.text = PlayerPrefs.GetInt ("UserCoins", 2).ToString ();
		}
	}
	public void selecBtnClicked()
	{
		// This saved index sets the ball texture in the level.
		PlayerPrefs.SetInt ("SelectedBall", counter);
		levelmenu.SetActive (true);
		balllMenu.SetActive (false);
	}
	public void backButtonClicked()
	{
		balllMenu.SetActive (false);
		mainMenu.SetActive (true);
	}
	public void UnlockAll()
	{
		// Marks all ten balls as owned and shows the select button for the current ball.
		PlayerPrefs.SetInt ("Ball1Status", 1);
		PlayerPrefs.SetInt ("Ball2Status", 1);
		PlayerPrefs.SetInt ("Ball3Status", 1);
		PlayerPrefs.SetInt ("Ball4Status", 1);
		PlayerPrefs.SetInt ("Ball5Status", 1);
		PlayerPrefs.SetInt ("Ball6Status", 1);
		PlayerPrefs.SetInt ("Ball7Status", 1);
		PlayerPrefs.SetInt ("Ball8Status", 1);
		PlayerPrefs.SetInt ("Ball9Status", 1);
		PlayerPrefs.SetInt ("Ball10Status", 1);
		buyBtn.SetActive (false);
		selectBtn.SetActive (true);
		ballpriceText.text = "";
	}
}
