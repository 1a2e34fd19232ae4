/*
 * Holds game-wide state as one shared instance: power-up flags and durations, environment speed,
 * spawn interval and saved player and camera values. Many fields are read from PlayerPrefs in
 * their initialisers when the instance is built, so a missing key gives 0.
 */
using UnityEngine;

public class GameManager : Singleton<GameManager> {

	public float enviormentSpeed = PlayerPrefs.GetFloat ("enviormentSpeed");
	public bool isMilkOn;
	public bool isMilkInitialise;
	public bool isGuddOn;

	public bool isScoreMultiplierOn;
	public bool isShieldOn;
	/// <summary>
	/// The duration keys are stored as ints and widened to float here.
	/// </summary>
	public float timeSpan_Lassi = PlayerPrefs.GetInt("lassiSpan");
	public float enviormentSpeedTemporary;

	public float jumpHeight = 0.035f;
	public float timeSpan_Milk = PlayerPrefs.GetInt ("milkSpan");

	public int ladooPacakges = 10;
	public float timeSpan_Gudd = PlayerPrefs.GetInt ("guddSpan");
	
	public bool isGameOver=false;

	public int scoreMultipler = 5;
	public float timeSpan_Butter = PlayerPrefs.GetInt("butterSpan");

	public float timeSpan_DesiGhee = PlayerPrefs.GetInt ("gheeSpan");

	public bool swipeUp=false;

	public float temp_cPos_Y;
	public float temp_cPos_Z;
	public Quaternion temp_olayer_Rotation;
	public Quaternion temp_camera_Rotation;
	public float temp_camera_Y;
	public float spawnCycle = PlayerPrefs.GetFloat("spawningTime");

	/// <summary>
	/// The protected constructor stops code outside the class hierarchy from creating instances
	/// with new.
	/// </summary>
	protected GameManager () {
	}

}
