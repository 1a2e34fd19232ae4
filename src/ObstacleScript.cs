/*
 * Moves an object every frame along one of its own axes, with the direction and speed chosen by
 * its tag and scaled from the shared GameManager.Instance.enviormentSpeed. Update stops all
 * movement while the game is over or while the MAINDONE preference holds "no". It then runs an
 * else-if chain of tag comparisons in which the first match wins, and any unlisted tag moves along
 * +x. Junction objects alone keep state: near z = 2 they wait on a countdown that sets the shared
 * isJunctionArrived preference, and that preference gates their own motion.
 */
using UnityEngine;


public class ObstacleScript : MonoBehaviour
{

    private bool isJunctionArrived = false;
    /// <summary>
    /// Seconds left before a halted junction sets isJunctionArrived to "yes". It starts at 3, drops
    /// only while the junction is halted, and is never refilled here, so once it reaches zero any
    /// later halt of the same object ends after one frame.
    /// </summary>
    private float junctionStayCounter = 3f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Both early returns come before any Translate, so nothing moves when the game is over or
        // MAINDONE is exactly "no"; any other MAINDONE value lets movement run.
        if (GameManager.Instance.isGameOver)
        {
            return;
        }

        if(PlayerPrefs.GetString("MAINDONE") == "no")
        {
            return;
        }

        // Translate uses the object's local axes by default, and each step is a fixed amount per
        // frame with no Time.deltaTime factor. With enviormentSpeed 0.1, a bus moves 0.16 along
        // its own +z each frame.
        if (this.tag == "bus")
        {
            this.transform.Translate(0, 0, GameManager.Instance.enviormentSpeed * 1.6f);
        }

        else if (this.tag == "gate2")
        {
            this.transform.Translate(0, -GameManager.Instance.enviormentSpeed, 0);
        }

        else if(this.tag == "junction")
        {
            // A junction halts only when its world z has fallen to 2 or below and the preference
            // is exactly "no". While halted it is not translated; once the countdown writes "yes",
            // the else branch moves it along -x again.
            if (this.transform.position.z <= 2f && PlayerPrefs.GetString("isJunctionArrived") == "no")
            {
                junctionStayCounter -= 1f*Time.deltaTime;
                print("CountDown " + junctionStayCounter);
                if (junctionStayCounter <= 0)
                {
                    PlayerPrefs.SetString("isJunctionArrived", "yes");
            
                }

                
            }

            else
            {
                this.transform.Translate(-GameManager.Instance.enviormentSpeed, 0, 0);
            }
        }


        else if (this.tag == "gate")
        {
            this.transform.Translate(0, GameManager.Instance.enviormentSpeed, 0);
        }

        else if(this.tag == "truck")
        {
            this.transform.Translate(-GameManager.Instance.enviormentSpeed*1.6f, 0, 0);
        }


        else if(this.tag == "milk")
        {
            this.transform.Translate(0, 0, -GameManager.Instance.enviormentSpeed);
        }

        else if (this.tag == "barrierHigh")
        {
            this.transform.Translate(-GameManager.Instance.enviormentSpeed, 0, 0);

        }

        else if (this.tag == "fatak")
        {
            this.transform.Translate(0, 0, GameManager.Instance.enviormentSpeed);
        }

        else if (this.tag == "ghee")
        {
            this.transform.Translate(0, 0, -GameManager.Instance.enviormentSpeed);
        }

        else if (this.tag == "gudd")
        {
            this.transform.Translate(0, 0, -GameManager.Instance.enviormentSpeed/2f);
        }

        else if (this.tag == "prantha")
        {
            // Moves on two axes at once, +y and -z by the full speed, so each step is about 1.41
            // times enviormentSpeed long.
            this.transform.Translate(0, GameManager.Instance.enviormentSpeed, -GameManager.Instance.enviormentSpeed);
        }

        else if (this.tag == "tractor")
        {
            this.transform.Translate(0, 0, -GameManager.Instance.enviormentSpeed);
        }

        else if (this.tag == "bhoondParent")
        {
            this.transform.Translate(0, 0, -GameManager.Instance.enviormentSpeed*1.25f);
        }


        else if (this.tag == "gadda")
        {
            this.transform.Translate(0, 0, -GameManager.Instance.enviormentSpeed);
        }

        else if (this.tag == "redi")
        {
            this.transform.Translate(0, -GameManager.Instance.enviormentSpeed, 0);
        }

        else if (this.tag == "trolley")
        {
            this.transform.Translate(0, -GameManager.Instance.enviormentSpeed, 0);
        }

        else if (this.tag == "manji")
        {
            this.transform.Translate(0, 0, -GameManager.Instance.enviormentSpeed);
        }




        else if (this.tag == "colliderGameOver")
        {
            this.transform.Translate(GameManager.Instance.enviormentSpeed, 0, 0);

        }

        else if (this.tag == "colliderBarrierLow")
        {
            this.transform.Translate(GameManager.Instance.enviormentSpeed, 0, 0);

        }

        else if (this.tag == "tubewell")
        {
            this.transform.Translate(0, 0, -GameManager.Instance.enviormentSpeed);
        }

        else if (this.tag == "boriEscape")
        {
            this.transform.Translate(0, GameManager.Instance.enviormentSpeed, 0);
        }

        else if (this.tag == "boriNoEscape")
        {
            this.transform.Translate(0, GameManager.Instance.enviormentSpeed, 0);
        }

        else if (this.tag == "scarecrow")
        {
            this.transform.Translate(0, -GameManager.Instance.enviormentSpeed, 0);
        }

        else if (this.tag == "fencetankileft")
        {
            this.transform.Translate(0, -GameManager.Instance.enviormentSpeed, 0);
        }

        else if (this.tag == "fencetankiright")
        {
            this.transform.Translate(0, GameManager.Instance.enviormentSpeed, 0);
        }

        else
        {
            this.transform.Translate(GameManager.Instance.enviormentSpeed, 0, 0);
        }
        
    }
}
