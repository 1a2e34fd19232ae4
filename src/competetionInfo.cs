/*
 * Posts an API key to a server on Start and shows the "information" field of the JSON reply in the
 * content text. The buttons play a click sound and then load another scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using SimpleJSON;

public class competetionInfo : MonoBehaviour {
	public Text content;
	public AudioClip btnSound;

	IEnumerator sendRequest(WWW www){

		// Yielding the WWW resumes the coroutine only once the download has finished.
		yield return www;

		if (www.error == null) {			
			var N = JSON.Parse (www.text);
			print ("=========");
			Debug.Log ("information Ok!: " + N ["information"]);
			content.text = N["information"];
		}
		else {
			// On error the content text is left unchanged.
			Debug.Log("WWW Error: "+ www.error);
		}
	}



	// Use this for initialization
	void Start () {
		string url = "https://api.example/info.php";

		WWWForm infoForm = new WWWForm();
		infoForm.AddField("api_key", "YOUR_API_KEY");

		WWW sendData = new WWW(url, infoForm);
		StartCoroutine(sendRequest(sendData));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void nextClicked(){
		GetComponent<AudioSource>().PlayOneShot(btnSound, 1F);
		Application.LoadLevel ("Disclaimr");
	}

	public void backClicked(){
		GetComponent <AudioSource>().PlayOneShot (btnSound, 1F);
		Application.LoadLevel ("GameScene");
	}
}
