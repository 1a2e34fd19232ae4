/*
 * Scrolls a scenery object each frame by GameManager's enviormentSpeed, picking the axis and
 * direction from the object's tag. Nothing moves while the game is over or while "MAINDONE" is
 * "no". Speed is a distance per frame, not scaled by Time.deltaTime, so 0.1 at 60 frames per
 * second moves 6 units each second.
 */
using UnityEngine;

public class GroundControl : MonoBehaviour {

	void Awake () {
		
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (GameManager.Instance.isGameOver == true) {
			return;
		}

		// Because of this early return, the "mainslab" check below only matters for values other
		// than "no". With a missing key, other objects move but the main slab stays put.
		if (PlayerPrefs.GetString ("MAINDONE") == "no") {
			return;
		}


		// Translate works in local space, so these tagged groups all move down their own Y axis.
		if (this.tag == "shopPlatform1" || this.tag == "shopPlatform2" || this.tag == "shopPlatform3" || this.tag == "shopPlatform4") {
				this.transform.Translate (0, -GameManager.Instance.enviormentSpeed, 0);
		}else if (this.tag == "house1" || this.tag == "house2" || this.tag == "house3" || this.tag == "house4") {			
			this.transform.Translate (0, -GameManager.Instance.enviormentSpeed, 0);
		}else if (this.tag == "sugarcane1" || this.tag == "sugarcane2" || this.tag == "sugarcane3" || this.tag == "sugarcane4") {			
			this.transform.Translate (0, -GameManager.Instance.enviormentSpeed, 0);
		}else if (this.tag == "villaheHouse1" || this.tag == "villaheHouse2" || this.tag == "villaheHouse3" || this.tag == "villaheHouse4") {			
			this.transform.Translate (0, -GameManager.Instance.enviormentSpeed, 0);
		}else if (this.tag == "wheat1" || this.tag == "wheat2" || this.tag == "wheat3" || this.tag == "wheat4") {			
			this.transform.Translate (0, -GameManager.Instance.enviormentSpeed, 0);
		}else if (this.tag == "houseWallTreeObject1" || this.tag == "houseWallTreeObject2" || this.tag == "houseWallTreeObject3" || this.tag == "houseWallTreeObject4") {			
			this.transform.Translate (0, -GameManager.Instance.enviormentSpeed, 0);
		}else if (this.tag == "bridge1" || this.tag == "bridge2" || this.tag == "bridge3" || this.tag == "bridge4") {
			this.transform.Translate (0, -GameManager.Instance.enviormentSpeed, 0);
		}else if (this.tag == "vHouse1" || this.tag == "vHouse2" || this.tag == "vHouse3" || this.tag == "vHouse4") {
			this.transform.Translate (0, -GameManager.Instance.enviormentSpeed, 0);
		}else if (this.tag == "fieldHut1" || this.tag == "fieldHut2" || this.tag == "fieldHut3" || this.tag == "fieldHut4") {
			this.transform.Translate (0, -GameManager.Instance.enviormentSpeed, 0);
		}else if (this.tag == "specialSlab") {
			// "specialSlab" moves along +Z, opposite to the default slab direction.
			this.transform.Translate (0, 0, GameManager.Instance.enviormentSpeed);
		}else if (this.tag == "specialslab1") {
			this.transform.Translate (0, -GameManager.Instance.enviormentSpeed, 0);
		}else if(this.tag == "mainslab") {
			if (PlayerPrefs.GetString ("MAINDONE") == "yes") {
				this.transform.Translate (0, 0, -GameManager.Instance.enviormentSpeed);
			}
		}else if(this.tag != "mainslab") {
			this.transform.Translate (0, 0, -GameManager.Instance.enviormentSpeed);
		}
	}




}
