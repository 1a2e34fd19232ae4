/*
 * Runs a six-tier upgrade shop for one item, keeping its tier in MilkUpgradeLevel, its next price
 * in milkCost and a derived milkSpan in PlayerPrefs, and spending from the totalLadoo balance.
 * Awake calls checkUpgradeLevels so the six bars and milkSpan match the saved tier. Start then
 * shows the saved price in two labels. milkBuyClicked, public for a UI button, charges the current
 * tier's price, advances the tier, updates the labels and reapplies checkUpgradeLevels; if the
 * balance is too low it shows internetPopUp instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class upgradeMilk : MonoBehaviour {

    public GameObject bar1;
    public GameObject bar2;
    public GameObject bar3;
    public GameObject bar4;
    public GameObject bar5;
    public GameObject bar6;
    /// <summary>
    /// Cached balance; milkBuyClicked reloads it from totalLadoo at the start of each click, so it
    /// never spends from a stale value.
    /// </summary>
    int ladduCount;
	public Text ladduCountText;
	public Text valueText;
	public Text valueTex2;
    public GameObject internetPopUp;

    // Use this for initialization
    void Awake()
	{

				// With no saved MilkUpgradeLevel, GetInt returns 0, which hides every bar and sets
				// milkSpan to 8.
				checkUpgradeLevels ();
	}

	void Start() {
					ladduCount = PlayerPrefs.GetInt ("totalLadoo");
					// An unsaved milkCost reads as 0, so both labels show 0 until a purchase
					// stores a price.
					valueText.text = PlayerPrefs.GetInt ("milkCost").ToString ();
					valueTex2.text = PlayerPrefs.GetInt ("milkCost").ToString ();
					// At tier 6 no further purchase exists, so the labels read Upgraded.
					if (PlayerPrefs.GetInt ("MilkUpgradeLevel") == 6) {
						valueText.text = "Upgraded";
						valueTex2.text = "Upgraded";
					}
	}
	// Update is called once per frame
	void Update() {
	}

    /// <summary>
    /// Prices for tiers 0 to 5 are 1500, 3500, 5500, 9500, 14500 and 19500. For example, at tier 4
    /// with 20000 saved, 14500 is taken, leaving 5500; the tier becomes 5, milkCost becomes 19500
    /// and milkSpan becomes 33. Tier 6 or any other value matches no branch, and nothing is saved.
    /// </summary>
    public void milkBuyClicked()
    {
        print("Milk CLCIKED");
        ladduCount = PlayerPrefs.GetInt("totalLadoo");
        int value = PlayerPrefs.GetInt("MilkUpgradeLevel");
        print("===== " + value);

        if (value == 0)
        {
            if (ladduCount >= 1500)
            {
                ladduCount = ladduCount - 1500;
                PlayerPrefs.SetInt("totalLadoo", ladduCount);
                // The tier must be saved before checkUpgradeLevels, which reads MilkUpgradeLevel
                // from PlayerPrefs itself.
                PlayerPrefs.SetInt("MilkUpgradeLevel", 1);

								ladduCountText.text = ladduCount.ToString ();
			
				// The price saved here is the cost of the following tier, and the labels read it
				// back from PlayerPrefs.
				PlayerPrefs.SetInt("milkCost",3500);
				valueText.text = PlayerPrefs.GetInt("milkCost").ToString ();
				valueTex2.text = PlayerPrefs.GetInt("milkCost").ToString ();

                checkUpgradeLevels();
            }
            else
            {
				print ("Not Enough Laddus");
                // When the balance falls short, internetPopUp is activated and no PlayerPrefs key
                // is written.
                internetPopUp.SetActive(true);
            }
        }
        else if (value == 1)
        {
            if (ladduCount >= 3500)
            {
                ladduCount = ladduCount - 3500;
                PlayerPrefs.SetInt("totalLadoo", ladduCount);
                PlayerPrefs.SetInt("MilkUpgradeLevel", 2);

								ladduCountText.text = ladduCount.ToString ();
					PlayerPrefs.SetInt("milkCost",5500);
				valueText.text = PlayerPrefs.GetInt("milkCost").ToString ();
				valueTex2.text = PlayerPrefs.GetInt("milkCost").ToString ();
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
                PlayerPrefs.SetInt("MilkUpgradeLevel", 3);

								ladduCountText.text = ladduCount.ToString ();
					PlayerPrefs.SetInt("milkCost",9500);
				valueText.text = PlayerPrefs.GetInt("milkCost").ToString ();
				valueTex2.text = PlayerPrefs.GetInt("milkCost").ToString ();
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
                PlayerPrefs.SetInt("MilkUpgradeLevel", 4);

								ladduCountText.text = ladduCount.ToString ();
					PlayerPrefs.SetInt("milkCost",14500);
				valueText.text = PlayerPrefs.GetInt("milkCost").ToString ();
				valueTex2.text = PlayerPrefs.GetInt("milkCost").ToString ();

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
                PlayerPrefs.SetInt("MilkUpgradeLevel", 5);

								ladduCountText.text = ladduCount.ToString ();
					PlayerPrefs.SetInt("milkCost",19500);
				valueText.text = PlayerPrefs.GetInt("milkCost").ToString ();
				valueTex2.text = PlayerPrefs.GetInt("milkCost").ToString ();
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
            // Final purchase: the tier becomes 6, milkCost stays 19500, and the labels show
            // Upgraded instead of a number.
            if (ladduCount >= 19500)
            {
                ladduCount = ladduCount - 19500;
                PlayerPrefs.SetInt("totalLadoo", ladduCount);
                PlayerPrefs.SetInt("MilkUpgradeLevel", 6);

				ladduCountText.text = ladduCount.ToString ();
					PlayerPrefs.SetInt("milkCost",19500);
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
    /// Tier n activates bar1 through barn and deactivates the rest, and milkSpan is set to 8 + 5 ×
    /// n, ranging from 8 at tier 0 to 38 at tier 6. Any other tier value leaves the bars and
    /// milkSpan unchanged.
    /// </summary>
    public void checkUpgradeLevels(){

		int value = PlayerPrefs.GetInt ("MilkUpgradeLevel");

		

		if (value == 0) { // no upgrades
						
						bar1.SetActive (false);
						bar2.SetActive (false);
						bar3.SetActive (false);
						bar4.SetActive (false);
						bar5.SetActive (false);
						bar6.SetActive (false);

			PlayerPrefs.SetInt("milkSpan",8);
	
		}
		else if (value == 1) { // 1 - UPGRADED
			bar1.SetActive (true);
			bar2.SetActive (false);
			bar3.SetActive (false);
			bar4.SetActive (false);
			bar5.SetActive (false);
			bar6.SetActive (false);
			PlayerPrefs.SetInt("milkSpan",13);

		} else if (value == 2) { // 2 - uPGRADED

			bar1.SetActive (true);
			bar2.SetActive (true);
			bar3.SetActive (false);
			bar4.SetActive (false);
			bar5.SetActive (false);
			bar6.SetActive (false);

				PlayerPrefs.SetInt("milkSpan",18);

		} else if (value == 3) { // 3 - UPGRADED

			bar1.SetActive (true);
			bar2.SetActive (true);
			bar3.SetActive (true);
			bar4.SetActive (false);
			bar5.SetActive (false);
			bar6.SetActive (false);

			PlayerPrefs.SetInt("milkSpan",23);

		} else if (value == 4) { // 4 - UPGRADED

			bar1.SetActive (true);
			bar2.SetActive (true);
			bar3.SetActive (true);
			bar4.SetActive (true);
			bar5.SetActive (false);
			bar6.SetActive (false);

			PlayerPrefs.SetInt("milkSpan",28);

		} else if (value == 5) { // 5 - UPGRADED

			bar1.SetActive (true);
			bar2.SetActive (true);
			bar3.SetActive (true);
			bar4.SetActive (true);
			bar5.SetActive (true);
			bar6.SetActive (false);

			PlayerPrefs.SetInt("milkSpan",33);

		} else if (value == 6) { // 6 - FULLY UPGRADED

			bar1.SetActive (true);
			bar2.SetActive (true);
			bar3.SetActive (true);
			bar4.SetActive (true);
			bar5.SetActive (true);
			bar6.SetActive (true);

			PlayerPrefs.SetInt("milkSpan",38);
        }
    }

    /// <summary>
    /// Activates show, then deactivates the five others; if the same object appears as show and as
    /// a hide argument, it ends up inactive.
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
