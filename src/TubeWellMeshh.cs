using UnityEngine;

public class TubeWellMeshh : MonoBehaviour
{
    public float xScrollSpeed;
    public float yScrollSpeed;
    private float xOffset;
    private float yOffset;
    // Use this for initialization
    void Start()
    {
      
    }

// Update is called once per frame
void Update () {
	    print("ppp");
        // Offset comes from total time, so it doesn't drift with frame rate. Speed 0.5 at 10 s
        // gives 5.
        xOffset = Time.time * xScrollSpeed;
        yOffset = Time.time * yScrollSpeed;

      renderer.material.mainTextureOffset = new Vector2(xOffset, yOffset);
	}
}
