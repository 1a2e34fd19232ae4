using UnityEngine;

public class mountainScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(PlayerPrefs.GetString ("MAINDONE") == "no") {
			return;
		}

		this.transform.Translate (0, 0, GameManager.Instance.enviormentSpeed * 2.4f);
	}
}
