/*
 * Runs the main menu and in-game HUD of a runner scene. It hides gameplay UI at start, seeds or
 * refreshes PlayerPrefs settings, and handles the buttons for sound, pause, info, scene changes
 * and a limited "bullet" boost. Play flows through hide_MainMenu_Elements, whose iTween camera
 * move calls firstCurveDone on completion; a second move then calls transtionDOne. Meanwhile
 * Update turns the camera toward the player and pushes the player forward while "transtionStarted"
 * is "yes". State is shared with GameManager.Instance (environment speed, multiplier flag) and
 * with other scripts and scenes through string PlayerPrefs flags such as "MAINDONE",
 * "bulletActivated" and "isRestartClciked".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using ChartboostSDK;

public class buttonEvents : MonoBehaviour   {

	public AudioClip titleSound;
	public AudioClip gameBackground;

	private GameObject shareOnFbBtn;
	private GameObject likeUsFbBtn;
	private GameObject shareScoreBtn;
	private GameObject soundOffBtn;
	private GameObject soundOnBtn;
	private GameObject tapToPlayBtn;
	private GameObject shopBtn;
	private GameObject infoBtn;

	public GameObject greyBgPrantha;
	public GameObject gryBgScore;
	public GameObject greyBgLaddu;
	public GameObject pranthaIcon;
	public GameObject ladduIcon;
	public GameObject ladduText;
	public GameObject pranthaText;

	private GameObject scoreGameText;
	private GameObject pauseBtn;
	private GameObject resumeBtn;

	private GameObject infoPopUpObject;


	private GameObject pauseObjects;

	public GameObject multiplierEffect_;

	public GameObject internetPopUp;

	public AudioClip ButtonSound;
	public GameObject gamePlayer;
	public GameObject shadow;
	public GameObject idleDiljit;

	public Camera MAINCAMERA;
	public GameObject trailerObject;

	/// <summary>
	/// Runs before Start and restores the saved mute state. Only the "yes" case is handled;
	/// otherwise the sound buttons keep their scene defaults.
	/// </summary>
	void Awake(){
		print("AGAYA AAA");
	
		// GameObject.FindWithTag returns only active objects, so both sound buttons must be active
		// when the scene loads.
		soundOffBtn = GameObject.FindWithTag("soundoff");
		soundOnBtn = GameObject.FindWithTag("soundon");
	
		if(PlayerPrefs.GetString("isMute") == "yes") {
			soundOffBtn.SetActive(true);
			soundOnBtn.SetActive(false);
			AudioListener.volume = 0;
		}
	}
	void Start () {
		Chartboost.showInterstitial (CBLocation.HomeScreen);
		print("Button EVENT");

		// Keeps the device screen awake for the whole session.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Music stays silent on the menu until hide_MainMenu_Elements calls Play.
		GetComponent<AudioSource>().Stop();
		// The inspector value is replaced by the tagged object, which Update switches on and off
		// every frame, so an object with that tag must exist.
		multiplierEffect_ = GameObject.FindWithTag ("multiplierEffect");


		shareOnFbBtn = GameObject.FindWithTag("sharefb");
		likeUsFbBtn = GameObject.FindWithTag("likefb");
		shareScoreBtn = GameObject.FindWithTag("shareleader");
		tapToPlayBtn = GameObject.FindWithTag("tapplay");
		shopBtn = GameObject.FindWithTag("shopBtn");
		infoBtn = GameObject.FindWithTag("infoBtn");

		resumeBtn = GameObject.FindWithTag("resume");
		pauseBtn = GameObject.FindWithTag("pause");

		scoreGameText=GameObject.FindWithTag("gameScoreText");
		ladduText = GameObject.FindWithTag("ladduText");

		infoPopUpObject = GameObject.FindWithTag("infoObjects");
		pauseObjects = GameObject.FindWithTag("pauseObjects");

		// HUD elements stay hidden until firstCurveDone turns them back on at the end of the
		// camera transition.
		scoreGameText.SetActive(false);
		pauseBtn.SetActive(false);
		resumeBtn.SetActive(false);
	
		
		greyBgPrantha.SetActive(false);
		gryBgScore.SetActive(false);
		greyBgLaddu.SetActive(false);
		pranthaIcon.SetActive(false);
		pranthaText.SetActive(false);

		multiplierEffect_.SetActive (false);
		infoPopUpObject.SetActive(false);
		pauseObjects.SetActive(false);
		bulletButton.SetActive(false);
		// mountainScript.Update returns early while this is "no", so scenery holds still until
		// firstCurveDone sets "yes".
		PlayerPrefs.SetString ("MAINDONE" , "no");

		// After the first launch only speeds and bullet/transition flags are reset, so counts,
		// upgrade levels, costs and the high score persist.
		if(PlayerPrefs.GetString("secondTimePlay")=="true"){
		print("SECOMD TIME INTITILAIZATION OF PLAYER PREFS");
		PlayerPrefs.SetFloat("characterSpeed" ,1.4f);
			PlayerPrefs.SetFloat("enviormentSpeed" ,0.013f);
			GameManager.Instance.enviormentSpeed= PlayerPrefs.GetFloat("enviormentSpeed");
			PlayerPrefs.SetFloat("spawningTime" ,1.4f);
			PlayerPrefs.SetString("bulletActivated","no");
			PlayerPrefs.SetString("isPlayClicked","no");

			PlayerPrefs.SetString("transtionStarted","no");
			PlayerPrefs.SetInt("cityNumber",1);
		}
		else{
			// On the first launch every stored setting is seeded, and "secondTimePlay" is set so
			// later launches take the branch above.
			print("FIRST TIME INTITILAIZATION OF PLAYER PREFS");
			PlayerPrefs.SetString("secondTimePlay" ,"true");
			PlayerPrefs.SetInt("pranthaCount",0);
			PlayerPrefs.SetInt("ladduCount",0);
			PlayerPrefs.SetInt("totalLadoo",0);
			PlayerPrefs.SetString("isRestartClciked","false");
			PlayerPrefs.SetInt("cityNumber",1);
			PlayerPrefs.SetInt("saveMeCount" , 1);
			
			//Levels
			PlayerPrefs.SetInt("LassiUpgradeLevel" , 0);
			PlayerPrefs.SetInt("ButterUpgradeLevel" , 0);
			PlayerPrefs.SetInt("GheeUpgradeLevel" , 0);
			PlayerPrefs.SetInt("MilkUpgradeLevel",0);
			PlayerPrefs.SetInt("GurrUpgradeLevel" , 0);
			
			PlayerPrefs.SetFloat("spawningTime" ,1.4f);
			PlayerPrefs.SetFloat("characterSpeed" ,1.3f);
			PlayerPrefs.SetFloat("enviormentSpeed" ,0.013f);
			GameManager.Instance.spawnCycle= PlayerPrefs.GetFloat("spawningTime");
			GameManager.Instance.enviormentSpeed= PlayerPrefs.GetFloat("enviormentSpeed");

			//Each Powerup Time to Last in effect
			PlayerPrefs.SetInt("lassiSpan",8);
			PlayerPrefs.SetInt("gheeSpan",8);
			PlayerPrefs.SetInt("butterSpan",8);
			PlayerPrefs.SetInt("guddSpan",8);
			PlayerPrefs.SetInt("milkSpan",8);

			//cost of powerup;
			PlayerPrefs.SetInt("lassiCost",1500);
			PlayerPrefs.SetInt("butterCost",1500);
			PlayerPrefs.SetInt("gheeCost",1500);
			PlayerPrefs.SetInt("gurrCost",1500);
			PlayerPrefs.SetInt("milkCost",1500);


			
			GameManager.Instance.timeSpan_Lassi = PlayerPrefs.GetInt("lassiSpan");
			GameManager.Instance.timeSpan_DesiGhee = PlayerPrefs.GetInt("gheeSpan");
			GameManager.Instance.timeSpan_Butter = PlayerPrefs.GetInt("butterSpan");
			GameManager.Instance.timeSpan_Gudd = PlayerPrefs.GetInt("guddSpan");
			GameManager.Instance.timeSpan_Milk = PlayerPrefs.GetInt("milkSpan");
			
			//bullet
			PlayerPrefs.SetString("bulletActivated","no");
			PlayerPrefs.SetFloat("bulletSpan",5f);
			PlayerPrefs.SetString("isPlayClicked","no");

			PlayerPrefs.SetInt("HighScore_GameScore",0);
		}
		// A stored 0 counts as no high score, so the label and banner are hidden; a stored 250
		// shows "SCORE : 250".
		if(PlayerPrefs.GetInt("HighScore_GameScore") == 0) {
			highScore.gameObject.SetActive(false);
			scoreBanner.SetActive(false);
		} else {
			highScore.gameObject.SetActive(true);
			scoreBanner.SetActive(true);
			highScore.text = "SCORE : "+ PlayerPrefs.GetInt("HighScore_GameScore").ToString();
		}
		// restartClicked reloads the scene with this flag set, so the menu is skipped and the play
		// transition starts at once.
		if(PlayerPrefs.GetString("isRestartClciked") == "true")
		{

			hide_MainMenu_Elements();
		}

		if(PlayerPrefs.GetString("GameOpenedAfterCLosing") == "true"){
			PlayerPrefs.SetString("GameOpenedAfterCLosing","false");
		}
	}
	public void competetionCrossClicked()
	{
	}
	
	// Update is called once per frame
	void Update () {
	
		// Mirrors GameManager's multiplier flag onto the effect object each frame.
		if(GameManager.Instance.isScoreMultiplierOn == true){
			multiplierEffect_.SetActive(true);

		} else {
			multiplierEffect_.SetActive(false);
		}

		if(PlayerPrefs.GetString("transtionStarted") == "yes"){
			MAINCAMERA.gameObject.transform.LookAt(gamePlayer.gameObject.transform);
		}

		if(PlayerPrefs.GetString("transtionStarted") == "yes") {
		
			// movePlayer starts at 1 and drops by deltaTime, so the transition flag clears about
			// one second after it was set. Until then the player moves 0.004 units per frame, a
			// rate not scaled by frame time.
			movePlayer -= 1 * Time.deltaTime;
			if(movePlayer <= 0)
			{
				PlayerPrefs.SetString("transtionStarted","no");
		}
			gamePlayer.gameObject.transform.Translate(0,0,0.004f);
		}
	}
	/// <summary>
	/// Ends a bullet boost ten seconds after activateBullet. It clears both bullet flags and
	/// restores the speed saved in enviormentSpeedTemporary. WaitForSeconds counts scaled time, so
	/// seconds spent paused at timeScale 0 do not count.
	/// </summary>
	IEnumerator waitSaveMe() {
		print ("Do now");
		yield return new WaitForSeconds(10);
		
		print ("Do This after 5");
		if (PlayerPrefs.GetString ("bulletActivated") == "yes") {
			iTween.CameraFadeAdd();
			iTween.CameraFadeFrom(iTween.Hash("amount",0.5));
		}
		PlayerPrefs.SetString("bulletActivated","no");
		PlayerPrefs.SetString("initBullet","no");
		GameManager.Instance.enviormentSpeed = GameManager.Instance.enviormentSpeedTemporary;
		
	}
	/// <summary>
	/// Started by firstCurveDone; two seconds in, it fires a bullet automatically if any remain.
	/// </summary>
	IEnumerator makeBulletActiveAfterTEN() {
		print ("Do now");
		yield return new WaitForSeconds(2 );
		print ("Do This after 10");
		if (PlayerPrefs.GetInt ("bulletsNumber") > 0) activateBullet ();

	}
	//DestroyOBSTACLES
	public void deleteAllObstacles(){
		Destroy(GameObject.FindWithTag("trolley"));
		Destroy(GameObject.FindWithTag("gadda"));
		Destroy(GameObject.FindWithTag("bhoond"));
		Destroy(GameObject.FindWithTag("bus"));
		Destroy(GameObject.FindWithTag("truck"));
		Destroy(GameObject.FindWithTag("tractor"));
		Destroy(GameObject.FindWithTag("colliderGameOver"));
		Destroy(GameObject.FindWithTag("colliderBarrierLow"));
		Destroy(GameObject.FindWithTag("boriEscape"));
		Destroy(GameObject.FindWithTag("boriNoEscape"));
		Destroy(GameObject.FindWithTag("gate"));
		Destroy(GameObject.FindWithTag("gate2"));
		Destroy(GameObject.FindWithTag("manji"));
		Destroy(GameObject.FindWithTag("redi"));
		Destroy(GameObject.FindWithTag("scarecrow"));
		Destroy(GameObject.FindWithTag("fencetankiright"));
		Destroy(GameObject.FindWithTag("fencetankileft"));
		Destroy(GameObject.FindWithTag("butter"));
		Destroy(GameObject.FindWithTag("ghee"));
		Destroy(GameObject.FindWithTag("gudd"));
		Destroy(GameObject.FindWithTag("lassi"));
		Destroy(GameObject.FindWithTag("milk"));
	}
	public void activateBullet(){
		// Repeated because each pass removes no more than one object per tag.
		deleteAllObstacles();
		deleteAllObstacles();
		deleteAllObstacles();
		deleteAllObstacles();


		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(iTween.Hash("amount",0.5));
		print("IS IT OB BULLLLET");

		PlayerPrefs.SetString("bulletActivated","yes");
		
		PlayerPrefs.SetString("initBullet","yes");
		// The current speed is saved before multiplying so waitSaveMe can restore it; for example,
		// 0.013 becomes 0.0455.
		GameManager.Instance.enviormentSpeedTemporary = GameManager.Instance.enviormentSpeed;
		GameManager.Instance.enviormentSpeed = GameManager.Instance.enviormentSpeed * 3.5f;
		int currentValue = PlayerPrefs.GetInt ("bulletsNumber") - 1;
		PlayerPrefs.SetInt ("bulletsNumber" , currentValue);	
		bulletCount.text = PlayerPrefs.GetInt ("bulletsNumber").ToString ();
		// The button is made non-interactable during the boost and is hidden once the stored count
		// reaches zero.
		bulletButton.GetComponent<UnityEngine.UI.Button>().interactable = false;
		if(PlayerPrefs.GetInt("bulletsNumber") <= 0) {
			bulletButton.SetActive(false);
		}
		StartCoroutine(waitSaveMe());
	}
	public GameObject bulletButton;
	public Text bulletCount;
	public GameObject bullet__;
	public Text highScore;
	public GameObject scoreBanner;
	/// <summary>
	/// Seconds left in the transition countdown that Update uses; a scene reload creates a new
	/// instance, which resets it to 1.
	/// </summary>
	float movePlayer = 1; 
	
	
	/// <summary>
	/// timeScale 0 halts deltaTime-based motion and scaled coroutines. Environment speed is saved
	/// and then zeroed because mountainScript moves by that speed per frame without deltaTime.
	/// </summary>
	public void pauseAction(GameObject buttonToHide) 
	{
		print("LETS PAUSE");
		buttonToHide.SetActive(false);
		Time.timeScale= 0f;
		GameManager.Instance.enviormentSpeedTemporary = GameManager.Instance.enviormentSpeed;
		GameManager.Instance.enviormentSpeed = GameManager.Instance.enviormentSpeed * 0f;
		pauseObjects.SetActive(true);
		bulletButton.SetActive(false);
		GetComponent<AudioSource>().PlayOneShot(ButtonSound,1);
	}
	/// <summary>
	/// Restores the speed saved by pauseAction. The bullet button comes back only while bullets
	/// remain.
	/// </summary>
	public void resumeAction(GameObject buttonToShow) 
	{
		print("LETS RESUME");
		buttonToShow.SetActive(true);
		Time.timeScale= 1f;
		GameManager.Instance.enviormentSpeed = GameManager.Instance.enviormentSpeedTemporary;
		pauseObjects.SetActive(false);

		GetComponent<AudioSource>().PlayOneShot(ButtonSound,1);
	
		if(PlayerPrefs.GetInt("bulletsNumber") <= 0) {
			bulletButton.SetActive(false);
		} else {
			bulletButton.SetActive(true);
		}
	}
	//SET THE SOUND VALUES
	public void soundOnClicked(GameObject makeVisible)
	{
		
		GameObject.FindWithTag("soundon").gameObject.SetActive(false);
		makeVisible.SetActive(true);
		GetComponent<AudioSource>().PlayOneShot(ButtonSound,1);
		AudioListener.volume=0;
		PlayerPrefs.SetString("isMute" , "yes");
	}
	/// <summary>
	/// Reverse of soundOnClicked: it shows the passed button, hides the tagged "soundoff" button,
	/// restores full volume and stores "no".
	/// </summary>
	public void soundOffClicked(GameObject makeVisible)
	{
		makeVisible.SetActive(true);
		GameObject.FindWithTag("soundoff").gameObject.SetActive(false);
		
		GetComponent<AudioSource>().PlayOneShot(ButtonSound,1);
		AudioListener.volume=1;
		
		PlayerPrefs.SetString("isMute" , "no");
	}
	/// <summary>
	/// Locks the menu buttons behind the info popup until infoCrossClicked. That method also
	/// re-enables shareScoreBtn and shopBtn, which this one leaves unchanged.
	/// </summary>
	public void infoClicked()
	{

	
		infoPopUpObject.SetActive(true);
		likeUsFbBtn.GetComponent<UnityEngine.UI.Button>().interactable = false;
		soundOffBtn.GetComponent<UnityEngine.UI.Button>().interactable = false;
		soundOnBtn.GetComponent<UnityEngine.UI.Button>().interactable = false;
		tapToPlayBtn.GetComponent<UnityEngine.UI.Button>().interactable = false;
		infoBtn.GetComponent<UnityEngine.UI.Button>().interactable = false;
		
		GetComponent<AudioSource>().PlayOneShot(ButtonSound,1);
	}

	/// <summary>
	/// Without a connection it only shows the popup. Otherwise logged-in users go to the high score
	/// scene and others go to the competition info scene.
	/// </summary>
	public void competetionClicked() {
		if(Application.internetReachability != NetworkReachability.NotReachable) {
			if(PlayerPrefs.GetString("user_loggedin") == "true"){
				Application.LoadLevel("highScore");
			} else {
			Application.LoadLevel("competetionInfo");
			}
		} else {
			internetPopUp.SetActive(true);
		}
		GetComponent<AudioSource>().PlayOneShot(ButtonSound,1);
	}

	public void internetPopUpOkClicked() {
		internetPopUp.SetActive(false);
	}

	public void transtionDOne() {
	
		PlayerPrefs.SetString("isPlayClicked","yes");
	}
	/// <summary>
	/// Second leg of the camera transition, reached through iTween's oncomplete by method name, so
	/// renaming it breaks the chain. It levels the camera, moves it, shows the HUD and player,
	/// releases scenery with "MAINDONE" and schedules the automatic bullet.
	/// </summary>
	public void firstCurveDone(){
		iTween.RotateTo(MAINCAMERA.gameObject , iTween.Hash("x",0,"y",0,"z",0 ,"time",0.5f,"easetype",iTween.EaseType.easeInOutCubic));
		iTween.MoveTo(MAINCAMERA.gameObject , iTween.Hash("x",-0.04f,"y",-0.05 ,"easetype",iTween.EaseType.easeInOutCubic ,"oncompletetarget",this.gameObject,"oncomplete" , "transtionDOne"));
		
		
		if(PlayerPrefs.GetInt("bulletsNumber") > 0) {
			bulletButton.SetActive(true);
			bulletCount.text = PlayerPrefs.GetInt("bulletsNumber").ToString();
		}
		pauseBtn.SetActive(true);
		scoreGameText.SetActive(true);
		resumeBtn.SetActive(true);
		greyBgPrantha.SetActive(true);
		gryBgScore.SetActive(true);
		pranthaIcon.SetActive(true);
		pranthaText.SetActive(true);
		
		gamePlayer.SetActive(true);
		
		PlayerPrefs.SetString ("MAINDONE" , "yes");
		StartCoroutine(makeBulletActiveAfterTEN());
	}
	/// <summary>
	/// Starts a run from the menu. It clears the game-over flag, hides menu elements and starts the
	/// first camera move, whose completion calls firstCurveDone by name. It also sets the flag
	/// Update uses to drive the player forward.
	/// </summary>
	public void hide_MainMenu_Elements()
	{

		GameManager.Instance.isGameOver=false;
		print("LETS CALL");
		
		likeUsFbBtn.SetActive(false);
		soundOffBtn.SetActive(false);
		soundOnBtn.SetActive(false);
		tapToPlayBtn.SetActive(false);
		trailerObject.SetActive(false);
		infoBtn.SetActive(false);
		highScore.gameObject.SetActive(false);
		scoreBanner.SetActive(false);
		iTween.MoveTo(MAINCAMERA.gameObject , iTween.Hash("x",0.05,"y",-0.05 , "easetype",iTween.EaseType.easeInOutCubic ,"oncompletetarget",this.gameObject,"oncomplete","firstCurveDone"));
		
		PlayerPrefs.SetString("transtionStarted" , "yes");
		GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// timeScale is global and persists across scene loads, so it is reset here in case a pause
	/// left it at 0. Clearing the restart flag makes the reloaded Start show the menu.
	/// </summary>
	public void menuClicked()
	{  
		Time.timeScale= 1f;
		Application.LoadLevel(Application.loadedLevel);
		GameManager.Instance.enviormentSpeed = GameManager.Instance.enviormentSpeedTemporary;

		PlayerPrefs.SetString("isRestartClciked","false");
		GetComponent<AudioSource>().PlayOneShot(ButtonSound,1);

		PlayerPrefs.SetString("isPlayClicked","no");
	}
	
	/// <summary>
	/// Reloads the same scene with the restart flag set, so Start jumps straight into
	/// hide_MainMenu_Elements.
	/// </summary>
	public void restartClicked()
	{
		Time.timeScale= 1f;
		PlayerPrefs.SetString("isRestartClciked","true");
		GameManager.Instance.enviormentSpeed = GameManager.Instance.enviormentSpeedTemporary;
		Application.LoadLevel(Application.loadedLevel);
		
		GetComponent<AudioSource>().PlayOneShot(ButtonSound,1);

	}
	public void shopClicked()
	{
		Application.LoadLevel("shopScene");
		GetComponent<AudioSource>().PlayOneShot(ButtonSound,1);
	}
	
	/// <summary>
	/// Closes the info popup and makes every menu button interactable again.
	/// </summary>
	public void infoCrossClicked()
	{
		infoPopUpObject.SetActive(false);
		likeUsFbBtn.GetComponent<UnityEngine.UI.Button>().interactable = true;
		shareScoreBtn.GetComponent<UnityEngine.UI.Button>().interactable = true;
		soundOffBtn.GetComponent<UnityEngine.UI.Button>().interactable = true;
		soundOnBtn.GetComponent<UnityEngine.UI.Button>().interactable = true;
		tapToPlayBtn.GetComponent<UnityEngine.UI.Button>().interactable = true;
		shopBtn.GetComponent<UnityEngine.UI.Button>().interactable = true;
		infoBtn.GetComponent<UnityEngine.UI.Button>().interactable = true;
		
		GetComponent<AudioSource>().PlayOneShot(ButtonSound,1);
	}
	
	/// <summary>
	/// Opens an external page in the system browser.
	/// </summary>
	public void fbLikeCLicked()
	{
		
		Application.OpenURL("https://www.facebook.com/ExampleRunnerOfficial?fref=ts");
		
	}
	public void youtubeClicked()
	{
		
		Application.OpenURL("https://www.youtube.com/watch?v=EXAMPLEVIDEO");
		
	}
	
}
