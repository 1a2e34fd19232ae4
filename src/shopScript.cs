/*
 * Switches a shop screen between three tabs, upgrade, purchase and buy, by activating one group of
 * objects, tinting its button and setting the other two buttons to white. Start opens the buy tab
 * when the PlayerPrefs string addClicked is "true" and the upgrade tab otherwise, then shows the
 * laddu and prantha totals from PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class shopScript : MonoBehaviour {

	public GameObject upgradeObjects, purchaseObjects,buyObjects;
	public Button upgradeButton,purchaseButton,buyButton;

	public Text ladduCountText, pranthaCountText;
	public GameObject popUp;

	// Use this for initialization
	void Start () {
		// On this path only the chosen tab's button is tinted; the other buttons keep the colours
		// set in the scene.
		if(PlayerPrefs.GetString("addClicked") == "true")
		{
			upgradeObjects.SetActive(false);
			purchaseObjects.SetActive(false);
			buyObjects.SetActive(true);
			buyButton.image.color = new Color(0.9843137f,0.47058824f,0.47058824f,1);
			
		}else
		{
			upgradeObjects.SetActive(true);
			purchaseObjects.SetActive(false);
			buyObjects.SetActive(false);
			upgradeButton.image.color = new Color(0.9843137f,0.47058824f,0.47058824f,1);
		}

		// The totals are read once here; this script does not refresh them later.
		ladduCountText.text = PlayerPrefs.GetInt("totalLadoo").ToString();
		pranthaCountText.text = PlayerPrefs.GetInt("pranthaCount").ToString();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void upgradeClicked()
	{
		upgradeObjects.SetActive(true);
		purchaseObjects.SetActive(false);
		buyObjects.SetActive(false);
		upgradeButton.image.color = new Color(0.9843137f,0.47058824f,0.47058824f,1);
		purchaseButton.image.color = new Color(1,1,1,1);
		buyButton.image.color = new Color(1,1,1,1);
	}


	public void purchaseClicked()
	{
		purchaseObjects.SetActive(true);
		buyObjects.SetActive(false);
		upgradeObjects.SetActive(false);
		purchaseButton.image.color = new Color(0.9843137f,0.47058824f,0.47058824f,1);
		upgradeButton.image.color = new Color(1,1,1,1);
		buyButton.image.color = new Color(1,1,1,1);
	}

	public void buyClicked()
	{
		buyObjects.SetActive(true);
		purchaseObjects.SetActive(false);
		upgradeObjects.SetActive(false);
		buyButton.image.color = new Color(0.9843137f,0.47058824f,0.47058824f,1);
		upgradeButton.image.color = new Color(1,1,1,1);
		purchaseButton.image.color = new Color(1,1,1,1);
	}

	public void buyMenu()
	{
		Application.LoadLevel("GameScene");
	}

	public void okPopUpClicked()
	{
		popUp.SetActive(false);
	}



}
