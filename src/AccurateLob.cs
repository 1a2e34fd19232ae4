using UnityEngine;
using UnityEngine.UI;

/** Lobs a bomb at where the user is pointing */

public class AccurateLob : MonoBehaviour
{
	/** reference to the target indicator thing */
	public Transform target;
	/** reference to the bomb that we instantiate when we lob*/
	public GameObject bomb;

	void Update()
	{
		// the target follows where the mouse points on the ground
		RaycastHit hit;
		hit = new RaycastHit();
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		
		// Target moves only when the ray hits within 100 units; otherwise it keeps its last point.
		if(Physics.Raycast(ray.origin, ray.direction, out hit, 100.0f))
		{
			target.position = hit.point;
		}
		
		if (Input.GetMouseButtonDown(0))
		{
			// instantiate a bomb and lob it
			GameObject clone = (GameObject)Instantiate(bomb);
			// Bomb aims at the target's current position, even if this frame's ray missed.
			Bomb bombScript = clone.GetComponent<Bomb>();
			bombScript.targetPosition = target.position;
		}
	}
}
