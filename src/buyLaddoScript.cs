/*
 * Reads the saved level. If the player has enough sweets, it charges that level's price, raises
 * the level, stores the next price in gheeCost and redraws the bars. checkUpgradeLevels alone maps
 * a level to the visible bars and to gheeSpan; it runs in Awake and after every successful
 * purchase, so the bars and the span follow the saved level. The step prices are 1500, 3500, 5500,
 * 9500, 14500 and 19500, and a level that was never saved reads as 0.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shop row for the ghee upgrade. It has six levels, saved in GheeUpgradeLevel, and each level is
/// paid for in sweets from totalLadoo.
/// </summary>
public class buyLaddoScript : MonoBehaviour {

	/// <summary>
	/// Six level markers; for level n, checkUpgradeLevels shows the first n and hides the rest.
	/// </summary>
	public GameObject bar1;
	public GameObject bar2;
	public GameObject bar3;
	public GameObject bar4;
	public GameObject bar5;
	public GameObject bar6;
	
	/// <summary>
	/// Cached copy of totalLadoo; lassiBuyClicked reloads it from PlayerPrefs before every
	/// purchase, so a balance changed elsewhere is picked up.
	/// </summary>
	private int ladduCount;

	public Text ladduCountText;
	public Text valueText;
	public Text valueTex2;
	public GameObject internetPopUp;

	/// <summary>
	/// Runs the bar and gheeSpan setup in Awake, before Start, so gheeSpan matches the saved level
	/// as soon as this object loads.
	/// </summary>
	void Awake() {
		checkUpgradeLevels ();
	}


	void Start () {
		ladduCount = PlayerPrefs.GetInt ("totalLadoo");
		// Shows the price of the next level as last saved, or Upgraded at the last level.
		valueText.text = PlayerPrefs.GetInt("gheeCost").ToString();
		valueTex2.text = PlayerPrefs.GetInt("gheeCost").ToString();
		// Level 6 overrides the stored price because the last purchase step writes no further
		// gheeCost.
		if (PlayerPrefs.GetInt("GheeUpgradeLevel") == 6) {
			valueText.text = "Upgraded   ";
			valueTex2.text = "Upgraded   ";
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Each branch checks the balance against its level's price. On success it then, in order,
	/// subtracts the price, saves the new balance and level, updates the count text, saves the next
	/// price and refreshes the bars. Example: at level 2 with 6000 sweets, the player pays 5500,
	/// keeps 500, reaches level 3 and sees 9500.
	/// </summary>
	public void lassiBuyClicked() {
		print ("LASSI CLCIKED");
		ladduCount = PlayerPrefs.GetInt ("totalLadoo");
		int gheeLevel = PlayerPrefs.GetInt("GheeUpgradeLevel");
		print ("===== " + gheeLevel);
		if (gheeLevel == 0) {
			if (ladduCount >= 1500) {
				ladduCount = ladduCount - 1500;
				PlayerPrefs.SetInt("totalLadoo", ladduCount);
				PlayerPrefs.SetInt("GheeUpgradeLevel", 1);
				ladduCountText.text = ladduCount.ToString();
				PlayerPrefs.SetInt("gheeCost", 3500);
				valueText.text = PlayerPrefs.GetInt("gheeCost").ToString();
				valueTex2.text = PlayerPrefs.GetInt("gheeCost").ToString();
				checkUpgradeLevels();
			}
			else {
				print ("Not Enough Laddus");
				// Every shortfall opens the same popup object and leaves all saved values
				// unchanged.
				internetPopUp.SetActive(true);
			}
		} else if (gheeLevel == 1) {
			if (ladduCount >= 3500) {
				ladduCount = ladduCount - 3500;
				PlayerPrefs.SetInt("totalLadoo", ladduCount);
				PlayerPrefs.SetInt("GheeUpgradeLevel", 2);
				ladduCountText.text = ladduCount.ToString();
				PlayerPrefs.SetInt("gheeCost", 5500);
				valueText.text = PlayerPrefs.GetInt("gheeCost").ToString();
				valueTex2.text = PlayerPrefs.GetInt("gheeCost").ToString();
				checkUpgradeLevels();
			}
			else {
				print ("Not Enough Laddus");
				internetPopUp.SetActive(true);
			}
			
		} else if (gheeLevel == 2) {
			if (ladduCount >= 5500) {
				ladduCount = ladduCount - 5500;
				PlayerPrefs.SetInt("totalLadoo", ladduCount);
				PlayerPrefs.SetInt("GheeUpgradeLevel", 3);
				ladduCountText.text = ladduCount.ToString();
				PlayerPrefs.SetInt("gheeCost", 9500);
				valueText.text = PlayerPrefs.GetInt("gheeCost").ToString();
				valueTex2.text = PlayerPrefs.GetInt("gheeCost").ToString();
				checkUpgradeLevels();
				
			}
			else {
				print ("Not Enough Laddus");
				internetPopUp.SetActive(true);
			}

		} else if (gheeLevel == 3) {
			if (ladduCount >= 9500) {
				ladduCount = ladduCount - 9500;
				PlayerPrefs.SetInt("totalLadoo", ladduCount);
				PlayerPrefs.SetInt("GheeUpgradeLevel", 4);
				ladduCountText.text = ladduCount.ToString();
				PlayerPrefs.SetInt("gheeCost", 14500);
				valueText.text = PlayerPrefs.GetInt("gheeCost").ToString();
				valueTex2.text = PlayerPrefs.GetInt("gheeCost").ToString();
				checkUpgradeLevels();
				
			}
			else {
				print ("Not Enough Laddus");
				internetPopUp.SetActive(true);
			}

		} else if (gheeLevel == 4) {
			if (ladduCount >= 14500) {
				ladduCount = ladduCount - 14500;
				PlayerPrefs.SetInt("totalLadoo", ladduCount);
				PlayerPrefs.SetInt("GheeUpgradeLevel", 5);
				ladduCountText.text = ladduCount.ToString();
				PlayerPrefs.SetInt("gheeCost", 19500);
				valueText.text = PlayerPrefs.GetInt("gheeCost").ToString();
				valueTex2.text = PlayerPrefs.GetInt("gheeCost").ToString();
				checkUpgradeLevels();
			}
			else {
				print ("Not Enough Laddus");
				internetPopUp.SetActive(true);
			}

		}else if (gheeLevel == 5) {
			// Last paid step: it sets level 6 and shows Upgraded instead of saving another price.
			if (ladduCount >= 19500) {
				ladduCount = ladduCount - 19500;
				PlayerPrefs.SetInt("totalLadoo", ladduCount);
				PlayerPrefs.SetInt("GheeUpgradeLevel", 6);
				ladduCountText.text = ladduCount.ToString();
				valueText.text = "Upgraded   ";
				valueTex2.text = "Upgraded   ";
				checkUpgradeLevels();
			}
			else {
				print ("Not Enough Laddus");
				internetPopUp.SetActive(true);
			}
			
		}else if (gheeLevel == 6) {
			// At level 6 a click only logs; a level above 6 or below 0 matches no branch, so the
			// click does nothing.
			print ("LASSI FULLY UPGRADED");
		}
	}
	
	/// <summary>
	/// Turns on bars 1 to level and turns off the rest. It also saves gheeSpan for that level: 5 at
	/// level 0, then 13, 18, 23, 28, 33 and 38 at level 6, so each step after the first adds 5. A
	/// level outside 0 to 6 changes nothing.
	/// </summary>
	public void checkUpgradeLevels() {
		int gheeLevel = PlayerPrefs.GetInt("GheeUpgradeLevel");
		if (gheeLevel == 0) {
			bar1.SetActive(false);
			bar2.SetActive(false);
			bar3.SetActive(false);
			bar4.SetActive(false);
			bar5.SetActive(false);
			bar6.SetActive(false);
			PlayerPrefs.SetInt("gheeSpan", 5);
			
		} else if (gheeLevel == 1) {
			bar1.SetActive(true);
			bar2.SetActive(false);
			bar3.SetActive(false);
			bar4.SetActive(false);
			bar5.SetActive(false);
			bar6.SetActive(false);
			PlayerPrefs.SetInt("gheeSpan", 13);
			
		} else if (gheeLevel == 2) {
			bar1.SetActive(true);
			bar2.SetActive(true);
			bar3.SetActive(false);
			bar4.SetActive(false);
			bar5.SetActive(false);
			bar6.SetActive(false);
			PlayerPrefs.SetInt("gheeSpan", 18);
			
		} else if (gheeLevel == 3) {
			bar1.SetActive(true);
			bar2.SetActive(true);
			bar3.SetActive(true);
			bar4.SetActive(false);
			bar5.SetActive(false);
			bar6.SetActive(false);
			PlayerPrefs.SetInt("gheeSpan", 23);
			
		} else if (gheeLevel == 4) {
			bar1.SetActive(true);
			bar2.SetActive(true);
			bar3.SetActive(true);
			bar4.SetActive(true);
			bar5.SetActive(false);
			bar6.SetActive(false);
			PlayerPrefs.SetInt("gheeSpan", 28);
			
		} else if (gheeLevel == 5) {
			bar1.SetActive(true);
			bar2.SetActive(true);
			bar3.SetActive(true);
			bar4.SetActive(true);
			bar5.SetActive(true);
			bar6.SetActive(false);
			PlayerPrefs.SetInt("gheeSpan", 33);
			
		} else if (gheeLevel == 6) {
			bar1.SetActive(true);
			bar2.SetActive(true);
			bar3.SetActive(true);
			bar4.SetActive(true);
			bar5.SetActive(true);
			bar6.SetActive(true);
			PlayerPrefs.SetInt("gheeSpan", 38);
		}
	}

	/// <summary>
	/// Activates the first object and deactivates the other five.
	/// </summary>
	private void hideBars(GameObject show, GameObject hide1, GameObject hide2, GameObject hide3, GameObject hide4, GameObject hide5) {
		show.SetActive (true);
		hide1.SetActive (false);
		hide2.SetActive (false);
		hide3.SetActive (false);
		hide4.SetActive (false);
		hide5.SetActive (false);
	}
}
