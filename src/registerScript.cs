/*
 * Validates a registration form and posts it to a server, logging the user in on success.
 * sumbitBtnClicked checks the fields in order and shows the marker for the first failing check. If
 * all pass, it sends the fields plus the stored GameScore through WaitForRequest. That coroutine
 * reads a response code: 101 shows an "already registered" popup, while 200 stores the user id,
 * sets "user_loggedin" and loads the high score scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class registerScript : MonoBehaviour {

	public InputField emailField;
	public InputField phoneNumberField;
	public InputField cityField;
	public InputField nameField;
	public InputField countryField;
	public InputField stateField;
	public GameObject invalidEmail;
	public GameObject invalidCity;
	public GameObject invalidPhoneNumber;
	public GameObject checkPopUp;
	public Text popUpText;
	public AudioClip btnSound;
	public GameObject enterDetail;
	// Use this for initialization
	void Start () {
		invalidEmail.SetActive(false);
		invalidPhoneNumber.SetActive(false);
		invalidCity.SetActive(false);
		// Opens a numeric keypad on touch devices for the phone field.
		phoneNumberField.keyboardType = TouchScreenKeyboardType.NumberPad;
	}

	public void backBtnClicked()
	{
		GetComponent<AudioSource>().PlayOneShot(btnSound,1);
		Application.LoadLevel("loginScene");
	}

	public void sumbitBtnClicked()
	{
		GetComponent<AudioSource>().PlayOneShot(btnSound,1);
		            print("=======" + cityField.text + "==");
		// Name and city must each be 1 to 10 characters; failing either shows the city marker.
		if(nameField.text.Length <= 10 && nameField.text.Length >0 && cityField.text.Length <= 10 && cityField.text.Length >0) {
			invalidCity.SetActive (false);

			string email = emailField.text;
			System.Text.RegularExpressions.Regex emailExpression = new System.Text.RegularExpressions.Regex(@"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,})+)$");
			System.Text.RegularExpressions.Match emailMatch = emailExpression.Match(email);
			if(emailMatch.Success) {
				invalidEmail.SetActive(false);
				// Only the length is checked here, so exactly 10 characters passes.
				if(phoneNumberField.text.Length == 10) {
					invalidPhoneNumber.SetActive(false);
					
					string url = "https://game-api.example/register.php";
					WWWForm form = new WWWForm(); 
					form.AddField("email" , emailField.text );
					form.AddField("name" , nameField.text );
					form.AddField("ph_no" , phoneNumberField.text );
					form.AddField( "score" , PlayerPrefs.GetInt("GameScore"));
					form.AddField("city" , cityField.text );
					form.AddField("state" , stateField.text );
					form.AddField("country" , countryField.text );
					form.AddField("api_key" , "YOUR_API_KEY" );
					WWW w = new WWW(url , form);
					StartCoroutine(WaitForRequest(w));
				} else {
					invalidPhoneNumber.SetActive(true);
				}
			} else {
				invalidEmail.SetActive(true);
			}
		} else {
		
			invalidCity.SetActive(true);
		}



		}

	IEnumerator WaitForRequest(WWW www)
	{
		print ("=========");
		yield return www;

		// check for errors
		if (www.error == null)
		{
			
			Debug.Log("WWW Ok!: " + www.data);
			SimpleJSON.JSONNode jsonNode = SimpleJSON.JSON.Parse(www.text);
			Debug.Log(jsonNode["0"]["code"]);
			// The code is read from the node under key "0". Any value other than 101 or 200 leaves
			// the screen unchanged.
			if(int.Parse(jsonNode["0"]["code"]) == 101) {
				print ("if(N[" +"===================={");
				checkPopUp.SetActive(true);
				popUpText.text="USER ALREADY RESGISTERED. ";
			} else if(int.Parse(jsonNode["0"]["code"]) == 200) {
				
				PlayerPrefs.SetString("user_id" , jsonNode["0"]["user_id"]);
				PlayerPrefs.SetString("user_loggedin" , "true");
				Application.LoadLevel("highScore");
				}

			
		} 
		else {

			Debug.Log("WWW Error: "+ www.error);
			// On a request error the login flag is cleared and the popup shows whatever text it
			// already holds.
			PlayerPrefs.SetString("user_loggedin" , "false");
			SimpleJSON.JSONNode jsonNode = SimpleJSON.JSON.Parse(www.text);
			Debug.Log("WWW Error: "+ www.error);

			checkPopUp.SetActive(true);

			}
	}

	public void checkPopUpOkClicked()
	{
		GetComponent<AudioSource>().PlayOneShot(btnSound,1);
		print("!!");
		checkPopUp.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
