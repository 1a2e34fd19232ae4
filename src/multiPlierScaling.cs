/*
 * Makes the object pulse by tweening its scale between its starting scale and 0.95, each finished
 * tween starting the next through iTween's oncomplete callback.
 */
using UnityEngine;

public class multiPlierScaling : MonoBehaviour {

	public float startSize=0.1630621f, minSize=1, maxSize=1, speed = 0.1f;
	Vector3 targetScale,baseScale;
	public GameObject PowerGameObject;

	bool isScaledDown;

	void scaleUpcompleted()
	{
		print("SCALED DOWN");
		isScaledDown = true;
		iTween.ScaleTo(this.gameObject,iTween.Hash("scale",targetScale,"easeType","easeInOutBack","delay",0.02,"oncomplete","scaledowncompleted"));
	}
	void scaledowncompleted()
	{
		print("SCALED DOWN");
		isScaledDown = true;
		iTween.ScaleTo(this.gameObject,iTween.Hash("scale",baseScale,"easeType","easeInOutBack","delay",0.02,"oncomplete","scaleUpcompleted"));
	}
	// Use this for initialization
	void Start () {
		baseScale =  this.transform.localScale;
		print("transform.localScale============="+transform.localScale);
		// The Vector2 converts to a Vector3 with z set to 0.
		targetScale =  new Vector2(0.95f,0.95f);
	}
	
	// Update is called once per frame
	void Update () {

		// Starts a shrink tween each frame until the first shrink completes and sets isScaledDown;
		// after that only the callbacks drive the loop.
		if(!isScaledDown)
		{
			iTween.ScaleTo(this.gameObject,iTween.Hash("scale",targetScale,"easeType","easeInOutBack","delay",0.02,"oncomplete","scaledowncompleted"));
		}
	}
}
