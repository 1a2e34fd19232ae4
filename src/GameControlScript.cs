using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lays the road, on the object named GameControlUI. enviormentSlabs is the pool of slabs in the
/// scene and currentSlabs the slabs laid now, in road order. The trigger zone hides each slab it
/// passes and asks for a new one at the far end.
/// </summary>
public class GameControlScript : MonoBehaviour {

	public GameObject[] enviormentSlabs;
	public GameObject[] currentSlabs;

	// Drops the slabs that are no longer active; the rest keep their order.
	public void reInitializingArray(GameObject[] slabs) {
		List<GameObject> laid = new List<GameObject>();
		foreach (GameObject slab in slabs) {
			if (slab != null && slab.activeSelf) {
				laid.Add(slab);
			}
		}
		currentSlabs = laid.ToArray();
	}

	// Lays the pool's slab that follows the last laid one.
	public void nextSlabs(GameObject[] slabs) {
		int last = System.Array.IndexOf(slabs, currentSlabs[currentSlabs.Length - 1]);
		laySlab(slabs[(last + 1) % slabs.Length]);
	}

	// Lays a random slab of the pool that is not on the road.
	public void chooseOneRandomSlab(GameObject[] slabs) {
		List<GameObject> free = new List<GameObject>();
		foreach (GameObject slab in slabs) {
			if (System.Array.IndexOf(currentSlabs, slab) < 0) {
				free.Add(slab);
			}
		}
		laySlab(free[Random.Range(0, free.Count)]);
	}

	// Puts the slab right behind the last slab on the road, active, and adds it to currentSlabs.
	void laySlab(GameObject slab) {
		GameObject last = currentSlabs[currentSlabs.Length - 1];
		Vector3 position = slab.transform.position;
		position.z += last.GetComponent<Collider>().bounds.max.z - slab.GetComponent<Collider>().bounds.min.z;
		slab.transform.position = position;
		slab.SetActive(true);

		List<GameObject> laid = new List<GameObject>(currentSlabs);
		laid.Add(slab);
		currentSlabs = laid.ToArray();
	}
}
