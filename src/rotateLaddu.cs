using UnityEngine;

/// <summary>
/// Spins 45 degrees per second around world Y; stops on game over.
/// </summary>
public class rotateLaddu : MonoBehaviour {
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

		transform.Rotate(new Vector3 (0, 45, 0) * Time.deltaTime, Space.World);
	}
}
