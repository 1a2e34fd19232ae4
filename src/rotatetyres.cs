using UnityEngine;

public class rotatetyres : MonoBehaviour {
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(new Vector3(-30.0f,0.0f,0.0f)*10.0f*Time.deltaTime,Space.Self);
	}
}
