/*
 * Trades 1000 laddus for one bullet, keeping both counts in PlayerPrefs and showing a pop-up when
 * the balance is too low.
 */
using UnityEngine;
using UnityEngine.UI;

public class purchaseScript : MonoBehaviour {
	int ladduCount;
	public Text ladduCountText, bulletCountText;
	public GameObject popup;

	// Use this for initialization
	void Start () {
		ladduCount = PlayerPrefs.GetInt("totalLadoo");
		bulletCountText.text = "You have: "+PlayerPrefs.GetInt("bulletsNumber").ToString();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void lassiBuyClicked()
	{
		print("LASSI CLCIKED");
		// The balance is reread on each click; example: 2500 becomes 1500 and the bullet count
		// rises by one.
		ladduCount = PlayerPrefs.GetInt("totalLadoo");
		int newBulletCount = PlayerPrefs.GetInt("bulletsNumber");
		if(ladduCount >=1000)
		{
			ladduCount = ladduCount-1000;
			PlayerPrefs.SetInt("totalLadoo",ladduCount);
			PlayerPrefs.SetInt("bulletsNumber",newBulletCount+1);
			bulletCountText.text = "You have: "+PlayerPrefs.GetInt("bulletsNumber").ToString();
			ladduCountText.text = ladduCount.ToString();
		}else
		{
			popup.SetActive(true);
			print("Not Enough Laddus");
		}

	}

	public void okPopUpClicked()
	{
		popup.SetActive(false);
	}
}
