/*
 * Acts as a magnet only while isGuddOn is set. Update turns the SphereCollider on or off to match,
 * and OnTriggerEnter pulls matching items toward the object tagged "centerofmass".
 */
using UnityEngine;

public class MagnetPowerScript : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {



		if (GameManager.Instance.isGuddOn == true) {
			GetComponent<SphereCollider>().enabled=true;
		} else {
			GetComponent<SphereCollider>().enabled=false;
		}
	
	}

	void OnTriggerEnter(Collider other){
        GameObject target = GameObject.FindWithTag("centerofmass");
		if (other.gameObject.tag == "Laddu" || other.gameObject.tag == "Gurr" || other.gameObject.tag=="guddObject") {
			// The Lerp factor is deltaTime times 50: at 60 frames per second it is about 0.83, so
			// an entering item jumps 83% of the way, once per entry.
			other.gameObject.transform.position = Vector3.Lerp(other.gameObject.transform.position,target.transform.position, Time.deltaTime *50f);
		}
	}
}
