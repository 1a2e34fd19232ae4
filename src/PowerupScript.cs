/*
 * Moves the object it is attached to along its local z axis by the game manager's environment
 * speed on every frame, and holds it still while the game is over or while the "MAINDONE"
 * preference reads "no".
 */
using UnityEngine;

public class PowerupScript : MonoBehaviour
{
    public float objectSpeed = -0.5f;
    // Use this for initialization
    void Start()
    {
                      
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.Instance.isGameOver == true)
        {
            return;
        }

        if (PlayerPrefs.GetString("MAINDONE") == "no")
        {
            return;
        }

        // Every tag branch, and the fallback, applies the same translation, so objects with any
        // tag travel at the same speed.
        if (this.tag == "butter")
        {
           this.transform.Translate(0, 0, -GameManager.Instance.enviormentSpeed);
        }      

        else if(this.tag == "gudd")
        {
            this.transform.Translate(0, 0, -GameManager.Instance.enviormentSpeed);
        }

        else if (this.tag == "lassi")
        {
            this.transform.Translate(0, 0, -GameManager.Instance.enviormentSpeed);
        }
        
        else {
            this.transform.Translate(0, 0, -GameManager.Instance.enviormentSpeed);
        }
    }
}
