/*
 * Handles trigger hits on the object it sits on. Prantha pickups and objects named Laddu add to
 * counts saved in PlayerPrefs. An obstacle hit while this object is tagged bulletCollider ends the
 * run: the code spawns the hit effect as a child, clears the bullet flags, halves the shared
 * environment speed, requests a shake, plays the crash sound and calls gameOver two seconds later.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections;
using UnityEngine.UI;

public class bulletCollision : MonoBehaviour {

	public GameObject hitEffect;
	public GameObject ladduHitEffect;

	public Text pranthaText;

	public AudioClip impactLaddu;
	public AudioClip crashSound;

	void Start() {

	}


	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Destroys the given object 0.2 seconds after the coroutine starts.
	/// </summary>
	IEnumerator deleteLadduHit(GameObject ladduHit) {
		print ("Do now");
		yield return new WaitForSeconds(0.2f);
		print ("Do This after 5");
		Destroy (ladduHit);
	}

	/// <summary>
	/// Delays gameOver by two seconds after a crash, while the hit effect and crash sound play.
	/// </summary>
	IEnumerator gameOverCalled() {
		print ("Do now");
		yield return new WaitForSeconds(2.0f);
		print ("Do This after 10");
		gameOver ();
	}

	void OnTriggerEnter(Collider other) {
		print ("Collider Name = : " + other.gameObject.tag);
		print ("this Name = : " + gameObject.tag);
		// Adds one to the saved pranthaCount, shows the new total and removes the pickup, whatever
		// this object's tag is.
		if (other.gameObject.tag == "prantha") {
			PlayerPrefs.SetInt("pranthaCount", PlayerPrefs.GetInt("pranthaCount") + 1);
			pranthaText.text = PlayerPrefs.GetInt("pranthaCount").ToString();
			Destroy (other.gameObject);
		}

		// First obstacle list; it acts only when this object is tagged bulletCollider, and its
		// return keeps the broader list below from handling the same hit again.
		if (other.gameObject.tag == "redi" || other.gameObject.tag == "boriEscape" || other.gameObject.tag == "gate" || other.gameObject.tag == "bhoond" || other.gameObject.tag == "boriNoEscape" || other.gameObject.tag == "tubewell" || other.gameObject.tag == "manji" || other.gameObject.tag == "colliderGameOver" || other.gameObject.tag == "colliderBarrierLow" || other.gameObject.tag == "tractor") {

			if(gameObject.tag == "bulletCollider") {
				print ("Destroy");
				GameObject ladduHit = (GameObject)Instantiate (hitEffect);
				ladduHit.transform.position = gameObject.transform.position;

				ladduHit.transform.parent = gameObject.transform;
				PlayerPrefs.SetString("bulletActivated", "no");
				PlayerPrefs.SetString("initBullet", "no");
				// Halves the shared speed, e.g. 0.8 becomes 0.4, so everything moved by
				// enviormentSpeed slows during the game-over delay.
				GameManager.Instance.enviormentSpeed = GameManager.Instance.enviormentSpeed / 2;
				PlayerPrefs.SetString("shake", "yes");
				audio.PlayOneShot(crashSound);
				Destroy (other.gameObject);
				StartCoroutine(gameOverCalled());
				return;
			}

		}

		// Broader list that adds trucks, buses, fences, scarecrows and more; unlike the first
		// list, it also destroys the obstacle's parent, if it has one, so the whole group goes.
		if (other.gameObject.tag == "redi" || other.gameObject.tag == "boriEscape" || other.gameObject.tag == "gate" || other.gameObject.tag == "bhoond" || other.gameObject.tag == "boriNoEscape" || other.gameObject.tag == "tubewell" || other.gameObject.tag == "manji" || other.gameObject.tag == "truck" || other.gameObject.tag == "bus" || other.gameObject.tag == "colliderGameOver" || other.gameObject.tag == "fencetankileft" || other.gameObject.tag == "fencetankiright" || other.gameObject.tag == "tractor" || other.gameObject.tag == "stumble" 
			|| other.gameObject.tag == "scarecrow" || other.gameObject.tag == "fatak") {

			if(gameObject.tag == "bulletCollider") {
				print ("Destroy");
				GameObject ladduHit = (GameObject)Instantiate (hitEffect);
				ladduHit.transform.position = gameObject.transform.position;
				ladduHit.transform.parent = gameObject.transform;
				if (other.transform.parent != null){
					Destroy(other.transform.parent.gameObject);
				}
				PlayerPrefs.SetString("bulletActivated", "no");
				PlayerPrefs.SetString("initBullet", "no");
				GameManager.Instance.enviormentSpeed = GameManager.Instance.enviormentSpeed / 2;
				audio.PlayOneShot(crashSound);
				PlayerPrefs.SetString("shake", "yes");
				Destroy (other.gameObject);
				StartCoroutine(gameOverCalled());
				return;
			}
		}

		// Matches by name rather than tag and does not check this object's tag; the count goes to
		// ladduCount.
		if (other.gameObject.name == "Laddu") {
			audio.PlayOneShot(impactLaddu);
			Destroy (other.gameObject);
			PlayerPrefs.SetInt("ladduCount", PlayerPrefs.GetInt("ladduCount") + 1);
		}
	}

	/// <summary>
	/// Sets isGameOver, removes the first object tagged shield if there is one, and clears the
	/// multiplier, shield and isGuddOn flags before calling gameOver on the PlayerControl of the
	/// object named StandardRun.
	/// </summary>
	public void gameOver() {
		GameManager.Instance.isGameOver = true;
		GameObject shield = GameObject.FindWithTag("shield");
		if (shield != null) {
		    Destroy (shield.gameObject);
		}
		GameManager.Instance.isScoreMultiplierOn = false;
		GameManager.Instance.isShieldOn = false;
		GameManager.Instance.isGuddOn = false;
	    GameObject.Find("StandardRun").GetComponent<PlayerControl>().gameOver();
	}
}
