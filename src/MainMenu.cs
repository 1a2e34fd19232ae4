/*
 * Switches between the main menu and the in-game UI. Start finds buttons, the score text and the
 * player by tag and, when a pause button exists, hides the gameplay elements.
 * hide_MainMenu_Elements reverses that for play. The sound buttons set the global AudioListener
 * volume, and the like button opens a web page.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	GameObject shareOnFbBtn;
	GameObject likeUsFbBtn;
	GameObject shareScoreBtn;	
    GameObject soundOffBtn;
    GameObject soundOnBtn;
	GameObject tapToPlayBtn;

	GameObject scoreGameText;
	GameObject pauseBtn;
	GameObject gamePlayer;
	GameObject resumeBtn;
	GameObject pauseObjects ;


	void Awake () {

	}
	

	// Use this for initialization
	void Start () {
		print ("chak de");
		// FindWithTag returns only active objects and gives null when none match, so these must be
		// active when Start runs.
		shareOnFbBtn = GameObject.FindWithTag ("sharefb");
		likeUsFbBtn = GameObject.FindWithTag ("likefb");
		shareScoreBtn = GameObject.FindWithTag ("shareleader");
		tapToPlayBtn = GameObject.FindWithTag ("tapplay");

		soundOffBtn = GameObject.FindWithTag ("soundoff");
		soundOnBtn = GameObject.FindWithTag ("soundon");
		resumeBtn = GameObject.FindWithTag ("resume");

		pauseBtn = GameObject.FindWithTag ("pause");
		scoreGameText = GameObject.FindWithTag ("gameScoreText");
		gamePlayer = GameObject.FindWithTag("Player");
		print ("=======START=============");
		// The pause button's presence is used to tell whether the gameplay UI is in this scene.
		if (pauseBtn != null) {
			gamePlayer.SetActive (false);
			scoreGameText.SetActive (false);
			pauseBtn.SetActive (false);
			resumeBtn.SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	

	/// <summary>
	/// Uses the references cached in Start, so it must run after Start.
	/// </summary>
	public void hide_MainMenu_Elements(){
		print ("LETS CALL");

		likeUsFbBtn.SetActive(false);
		shareScoreBtn.SetActive (false);

		soundOffBtn.SetActive (false);
		soundOnBtn.SetActive (false);
		tapToPlayBtn.SetActive (false);

		pauseBtn.SetActive(true);
		scoreGameText.SetActive (true);
		gamePlayer.SetActive (true);
		// The resume button is shown together with the pause button.
		resumeBtn.SetActive (true);
	}
    
    //Turning off the music
    public void soundOff(GameObject buttonToHide){
		print("LETS MUTE");
        buttonToHide.SetActive(false);
        // A volume of 0 silences all audio in the app, not just the music.
        AudioListener.volume = 0;
    }
    
    //Turning on the music
    public void soundOn(GameObject buttonToShow){
		print("LET THE MYSIC PLAY");
        buttonToShow.SetActive(true);
        AudioListener.volume = 1;
    }

	public void facebookLike(){
		print ("LET THE MYSIC PLAY");
		// Opens the game's social page in the browser.
		Application.OpenURL("https://www.facebook.com/ExampleGamePage");
	}

	public void facebookPostScore(){
		// Only logs; no score is posted.
		print ("POST SCORE");
	}
    
    
}
