/*
 * Collects sweets only while GameManager's isMilkOn flag is set: each trigger hit by an object
 * tagged Laddu plays the impact sound, destroys that object and adds one to the saved ladduCount.
 */
using UnityEngine;
using UnityEngine.UI;

public class destroyLaddu : MonoBehaviour {

	public Text ladduCountText;
	private int ladduCountFly;
	public AudioClip impactLaddu;
	private bool isGotIt = true;
	// Use this for initialization
	void Start () {
		// int.Parse throws if the label is not a whole number, for example when it is empty.
		ladduCountFly = int.Parse(ladduCountText.text);
		print (" ======ladduCount============ >>> " + ladduCountFly);
	}
	
	// Update is called once per frame
	void Update () {
		if (GameManager.Instance.isMilkOn && isGotIt) {
			isGotIt = false;
		}
	}



	void OnTriggerEnter(Collider other)
	{
		if (!GameManager.Instance.isMilkOn) {
			return;
		}
		print (" ================== >>> " + other.gameObject.tag);
		if (other.gameObject.tag == "Laddu") {
			print (" ===========ss======= >>> " + other.gameObject.tag);
			ladduCountFly++;
			audio.PlayOneShot(impactLaddu);
			Destroy (other.gameObject);

			PlayerPrefs.SetInt("ladduCount", PlayerPrefs.GetInt("ladduCount") + 1);
		}
	}
}
