/*
 * The shop buttons start in-app purchases by product id. Update polls the iapDone PlayerPrefs flag
 * every frame: yes refreshes the sweet and prantha counts, failed opens the popup, and either
 * value is reset to no so each result is handled once.
 */
using UnityEngine;
using UnityEngine.UI;

public class buyLadoo : MonoBehaviour {


	public Text laddooCountText;
	public Text pranthaCountText;

	public GameObject popup;
	public Text popupText;
	
	// Use this for initialization
	void Start () {
		popup.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.GetString ("iapDone") == "yes") {
			laddooCountText.text = PlayerPrefs.GetInt("totalLadoo").ToString();
			pranthaCountText.text = PlayerPrefs.GetInt("pranthaCount").ToString();
			PlayerPrefs.SetString("iapDone", "no");
		}
		if (PlayerPrefs.GetString ("iapDone") == "failed") {
			PlayerPrefs.SetString("iapDone", "no");
			popup.SetActive(true);
		}
	}

	public void buyStick() {
		print ("stick");
		SmartIAP.Instance().Purchase("dorlarel.ladoo.stick");
	}
	
	public void buyPlate() {
		print ("plate");
		SmartIAP.Instance().Purchase("dorlarel.ladoo.plate");
	}
	
	public void buyBox() {
		print ("box");
		SmartIAP.Instance().Purchase("dorlarel.ladoo.box");
	}

	/// <summary>
	/// Closes the failure popup, which Start also hides on load.
	/// </summary>
	public void okPopUp() {
		popup.SetActive (false);
	}

	public void buyTokri() {
		print ("tokri");
		SmartIAP.Instance().Purchase("dorlarel.ladoo.tokri");
	}

	public void buyPrantha() {
		print ("prantha");
		SmartIAP.Instance().Purchase("com.prantha");
	}
}
