/*
 * Runs a six-tier upgrade shop for one item whose state lives only in PlayerPrefs: the tier in
 * GurrUpgradeLevel, the next price in gurrCost, the shared balance in totalLadoo and a derived
 * guddSpan. Awake syncs the six bars and guddSpan to the saved tier before Start fills the two
 * price labels. guddBuyClicked, public for a UI button, checks the balance against the current
 * tier's price, saves the new balance and tier, refreshes the labels, then calls
 * checkUpgradeLevels again.
 */
using UnityEngine;
using UnityEngine.UI;

public class upgradeGurr : MonoBehaviour {

    public GameObject bar1;
    public GameObject bar2;
    public GameObject bar3;
    public GameObject bar4;
    public GameObject bar5;
    public GameObject bar6;
    /// <summary>
    /// Working copy of the totalLadoo balance; guddBuyClicked reloads it from PlayerPrefs on every
    /// click, so changes made to that key between clicks are picked up.
    /// </summary>
    int ladduCount;
	public Text ladduCountText;
	public Text valueText;
	public Text valueTex2;
    public GameObject internetPopUp;

    // Use this for initialization
    void Awake()
	{

				// If GurrUpgradeLevel was never written, PlayerPrefs.GetInt returns 0, so this
				// call hides all six bars and sets guddSpan to 8.
				checkUpgradeLevels ();
	}

	void Start() {
					ladduCount = PlayerPrefs.GetInt ("totalLadoo");
					// If gurrCost has never been saved, GetInt returns 0 and both labels show 0
					// until a purchase writes a price.
					valueText.text = PlayerPrefs.GetInt ("gurrCost").ToString ();
					valueTex2.text = PlayerPrefs.GetInt ("gurrCost").ToString ();
					// Tier 6 has no purchase branch, so the price labels are replaced with
					// Upgraded.
					if (PlayerPrefs.GetInt ("GurrUpgradeLevel") == 6) {
						valueText.text = "Upgraded";
						valueTex2.text = "Upgraded";
					}
	}
	// Update is called once per frame
	void Update() {
	}

    /// <summary>
    /// Tier prices are 1500, 3500, 5500, 9500, 14500 and 19500 for tiers 0 to 5. For example, at
    /// tier 2 with 6000 saved, 5500 is taken, leaving 500; the tier becomes 3 and the labels show
    /// 9500. A tier of 6, or any value outside 0 to 5, matches no branch, so the click only prints.
    /// </summary>
    public void guddBuyClicked()
    {
        ladduCount = PlayerPrefs.GetInt("totalLadoo");
        int value = PlayerPrefs.GetInt("GurrUpgradeLevel");
        print("===== " + value);

        if (value == 0)
        {
            if (ladduCount >= 1500)
            {
                ladduCount = ladduCount - 1500;
                PlayerPrefs.SetInt("totalLadoo", ladduCount);
                // Balance and tier are saved before checkUpgradeLevels runs, because that method
                // reads the tier back from PlayerPrefs rather than taking it as an argument.
                PlayerPrefs.SetInt("GurrUpgradeLevel", 1);

								ladduCountText.text = ladduCount.ToString ();
				// gurrCost holds the price of the next tier, not the one just bought; the labels
				// are then filled by reading it back.
				PlayerPrefs.SetInt("gurrCost",3500);
				valueText.text = PlayerPrefs.GetInt("gurrCost").ToString ();
				valueTex2.text = PlayerPrefs.GetInt("gurrCost").ToString ();

                checkUpgradeLevels();
            }
            else
            {
				print ("Not Enough Laddus");
                // When the balance is below the price, the balance, tier and labels are left
                // unchanged.
                internetPopUp.SetActive(true);
            }
        }
        else if (value == 1)
        {
            if (ladduCount >= 3500)
            {
                ladduCount = ladduCount - 3500;
                PlayerPrefs.SetInt("totalLadoo", ladduCount);
                PlayerPrefs.SetInt("GurrUpgradeLevel", 2);

								ladduCountText.text = ladduCount.ToString ();
				PlayerPrefs.SetInt("gurrCost",5500);
				valueText.text = PlayerPrefs.GetInt("gurrCost").ToString ();
				valueTex2.text = PlayerPrefs.GetInt("gurrCost").ToString ();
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
                PlayerPrefs.SetInt("GurrUpgradeLevel", 3);

								ladduCountText.text = ladduCount.ToString ();
				PlayerPrefs.SetInt("gurrCost",9500);
				valueText.text = PlayerPrefs.GetInt("gurrCost").ToString ();
				valueTex2.text = PlayerPrefs.GetInt("gurrCost").ToString ();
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
                PlayerPrefs.SetInt("GurrUpgradeLevel", 4);

								ladduCountText.text = ladduCount.ToString ();
				PlayerPrefs.SetInt("gurrCost",14500);
				valueText.text = PlayerPrefs.GetInt("gurrCost").ToString ();
				valueTex2.text = PlayerPrefs.GetInt("gurrCost").ToString ();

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
                PlayerPrefs.SetInt("GurrUpgradeLevel", 5);

								ladduCountText.text = ladduCount.ToString ();
				PlayerPrefs.SetInt("gurrCost",19500);
				valueText.text = PlayerPrefs.GetInt("gurrCost").ToString ();
				valueTex2.text = PlayerPrefs.GetInt("gurrCost").ToString ();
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
            // Last purchasable tier; buying it moves to tier 6, and the labels show Upgraded
            // instead of the stored price.
            if (ladduCount >= 19500)
            {
                ladduCount = ladduCount - 19500;
                PlayerPrefs.SetInt("totalLadoo", ladduCount);
                PlayerPrefs.SetInt("GurrUpgradeLevel", 6);

				ladduCountText.text = ladduCount.ToString ();
				PlayerPrefs.SetInt("gurrCost",19500);
				valueText.text = "Upgraded";
				valueTex2.text = "Upgraded";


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
    /// Tier n shows bar1 through barn and hides the rest, and guddSpan becomes 8 + 5 × n, so tier 0
    /// gives 8 and tier 6 gives 38. A tier outside 0 to 6 matches no branch, leaving the bars and
    /// guddSpan as they were.
    /// </summary>
    public void checkUpgradeLevels(){

		int value = PlayerPrefs.GetInt ("GurrUpgradeLevel");

		if (value == 0) { // no upgrades
						
						bar1.SetActive (false);
						bar2.SetActive (false);
						bar3.SetActive (false);
						bar4.SetActive (false);
						bar5.SetActive (false);
						bar6.SetActive (false);

			PlayerPrefs.SetInt("guddSpan",8);
	
		}
		else if (value == 1) { // 1 - GURR UPGRADED //
			bar1.SetActive (true);
			bar2.SetActive (false);
			bar3.SetActive (false);
			bar4.SetActive (false);
			bar5.SetActive (false);
			bar6.SetActive (false);
			PlayerPrefs.SetInt("guddSpan",13);

		} else if (value == 2) { // 2 - uPGRADED

			bar1.SetActive (true);
			bar2.SetActive (true);
			bar3.SetActive (false);
			bar4.SetActive (false);
			bar5.SetActive (false);
			bar6.SetActive (false);

			PlayerPrefs.SetInt("guddSpan",18);

		} else if (value == 3) { // 3 - UPGRADED

			bar1.SetActive (true);
			bar2.SetActive (true);
			bar3.SetActive (true);
			bar4.SetActive (false);
			bar5.SetActive (false);
			bar6.SetActive (false);

			PlayerPrefs.SetInt("guddSpan",23);

		} else if (value == 4) { // 4 - UPGRADED

			bar1.SetActive (true);
			bar2.SetActive (true);
			bar3.SetActive (true);
			bar4.SetActive (true);
			bar5.SetActive (false);
			bar6.SetActive (false);

			PlayerPrefs.SetInt("guddSpan",28);

		} else if (value == 5) { // 5 - UPGRADED

			bar1.SetActive (true);
			bar2.SetActive (true);
			bar3.SetActive (true);
			bar4.SetActive (true);
			bar5.SetActive (true);
			bar6.SetActive (false);

			PlayerPrefs.SetInt("guddSpan",33);

		} else if (value == 6) { // 6 - FULLY UPGRADED

			bar1.SetActive (true);
			bar2.SetActive (true);
			bar3.SetActive (true);
			bar4.SetActive (true);
			bar5.SetActive (true);
			bar6.SetActive (true);

			PlayerPrefs.SetInt("guddSpan",38);
        }
    }

    /// <summary>
    /// Shows one bar and hides five others; because show is activated first, an object passed both
    /// as show and as a hide argument ends up hidden.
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
