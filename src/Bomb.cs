using UnityEngine;

/// <summary>
/// A lobbed bomb: flies in an arc from where it is made to targetPosition, then is destroyed.
/// </summary>
public class Bomb : MonoBehaviour {

	public Vector3 targetPosition;
	public float flightTime = 1.0f;
	public float arcHeight = 2.0f;

	Vector3 startPosition;
	float flown;

	void Start () {
		startPosition = transform.position;
	}

	void Update () {
		flown += Time.deltaTime;
		float t = Mathf.Clamp01(flown / flightTime);
		Vector3 position = Vector3.Lerp(startPosition, targetPosition, t);
		position.y += arcHeight * 4 * t * (1 - t);
		transform.position = position;

		if (t >= 1) {
			Destroy(gameObject);
		}
	}
}
