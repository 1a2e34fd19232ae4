/*
 * Shows a splash image, swaps it for a storyboard with a title sound after two seconds, and loads
 * GameScene after 6.5 seconds; both timers start together in Start.
 */
using UnityEngine;
using System.Collections;

public class splashScreen : MonoBehaviour {

	public GameObject storyboard, splashImage;
	public AudioClip titleSound;

	// Use this for initialization
	void Start () {
		audio.Stop();
		StartCoroutine(changeImage());
		StartCoroutine(changeScreen());
		splashImage.SetActive(true);
		storyboard.SetActive(false);
		PlayerPrefs.SetString("GameOpenedAfterCLosing","true");

	}

	IEnumerator changeScreen()
	{
		print("Do now");
		// Counted from Start, not from the image swap, so the storyboard stays up for 4.5 seconds.
		yield return new WaitForSeconds(6.5f);
		print("Do This after 3");
		Application.LoadLevel("GameScene");
	}

	IEnumerator changeImage()
	{
		print("Do now");
		yield return new WaitForSeconds(2f);
		print("Do This after 2");
		splashImage.SetActive(false);
		storyboard.SetActive(true);
		audio.PlayOneShot(titleSound,1);
	}

	void awake()
	{
	}
	// Update is called once per frame
	void Update () {
	}
}
