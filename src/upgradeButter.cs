/*
 * Sells six butter upgrade levels for laddus, keeping the level, the next price, the laddu balance
 * and the resulting butterSpan in PlayerPrefs. Awake runs checkUpgradeLevels before Start so the
 * level bars and butterSpan match the stored level before anything is drawn; Start then shows the
 * next price, or "Upgraded" at level 6. Each successful buy deducts that level's price, stores the
 * next level and price, refreshes the texts and calls checkUpgradeLevels again.
 */
using UnityEngine;
using UnityEngine.UI;

public class upgradeButter : MonoBehaviour {

	/// <summary>
	/// Level markers: at level n the first n bars are active.
	/// </summary>
	public GameObject bar1, bar2, bar3, bar4, bar5, bar6;

	/// <summary>
	/// Local copy of the totalLadoo balance, reread from PlayerPrefs on each click.
	/// </summary>
	int ladduCount;
	public Text ladduCountText, valueText, valueTex2;

	public GameObject internetPopUp;
	// Use this for initialization
	void Awake () {
		checkUpgradeLevels();
	}
	void Start () {
		ladduCount = PlayerPrefs.GetInt("totalLadoo");
		valueText.text = PlayerPrefs.GetInt("butterCost").ToString();
		valueTex2.text = PlayerPrefs.GetInt("butterCost").ToString();
		// GetInt gives 0 for a missing key, so a fresh install starts at level 0; a stored level
		// of 6 replaces the price with "Upgraded".
		if(PlayerPrefs.GetInt("ButterUpgradeLevel") == 6) {
			valueText.text = "Upgraded";
			valueTex2.text = "Upgraded";
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Prices climb 1500, 3500, 5500, 9500, 14500 and 19500 for levels one to six. Example: at
	/// level 2 with 6000 laddus the balance drops to 500, the level becomes 3, the shown price
	/// becomes 9500 and three bars light up. Too few laddus leaves everything unchanged and shows
	/// the pop-up; at level 6 the click only logs.
	/// </summary>
	public void butterBuyClicked()
	{
		print("butter CLCIKED");
		ladduCount = PlayerPrefs.GetInt("totalLadoo");
		int butterLevel = PlayerPrefs.GetInt("ButterUpgradeLevel");
		print("=====  "+butterLevel);
		if(butterLevel == 0)
		{
			if(ladduCount >=1500)
			{
				ladduCount = ladduCount-1500;
				PlayerPrefs.SetInt("totalLadoo",ladduCount);
				PlayerPrefs.SetInt("ButterUpgradeLevel",1);
				ladduCountText.text = ladduCount.ToString();
				PlayerPrefs.SetInt("butterCost",3500);
				valueText.text = PlayerPrefs.GetInt("butterCost").ToString();
				valueTex2.text = PlayerPrefs.GetInt("butterCost").ToString();
				checkUpgradeLevels();
			}else
			{
				print("Not Enough Laddus");
				internetPopUp.SetActive(true);
			}
		}else if(butterLevel == 1)
		{
			if(ladduCount >=3500)
			{
				ladduCount = ladduCount-3500;
				PlayerPrefs.SetInt("totalLadoo",ladduCount);
				PlayerPrefs.SetInt("ButterUpgradeLevel",2);
				ladduCountText.text = ladduCount.ToString();
				PlayerPrefs.SetInt("butterCost",5500);
				valueText.text = PlayerPrefs.GetInt("butterCost").ToString();
				valueTex2.text = PlayerPrefs.GetInt("butterCost").ToString();
				checkUpgradeLevels();
			}else
			{
				print("Not Enough Laddus");
				internetPopUp.SetActive(true);
			}
		}else if(butterLevel == 2)
		{
			if(ladduCount >=5500)
			{
				ladduCount = ladduCount-5500;
				PlayerPrefs.SetInt("totalLadoo",ladduCount);
				PlayerPrefs.SetInt("ButterUpgradeLevel",3);
				ladduCountText.text = ladduCount.ToString();
				PlayerPrefs.SetInt("butterCost",9500);
				valueText.text = PlayerPrefs.GetInt("butterCost").ToString();
				valueTex2.text = PlayerPrefs.GetInt("butterCost").ToString();
				checkUpgradeLevels();
			}else
			{
				print("Not Enough Laddus");
				internetPopUp.SetActive(true);
			}
		}else if(butterLevel == 3)
		{
			if(ladduCount >=9500)
			{
				ladduCount = ladduCount-9500;
				PlayerPrefs.SetInt("totalLadoo",ladduCount);
				PlayerPrefs.SetInt("ButterUpgradeLevel",4);
				ladduCountText.text = ladduCount.ToString();
				PlayerPrefs.SetInt("butterCost",14500);
				valueText.text = PlayerPrefs.GetInt("butterCost").ToString();
				valueTex2.text = PlayerPrefs.GetInt("butterCost").ToString();
				checkUpgradeLevels();
			}else
			{
				print("Not Enough Laddus");
				internetPopUp.SetActive(true);
			}
		}else if(butterLevel == 4)
		{
			if(ladduCount >=14500)
			{
				ladduCount = ladduCount-14500;
				PlayerPrefs.SetInt("totalLadoo",ladduCount);
				PlayerPrefs.SetInt("ButterUpgradeLevel",5);
				ladduCountText.text = ladduCount.ToString();
				PlayerPrefs.SetInt("butterCost",19500);
				valueText.text = PlayerPrefs.GetInt("butterCost").ToString();
				valueTex2.text = PlayerPrefs.GetInt("butterCost").ToString();
				checkUpgradeLevels();
			}else
			{
				print("Not Enough Laddus");
				internetPopUp.SetActive(true);
			}
		}else if(butterLevel == 5)
		{
			if(ladduCount >=19500)
			{
				ladduCount = ladduCount-19500;
				PlayerPrefs.SetInt("totalLadoo",ladduCount);
				PlayerPrefs.SetInt("ButterUpgradeLevel",6);
				ladduCountText.text = ladduCount.ToString();
				// At the top level the stored price stays 19500, but both texts read "Upgraded"
				// instead.
				PlayerPrefs.SetInt("butterCost",19500);
				valueText.text = "Upgraded";
				valueTex2.text = "Upgraded";
				checkUpgradeLevels();
			}else
			{
				print("Not Enough Laddus");
				internetPopUp.SetActive(true);
			}
		}else if(butterLevel == 6)
		{
			print("Butter FULLY UPGRADED");
		}

	}

	/// <summary>
	/// Maps the stored level to bars and butterSpan: the span is 8 plus 5 per level, from 8 at
	/// level 0 to 38 at level 6. A level outside 0 to 6 changes nothing.
	/// </summary>
	public void checkUpgradeLevels()
	{
		int upLevel = PlayerPrefs.GetInt("ButterUpgradeLevel");
		if(upLevel == 0)
		{
			bar1.SetActive(false); bar2.SetActive(false); bar3.SetActive(false); bar4.SetActive(false); bar5.SetActive(false); bar6.SetActive(false);
			PlayerPrefs.SetInt("butterSpan",8);
		}else if(upLevel == 1)
		{
			bar1.SetActive(true); bar2.SetActive(false); bar3.SetActive(false); bar4.SetActive(false); bar5.SetActive(false); bar6.SetActive(false);
			PlayerPrefs.SetInt("butterSpan",13);
		}else if(upLevel == 2)
		{
			bar1.SetActive(true); bar2.SetActive(true); bar3.SetActive(false); bar4.SetActive(false); bar5.SetActive(false); bar6.SetActive(false);
			PlayerPrefs.SetInt("butterSpan",18);
		}else if(upLevel == 3)
		{
			bar1.SetActive(true); bar2.SetActive(true); bar3.SetActive(true); bar4.SetActive(false); bar5.SetActive(false); bar6.SetActive(false);
			PlayerPrefs.SetInt("butterSpan",23);
		}else if(upLevel == 4)
		{
			bar1.SetActive(true); bar2.SetActive(true); bar3.SetActive(true); bar4.SetActive(true); bar5.SetActive(false); bar6.SetActive(false);
			PlayerPrefs.SetInt("butterSpan",28);
		}else if(upLevel == 5)
		{
			bar1.SetActive(true); bar2.SetActive(true); bar3.SetActive(true); bar4.SetActive(true); bar5.SetActive(true); bar6.SetActive(false);
			PlayerPrefs.SetInt("butterSpan",33);
		}else if(upLevel == 6)
		{
			bar1.SetActive(true); bar2.SetActive(true); bar3.SetActive(true); bar4.SetActive(true); bar5.SetActive(true); bar6.SetActive(true);
			PlayerPrefs.SetInt("butterSpan",38);
		}
	}

	/// <summary>
	/// Activates one bar and deactivates the five others passed in.
	/// </summary>
	void hideBars(GameObject show, GameObject hide1, GameObject hide2,GameObject hide3,GameObject hide4,GameObject hide5)
	{
		show.SetActive(true);
		hide1.SetActive(false);hide2.SetActive(false);hide3.SetActive(false);hide4.SetActive(false);hide5.SetActive(false);
	}
}
