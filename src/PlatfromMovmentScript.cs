using UnityEngine;

public class PlatfromMovmentScript : MonoBehaviour
{
    public float objectSpeed = 0.5f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.Instance.isGameOver)
        {
            return;
        }

        this.transform.Translate(0, objectSpeed, 0);
    }
}
