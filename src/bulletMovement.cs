using UnityEngine;

public class bulletMovement : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		if (GameManager.Instance.isGameOver) {
			return;
		}

		if (PlayerPrefs.GetString ("MAINDONE") == "no") {
			return;
		}
		
		// Moves enviormentSpeed units along negative local Z each frame; paused on game over.
		transform.Translate(0, 0, -GameManager.Instance.enviormentSpeed);
	}
}
