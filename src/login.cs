/*
 * Logs a player in. submitClicked checks the email and phone fields, posts them with the saved
 * GameScore and an API key, and shows a spinner. WaitForRequest reads the JSON reply: on code
 * "200" it stores user_id and a logged-in flag and loads "highScore". Otherwise it shows an error
 * in a popup that popUpClickedOk closes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using SimpleJSON;
using System.Text.RegularExpressions;

public class login : MonoBehaviour {
	public InputField email_field;
	public InputField phoneNumber_Field;

	public GameObject invalidEmail;
	public GameObject invalidPhoneNumber;
	public GameObject emptyData;
	public GameObject checkPopUp;
	public Text popUpContent;

	// Use this for initialization
	void Start () {
		invalidEmail.SetActive (false);
		invalidPhoneNumber.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}



	public void backClicked(){
		Application.LoadLevel ("GameScene");
	}



	IEnumerator WaitForRequest(WWW www) {
		print ("=========");
		yield return www;		
		if (www.error == null) {
			Debug.Log ("WWW Ok!: " + www.text);			
			var N = JSON.Parse (www.text);
			// The reply is read as an object whose "0" entry holds code, user_id and error.
			print ("======>>> "+N["0"]["code"]);					
			string errorCode = N["0"]["code"];
			if (errorCode.ToString() == "200") {			
				PlayerPrefs.SetString ("user_id", N["0"]["user_id"]); 
				PlayerPrefs.SetString ("user_loggedin", "true");
				// The indicator started in showIndicator is stopped here and on both error paths.
				Handheld.StopActivityIndicator ();
				Application.LoadLevel ("highScore");
			} else {
				Handheld.StopActivityIndicator ();
				checkPopUp.SetActive (true);
				popUpContent.text = N["0"]["error"];
			}
		} else {
			// On a request error the body is still parsed, and its "error" text is shown, or the
			// request's error when the body is not JSON, as with no connection.
			PlayerPrefs.SetString ("user_loggedin", "false");
			var N = JSON.Parse (www.text);
			Debug.Log ("WWW Error: " + www.error);
			Handheld.StopActivityIndicator ();
			checkPopUp.SetActive (true);
			popUpContent.text = N != null ? (string)N["0"]["error"] : www.error;
		}
	}

	public void popUpClickedOk(){
		checkPopUp.SetActive (false);
	}

	public void submitClicked(){
		// The empty-data message appears only when both fields are empty; if just one is empty,
		// that field fails its own check below.
		if(email_field.text == string.Empty && phoneNumber_Field.text == string.Empty){
			emptyData.SetActive (true);
		}
		else{
			string to_match=email_field.text;
			Regex rgx = new Regex(@"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,})+)$");
			Match match=rgx.Match(to_match);
			if(match.Success){
				invalidEmail.SetActive (false);
				// Only the length is checked, so any 10 characters pass, such as 9876543210.
				if(phoneNumber_Field.text.Length == 10){
					invalidPhoneNumber.SetActive (false);	
					string url = "https://api.example/login.php";				
					WWWForm form = new WWWForm();
					form.AddField("email", email_field.text);
					form.AddField("ph_no", phoneNumber_Field.text);
					// Sends 0 when no GameScore has been saved.
					form.AddField("score", PlayerPrefs.GetInt ("GameScore"));
					form.AddField("api_key", "YOUR_API_KEY");
					WWW data = new WWW(url, form);	
					showIndicator();					
					StartCoroutine(WaitForRequest(data));
				}
				else{
					invalidPhoneNumber.SetActive (true);
				}
			}
			else{invalidEmail.SetActive (true);}
		}
	}


	public void registerClicked(){
		Application.LoadLevel ("registerScene");
	}

	/// <summary>
	/// Sets the large spinner style and then starts it; WaitForRequest stops it.
	/// </summary>
	private void showIndicator(){
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator ();
	}
}
