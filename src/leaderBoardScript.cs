/*
 * Shows a paged leaderboard of nine rows plus the player's own row, filled from JSON returned by
 * two HTTP POST requests. Start blanks the grid, resets the page offset and sends both requests,
 * each waited on in its own coroutine, so the grid and the player's row fill in whichever order
 * the responses arrive. Next and previous move the offset by nine, blank the grid and fetch the
 * whole list again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using SimpleJSON;

public class leaderBoardScript : MonoBehaviour {

	public Text name1,name2,name3,name4,name5,name6,name7,name8,name9;
	public Text rank1,rank2,rank3,rank4,rank5,rank6,rank7,rank8,rank9;
	public Text score1,score2,score3,score4,score5,score6,score7,score8,score9;
	public Text city1,city2,city3,city4,city5,city6,city7,city8,city9;
	public Text myName,myRank,myCity,myScore;
	public Text pageCountText;
	/// <summary>
	/// Zero-based index into the "score" array of the entry shown in row one; it stays a multiple
	/// of nine from 0 to 81, giving pages 1 to 10.
	/// </summary>
	int pageNumber;

	// Use this for initialization
	void Start () {
		initialiseTexts();
		pageNumber = 0;
		string url1 = "http://scores.example/high_score.php";
		WWWForm firstForm = new WWWForm();
		firstForm.AddField( "api_key", "YOUR_API_KEY");
		WWW www1 = new WWW(url1,firstForm);
		StartCoroutine(WaitForRequest(www1));


		string url2 = "http://scores.example/rank.php";
		WWWForm secondForm = new WWWForm();
		secondForm.AddField( "user_id", PlayerPrefs.GetString("user_id"));
		secondForm.AddField( "api_key", "YOUR_API_KEY");
		WWW www2 = new WWW(url2,secondForm);
		StartCoroutine(sendRequest(www2));

	}

	/// <summary>
	/// Fills the player's own row from the object under key "0" in the rank response; on a network
	/// error it only logs, leaving the row blank as Start set it.
	/// </summary>
	IEnumerator sendRequest(WWW www){
		// Wait for download to complete
		yield return www;
		
		if (www.error == null){

			JSONNode N = JSON.Parse(www.text);
			print("=========");
			Debug.Log("WWWwww Ok!: "+N["0"]["rank"]);
			myRank.text = N["0"]["rank"];
			myName.text = N["0"]["name"];
			myCity.text = N["0"]["city"];
			myScore.text = N["0"]["score"];
		}
		else{
			Debug.Log("WWW Error: " + www.error);
		}
	}

	 /// <summary>
	 /// Copies rank, name, city and score of entries pageNumber to pageNumber+8 of the "score"
	 /// array into rows one to nine. pageNumber is read when the response arrives, not when the
	 /// request was sent. Example: on page 3 the offset is 18, so entry 18 goes to row 1 and entry
	 /// 26 to row 9.
	 /// </summary>
	 IEnumerator WaitForRequest(WWW www)
	 {
		 yield return www;

		 // check for errors
		 if (www.error == null)
		 {
			print("===== "+www.text);
			JSONNode N = JSON.Parse(www.text);
			for(int i=pageNumber;i<=100;i++)
			{
				// Each index picks its row by its distance from the offset; indexes past the ninth
				// row match no filled branch and change nothing.
				if(i==0+pageNumber)
				{
					rank1.text = N["score"][i]["rank"];
					name1.text = N["score"][i]["name"];
					city1.text = N["score"][i]["city"];
					score1.text = N["score"][i]["score"];
				}else if(i==1+pageNumber)
				{
					rank2.text = N["score"][i]["rank"];
					name2.text = N["score"][i]["name"];
					city2.text = N["score"][i]["city"];
					score2.text = N["score"][i]["score"];
				}else if(i==2+pageNumber)
				{
					rank3.text = N["score"][i]["rank"];
					name3.text = N["score"][i]["name"];
					city3.text = N["score"][i]["city"];
					score3.text = N["score"][i]["score"];
				}else if(i==3+pageNumber)
				{
					rank4.text = N["score"][i]["rank"];
					name4.text = N["score"][i]["name"];
					city4.text = N["score"][i]["city"];
					score4.text = N["score"][i]["score"];
				}else if(i==4+pageNumber)
				{
					rank5.text = N["score"][i]["rank"];
					name5.text = N["score"][i]["name"];
					city5.text = N["score"][i]["city"];
					score5.text = N["score"][i]["score"];
				}else if(i==5+pageNumber)
				{
					rank6.text = N["score"][i]["rank"];
					name6.text = N["score"][i]["name"];
					city6.text = N["score"][i]["city"];
					score6.text = N["score"][i]["score"];
				}else if(i==6+pageNumber)
				{
					rank7.text = N["score"][i]["rank"];
					name7.text = N["score"][i]["name"];
					city7.text = N["score"][i]["city"];
					score7.text = N["score"][i]["score"];
				}else if(i==7+pageNumber)
				{
					rank8.text = N["score"][i]["rank"];
					name8.text = N["score"][i]["name"];
					city8.text = N["score"][i]["city"];
					score8.text = N["score"][i]["score"];
				}else if(i==8+pageNumber)
				{
					rank9.text = N["score"][i]["rank"];
					name9.text = N["score"][i]["name"];
					city9.text = N["score"][i]["city"];
					score9.text = N["score"][i]["score"];
				}else if(i==9+pageNumber)
				{

				}
			}
		 }else {
			
			 Debug.Log("WWW error: "+www.error);
		 }         
	}

	// Update is called once per frame
	void Update () {
	
	}


	public void homeClicked()
	{
		Application.LoadLevel("GameScene");
	}

	/// <summary>
	/// Advances a page unless the offset is already 81. Example: from 72 the offset becomes 81 and
	/// integer division gives 81/9+1 = 10, so the counter reads "10/10".
	/// </summary>
	public void nextClicked()
	{
		initialiseTexts();
		if(pageNumber <81)
		{
			pageNumber = pageNumber+9;
			if(pageNumber < 89)
			{
				pageCountText.text = ((pageNumber/9)+1)+"/10";
			}

		}
		// The list is fetched again on each page change; WaitForRequest picks the rows using the
		// new offset.
		string url2 = "http://scores.example/high_score.php";
		WWWForm form = new WWWForm();
		form.AddField( "api_key", "YOUR_API_KEY");
		WWW www2 = new WWW(url2,form);
		StartCoroutine(WaitForRequest(www2));

	}


	public void previousClicked()
	{
		initialiseTexts();
		print("==== "+pageNumber);
		// At offset 0 the counter is left as is and the first page is simply fetched again.
		if(pageNumber >=9)
		{
			pageNumber = pageNumber-9;
			pageCountText.text = ((pageNumber/9)+1)+"/10";
		}
		string url2 = "http://scores.example/high_score.php";
		WWWForm form = new WWWForm();
		form.AddField( "api_key", "YOUR_API_KEY");
		WWW www2 = new WWW(url2,form);
		StartCoroutine(WaitForRequest(www2));
	}


	/// <summary>
	/// Blanks the 36 grid texts only; the player's row and the page counter are untouched.
	/// </summary>
	public void initialiseTexts()
	{
		name1.text = string.Empty;
		name2.text = string.Empty;
		name3.text = string.Empty;
		name4.text = string.Empty;
		name5.text = string.Empty;
		name6.text = string.Empty;
		name7.text = string.Empty;
		name8.text = string.Empty;
		name9.text = string.Empty;

		city1.text = string.Empty;
		city2.text = string.Empty;
		city3.text = string.Empty;
		city4.text = string.Empty;
		city5.text = string.Empty;
		city6.text = string.Empty;
		city7.text = string.Empty;
		city8.text = string.Empty;
		city9.text = string.Empty;

		rank1.text = string.Empty;
		rank2.text = string.Empty;
		rank3.text = string.Empty;
		rank4.text = string.Empty;
		rank5.text = string.Empty;
		rank6.text = string.Empty;
		rank7.text = string.Empty;
		rank8.text = string.Empty;
		rank9.text = string.Empty;

		score1.text = string.Empty;
		score2.text = string.Empty;
		score3.text = string.Empty;
		score4.text = string.Empty;
		score5.text = string.Empty;
		score6.text = string.Empty;
		score7.text = string.Empty;
		score8.text = string.Empty;
		score9.text = string.Empty;
	}


}
