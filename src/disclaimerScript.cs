/*
 * Gates the move from a disclaimer screen to the login scene on an accept toggle. Start resets
 * "iAccept" to "false", the accept button flips it, and nextClicked proceeds only when it is
 * "true", otherwise showing a popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class disclaimerScript : MonoBehaviour {

	public GameObject popUp;
	public GameObject tickObject;
	int i = 0;
	public GameObject [] enviormentSlabs = new GameObject[20];

	// Use this for initialization
	void Start () {
		PlayerPrefs.SetString("iAccept" , "false");
		tickObject.SetActive(false);
		popUp.SetActive(false);
	}

	// Update is called once per frame
	void Update () {
	}


	public void backClicked() {
		Application.LoadLevel("GameScene");
	}
	public void nextClicked() {
		if(PlayerPrefs.GetString("iAccept") == "true") {
			Application.LoadLevel("loginScene");
		} else {
			popUp.SetActive(true);
		}
	}
	public void iAccpetClicked() {
		// i counts taps, so even counts (0, 2, …) accept and odd counts revoke; the first tap
		// accepts.
		if(i%2 == 0) {
			PlayerPrefs.SetString("iAccept" , "true");
			tickObject.SetActive(true);
	}
		
		else {
		
			PlayerPrefs.SetString("iAccept" , "false");
			tickObject.SetActive(false);
		}
	i++;
	}

	public void okCLick() {
	
		popUp.SetActive(false);
	}

}
