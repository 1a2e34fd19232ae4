using UnityEngine;
public class moveLaddu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(GameManager.Instance.isGameOver)
		{
			return;
		}

		if(PlayerPrefs.GetString("MAINDONE") == "no")
		{
			return;
		}
		transform.Translate(0,0,-GameManager.Instance.enviormentSpeed,Space.Self);
	}
}
