/*
 * Fades the camera in over one second at start; a left click fades it out over one second, then
 * loads the "C#" scene.
 */
using UnityEngine;

public class SimpleCameraFade : MonoBehaviour {
	
	void Start () {
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(1.0f,1.0f);
		
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			iTween.CameraFadeTo(iTween.Hash("amount",1,"time",1,"oncomplete","SwitchScene","oncompletetarget",gameObject));
		}
	}
	
	void SwitchScene () {
		Application.LoadLevel("C#");
	}
}
