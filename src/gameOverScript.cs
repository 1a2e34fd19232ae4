/*
 * Fills the game-over screen's paired texts with the saved prantha count, sweet total and run
 * score. It raises HighScore_GameScore when the score ties or beats it, and its buttons load the
 * home, shop or game scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class gameOverScript : MonoBehaviour {

	public Text pranthaCountF;
	public Text pranthaCountB;
	public Text ladduCountF;
	public Text ladduCountB;
	public Text ScoresF;
	public Text ScoresB;

	public GameObject bullet;
	public GameObject bulletCube;

	public GameObject loadingScreen;

	public GameObject sardaarModel;
	// Use this for initialization
	void Start () {
		pranthaCountB.text = PlayerPrefs.GetInt ("pranthaCount").ToString();
		pranthaCountF.text = PlayerPrefs.GetInt ("pranthaCount").ToString();

		ladduCountB.text = PlayerPrefs.GetInt ("totalLadoo").ToString();
		ladduCountF.text = PlayerPrefs.GetInt ("totalLadoo").ToString();

		ScoresB.text = PlayerPrefs.GetInt ("GameScore").ToString();
		ScoresF.text = PlayerPrefs.GetInt ("GameScore").ToString();

		// Because the test is >=, a tie rewrites the same value; e.g. a score of 120 against a
		// high score of 120 stores 120 again.
		if (PlayerPrefs.GetInt ("GameScore") >= PlayerPrefs.GetInt ("HighScore_GameScore")) {
			PlayerPrefs.SetInt ("HighScore_GameScore", PlayerPrefs.GetInt ("GameScore"));
		}
	}
	
	// Update is called once per frame
	void Update () {
		

	}

	public void homeClicked() {
		Application.LoadLevel ("GameScene");
	}

	public void upgradeClicked() {
		PlayerPrefs.SetString("addClicked", "false");
		Application.LoadLevel ("shopScene");
	}
	
	/// <summary>
	/// Saves addClicked as true here and as false in upgradeClicked; that is the only difference
	/// between the two buttons.
	/// </summary>
	public void addClicked() {
		PlayerPrefs.SetString("addClicked", "true");
		Application.LoadLevel ("shopScene");
	}

	/// <summary>
	/// Restores normal time, clears isGameOver, hides the bullet objects and the model, shows the
	/// loading screen and sets isRestartClciked before reloading GameScene.
	/// </summary>
	public void playClicked() {
		Time.timeScale = 1;
		bullet.SetActive (false);
		bulletCube.SetActive (false);
		GameManager.Instance.isGameOver = false;
		PlayerPrefs.SetString ("isRestartClciked", "true");
		sardaarModel.SetActive (false);
		loadingScreen.SetActive (true);
		Application.LoadLevel ("GameScene");
	}
}
