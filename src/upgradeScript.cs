/*
 * Runs a six-tier upgrade shop for one item, with its tier in LassiUpgradeLevel, its next price in
 * lassiCost and a derived lassiSpan, all kept in PlayerPrefs alongside the shared totalLadoo
 * balance. Awake applies checkUpgradeLevels to the bars and lassiSpan. Start fills the price
 * labels. lassiBuyClicked, public for a UI button, deducts the current tier's price, saves the
 * next tier and price, and reapplies checkUpgradeLevels, or shows internetPopUp when the balance
 * is short.
 */
using UnityEngine;
using UnityEngine.UI;

public class upgradeScript : MonoBehaviour {

	public GameObject bar1;
	public GameObject bar2;
	public GameObject bar3;
	public GameObject bar4;
	public GameObject bar5;
	public GameObject bar6;
	/// <summary>
	/// Reloaded from totalLadoo at the start of every lassiBuyClicked call before any comparison.
	/// </summary>
	int ladduCount;
		public GameObject internetPopUp;


	public Text ladduCountText;
	public Text valueText;
	public Text valueTex2;

	// Use this for initialization
	void Awake()
	{
		
		// An unsaved LassiUpgradeLevel reads as 0, hiding all bars and setting lassiSpan to 8.
		checkUpgradeLevels ();
	}

	void Start() {
		ladduCount = PlayerPrefs.GetInt ("totalLadoo");
		// If lassiCost was never saved, GetInt returns 0 and both labels show 0.
		valueText.text = PlayerPrefs.GetInt ("lassiCost").ToString ();
		valueTex2.text = PlayerPrefs.GetInt ("lassiCost").ToString ();
		if (PlayerPrefs.GetInt ("LassiUpgradeLevel") == 6) {
			// This text, including its three trailing spaces, matches what the final purchase
			// branch writes.
			valueText.text = "Upgraded   ";
			valueTex2.text = "Upgraded   ";
		}
	}
	// Update is called once per frame
	void Update() {
	}

	/// <summary>
	/// Tier prices are 1500, 3500, 5500, 9500, 14500 and 19500 for tiers 0 to 5. For example, at
	/// tier 0 with 2000 saved, 1500 is deducted, leaving 500; the tier becomes 1, the labels show
	/// 3500 and lassiSpan becomes 13. A tier of 6 or any unlisted value matches no branch.
	/// </summary>
	public void lassiBuyClicked()
	{
		ladduCount = PlayerPrefs.GetInt("totalLadoo");
		print("LASSI CLCIKED");
		int value = PlayerPrefs.GetInt("LassiUpgradeLevel");
		print("===== " + value);

		if (value == 0)
		{
			if (ladduCount >= 1500)
			{
				ladduCount = ladduCount - 1500;
				PlayerPrefs.SetInt("totalLadoo", ladduCount);
				// Saved before checkUpgradeLevels because that method reads the tier from
				// PlayerPrefs, not from a parameter.
				PlayerPrefs.SetInt("LassiUpgradeLevel", 1);

								ladduCountText.text = ladduCount.ToString ();
				PlayerPrefs.SetInt("lassiCost",3500);
				valueText.text = PlayerPrefs.GetInt("lassiCost").ToString ();
				valueTex2.text = PlayerPrefs.GetInt("lassiCost").ToString ();
				checkUpgradeLevels();


			}
			else
			{
				print ("Not Enough Laddus");
				// Shown when the balance is under the price; no saved value changes.
				internetPopUp.SetActive(true);
			}
		}
		else if (value == 1)
		{
			if (ladduCount >= 3500)
			{
				ladduCount = ladduCount - 3500;
				PlayerPrefs.SetInt("totalLadoo", ladduCount);
				PlayerPrefs.SetInt("LassiUpgradeLevel", 2);

								ladduCountText.text = ladduCount.ToString ();
				PlayerPrefs.SetInt("lassiCost",5500);
				valueText.text = PlayerPrefs.GetInt("lassiCost").ToString ();
				valueTex2.text = PlayerPrefs.GetInt("lassiCost").ToString ();
				checkUpgradeLevels();
			}
			else
			{
				print ("Not Enough Laddus");
				internetPopUp.SetActive(true);
			}
		}
		else if (value == 2)
		{
			if (ladduCount >= 5500)
			{
				ladduCount = ladduCount - 5500;
				PlayerPrefs.SetInt("totalLadoo", ladduCount);
				PlayerPrefs.SetInt("LassiUpgradeLevel", 3);

								ladduCountText.text = ladduCount.ToString ();
				PlayerPrefs.SetInt("lassiCost",9500);
				valueText.text = PlayerPrefs.GetInt("lassiCost").ToString ();
				valueTex2.text = PlayerPrefs.GetInt("lassiCost").ToString ();
				checkUpgradeLevels();
			}
			else
			{
				print ("Not Enough Laddus");
				internetPopUp.SetActive(true);
			}
		}
		else if (value == 3)
		{
			if (ladduCount >= 9500)
			{
				ladduCount = ladduCount - 9500;
				PlayerPrefs.SetInt("totalLadoo", ladduCount);
				PlayerPrefs.SetInt("LassiUpgradeLevel", 4);

								ladduCountText.text = ladduCount.ToString ();
				PlayerPrefs.SetInt("lassiCost",14500);
				valueText.text = PlayerPrefs.GetInt("lassiCost").ToString ();
				valueTex2.text = PlayerPrefs.GetInt("lassiCost").ToString ();

				checkUpgradeLevels();
			}
			else
			{
				print ("Not Enough Laddus");
				internetPopUp.SetActive(true);
			}
		}
		else if (value == 4)
		{
			if (ladduCount >= 14500)
			{
				ladduCount = ladduCount - 14500;
				PlayerPrefs.SetInt("totalLadoo", ladduCount);
				PlayerPrefs.SetInt("LassiUpgradeLevel", 5);

								ladduCountText.text = ladduCount.ToString ();
				PlayerPrefs.SetInt("lassiCost",19500);
				valueText.text = PlayerPrefs.GetInt("lassiCost").ToString ();
				valueTex2.text = PlayerPrefs.GetInt("lassiCost").ToString ();
				checkUpgradeLevels();
			}
			else
			{
				print ("Not Enough Laddus");
				internetPopUp.SetActive(true);
			}
		}
		else if (value == 5)
		{
			if (ladduCount >= 19500)
			{
				ladduCount = ladduCount - 19500;
				PlayerPrefs.SetInt("totalLadoo", ladduCount);
				PlayerPrefs.SetInt("LassiUpgradeLevel", 6);

				ladduCountText.text = ladduCount.ToString ();
				// lassiCost is left at 19500 while the labels switch to Upgraded.
				PlayerPrefs.SetInt("lassiCost",19500);
				valueText.text = "Upgraded   ";
				valueTex2.text = "Upgraded   ";


				checkUpgradeLevels();
			}
			else
			{
				print ("Not Enough Laddus");
				internetPopUp.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Tier n shows bar1 through barn, and lassiSpan is 8 + 5 × n, from 8 at tier 0 to 38 at tier
	/// 6. Values outside 0 to 6 change nothing.
	/// </summary>
	public void checkUpgradeLevels(){

		int value = PlayerPrefs.GetInt ("LassiUpgradeLevel");

		if (value == 0) { // no upgrades
			
			bar1.SetActive (false);
			bar2.SetActive (false);
			bar3.SetActive (false);
			bar4.SetActive (false);
			bar5.SetActive (false);
			bar6.SetActive (false);

			PlayerPrefs.SetInt("lassiSpan",8);

		}
		else if (value == 1) { // 1 - UPGRADED
			bar1.SetActive (true);
			bar2.SetActive (false);
			bar3.SetActive (false);
			bar4.SetActive (false);
			bar5.SetActive (false);
			bar6.SetActive (false);

			PlayerPrefs.SetInt("lassiSpan",13);
		
		} else if (value == 2) { // 2 - uPGRADED

			bar1.SetActive (true);
			bar2.SetActive (true);
			bar3.SetActive (false);
			bar4.SetActive (false);
			bar5.SetActive (false);
			bar6.SetActive (false);

				PlayerPrefs.SetInt("lassiSpan",18);


		} else if (value == 3) { // 3 - UPGRADED

			bar1.SetActive (true);
			bar2.SetActive (true);
			bar3.SetActive (true);
			bar4.SetActive (false);
			bar5.SetActive (false);
			bar6.SetActive (false);

			PlayerPrefs.SetInt("lassiSpan",23);
		
		} else if (value == 4) { // 4 - UPGRADED

			bar1.SetActive (true);
			bar2.SetActive (true);
			bar3.SetActive (true);
			bar4.SetActive (true);
			bar5.SetActive (false);
			bar6.SetActive (false);

			PlayerPrefs.SetInt("lassiSpan",28);

		} else if (value == 5) { // 5 - UPGRADED

			bar1.SetActive (true);
			bar2.SetActive (true);
			bar3.SetActive (true);
			bar4.SetActive (true);
			bar5.SetActive (true);
			bar6.SetActive (false);
		
				PlayerPrefs.SetInt("lassiSpan",33);

		} else if (value == 6) { // 6 - FULLY UPGRADED

			bar1.SetActive (true);
			bar2.SetActive (true);
			bar3.SetActive (true);
			bar4.SetActive (true);
			bar5.SetActive (true);
			bar6.SetActive (true);

				PlayerPrefs.SetInt("lassiSpan",38);


		}
	}

	/// <summary>
	/// Show is enabled first, so an object also passed as a hide argument ends up disabled.
	/// </summary>
	void hideBars(GameObject show, GameObject hide1, GameObject hide2, GameObject hide3, GameObject hide4, GameObject hide5) {
		show.SetActive(true);
		hide1.SetActive(false);
		hide2.SetActive(false);
		hide3.SetActive(false);
		hide4.SetActive(false);
		hide5.SetActive(false);
	}
}
