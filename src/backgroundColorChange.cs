/*
 * Fades the quad's material colour between color1 and color2 each frame; t runs 0 to 1 and back,
 * so with duration 5 a round trip takes 10 seconds.
 */
using UnityEngine;

public class backgroundColorChange : MonoBehaviour {
	public Camera camera;
	public GameObject quad_;

	public Color color1 = Color.red;
	public Color color2 = Color.blue;
	public float duration = 5.0f;
	
	void Start() {
		float t = Mathf.PingPong(Time.time, duration) / duration;
		quad_.renderer.material.color = Color.Lerp(color1, color2, t);
	}

	void Update() {
		float t = Mathf.PingPong(Time.time, duration) / duration;
		quad_.renderer.material.color = Color.Lerp(color1, color2, t);
	}
}
