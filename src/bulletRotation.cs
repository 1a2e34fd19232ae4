using UnityEngine;

public class bulletRotation : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// idleBullet clip plays at 0.4 speed.
		animation ["idleBullet"].speed = 0.4f;
	}
	
	// Update is called once per frame
	void Update () {
		// Keeps spinning even on game over.
		transform.Rotate(new Vector3 (0, 45, 0) * Time.deltaTime, Space.Self);
	}
}
