using UnityEngine;

public class movingColliderScirpt : MonoBehaviour {

	public AudioClip ohMainDarrGyi;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		if(this.gameObject.tag == "soundCollider")
		{
			if(other.gameObject.tag == "bus" || other.gameObject.tag == "truck")
			{
				audio.PlayOneShot(ohMainDarrGyi);
			}
		}
	}
}
