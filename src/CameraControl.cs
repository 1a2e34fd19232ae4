/*
 * Shakes the camera whenever the PlayerPrefs string "shake" reads "yes". Update then calls Shake,
 * which records the current pose and arms the intensity and decay. Each later frame jitters the
 * camera around that pose and lowers the intensity until it reaches zero, then restores the pose.
 */
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;


public class CameraControl : MonoBehaviour {
	private Vector3 originPosition;
	private Quaternion originRotation;
	public float shake_decay;
	public float shake_intensity;


	// Use this for initialization
	void Start () {
		// Moves and turns the camera to a fixed view when the play flag is "no". Rotate adds to
		// the current rotation rather than replacing it.
		if (PlayerPrefs.GetString ("isPlayClicked") == "no") {
			this.gameObject.transform.position = new Vector3(-0.03f, -0.09f, 0.9f);
			this.gameObject.transform.Rotate(353.5f, 175, 0.56240860f);
		}
	}
	
	public void Shake(){
		originPosition = transform.position;
		originRotation = transform.rotation;
		shake_intensity = .03f;
		shake_decay = 0.001f;

	}

	// Update is called once per frame
	void Update () {
		if(PlayerPrefs.GetString("shake") == "yes"){
			Shake ();
			// Clearing the flag makes one "yes" start one shake instead of restarting it every
			// frame.
			PlayerPrefs.SetString ("shake", "no");
		}
		
		if (shake_intensity > 0){
			transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
			transform.rotation = new Quaternion(
				originRotation.x + Random.Range (-shake_intensity,shake_intensity),
				originRotation.y + Random.Range (-shake_intensity,shake_intensity)*.2f,
				originRotation.z + Random.Range (-shake_intensity,shake_intensity)*.2f,
				originRotation.w + Random.Range (-shake_intensity,shake_intensity)*.2f);
			// With 0.03 intensity and 0.001 decay, the shake lasts about 30 frames.
			shake_intensity -= shake_decay;
			if (shake_intensity <= 0) {
				transform.position = originPosition;
				transform.rotation = originRotation;
			}
		}
	}
	

}
