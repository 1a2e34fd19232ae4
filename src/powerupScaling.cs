/*
 * Animates a pickup by pulsing its scale between the starting scale and 0.1 with iTween while
 * spinning it. Update starts the first shrink. scaledowncompleted and scaleUpcompleted then call
 * each other through iTween oncomplete callbacks, and once the first shrink finishes, isScaledDown
 * keeps Update from starting more. Every frame also queues a 20-degree z rotation and turns
 * PowerGameObject by 2 degrees.
 */
using UnityEngine;

public class powerupScaling : MonoBehaviour {

	Vector3 targetScale;
	Vector3 baseScale;

	public float startSize = 0.1630621f;
	public float minSize = 1f;
	public float maxSize = 1f;
	public float speed = 0.1f;
	public GameObject PowerGameObject;

	bool isScaledDown;

	// Use this for initialization
	void Start () {
		        baseScale = transform.localScale;
		print("transform.localScale=============" + transform.localScale);
		        targetScale = new Vector3(0.1f, 0.1f, 0.1f);
		
	}
	
	void scaleUpcompleted(){

			print ("SCALED DOWN");
			isScaledDown=true;
			iTween.ScaleTo(this.gameObject, iTween.Hash("scale" , targetScale, "easeType" , "easeInOutBack" , "delay" , .02,"oncomplete","scaledowncompleted"));
		
	}
	void scaledowncompleted(){
		print ("SCALED DOWN");
		isScaledDown=true;
			iTween.ScaleTo(this.gameObject, iTween.Hash("scale" , baseScale, "easeType" , "easeInOutBack" , "delay" , .02,"oncomplete","scaleUpcompleted"));
		
	}

	// Update is called once per frame
	void Update () {
	
if(isScaledDown ==false){
			iTween.ScaleTo(this.gameObject, iTween.Hash("scale" , targetScale, "easeType" , "easeInOutBack" , "delay" , .02,"oncomplete","scaledowncompleted"));
		}


		iTween.RotateAdd(gameObject, iTween.Hash("amount", new Vector3(0,0,20), "easeType", "easeOutBounce"));
		if (PowerGameObject != null) {
			PowerGameObject.transform.Rotate(0,0,2,Space.Self);

			
		}}
	
}
