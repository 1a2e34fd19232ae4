using System;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// Trigger zone that clears passed obstacles and pickups and recycles passed slabs. Its own tag
/// decides how much is removed: only a zone tagged "backgroundCollider" removes the parent of most
/// obstacles. Unity sends OnTriggerEnter only if one collider is a trigger and one side has a
/// Rigidbody.
/// </summary>
public class TriggerZone_PlatformsScript : MonoBehaviour
{
    public bool isPlatformDestroyed1 = false;
    public bool isPlatformDestroyed2 = false;
    public bool isPlatformDestroyed3 = false;
    public bool isPlatformDestroyed4 = false;
    public bool isPlatformDestroyed5 = false;
    public bool isPlatformDestroyed_Shop1 = false;
    public bool isPlatformDestroyed_Shop2 = false;
    public bool isPlatformDestroyed_Shop3 = false;
    public bool isPlatformDestroyed_Shop4 = false;


	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}


    /// <summary>
    /// Looks up "GameControlUI" by name on every call. GameObject.Find returns only active objects,
    /// so a missing or inactive object makes GetComponent throw. currentSlabs is reset before the
    /// next slab is asked for from enviormentSlabs; keep that order.
    /// </summary>
    void platformGeneration()
    {
       
        print("========================================================!!");
        GameObject.Find("GameControlUI").GetComponent<GameControlScript>().reInitializingArray(GameObject.Find("GameControlUI").GetComponent<GameControlScript>().currentSlabs);             // calling function "reInitializingArray" from gameControlScript to reinitializing the current platform
        GameObject.Find("GameControlUI").GetComponent<GameControlScript>().nextSlabs(GameObject.Find("GameControlUI").GetComponent<GameControlScript>().enviormentSlabs);              // generating next platform

    }

    /// <summary>
    /// Same lookup and order as platformGeneration, but the next slab comes from
    /// chooseOneRandomSlab.
    /// </summary>
    void platformRandomGeneration()
    {
        GameObject.Find("GameControlUI").GetComponent<GameControlScript>().reInitializingArray(GameObject.Find("GameControlUI").GetComponent<GameControlScript>().currentSlabs);            // calling function "reInitializingArray" from gameControlScript to reinitializing the current platform   
        GameObject.Find("GameControlUI").GetComponent<GameControlScript>().chooseOneRandomSlab(GameObject.Find("GameControlUI").GetComponent<GameControlScript>().enviormentSlabs);        // generating an random platform
    }

    // when some thing touches it it will be used from box collider
    void OnTriggerEnter(Collider other)
    {
        // Tags are compared as exact strings, so renaming a tag in the editor silently drops its
        // branch.
        print ("Collider Name = : " + other.tag);
        
        #region DestroyingTractors
        // "bus" and "stumble" stand on their own; the else-if chain starts at "parentLaddu". A
        // collider has one tag, so a "bus" or "stumble" object can still reach only the checks by
        // object name further down.
        if(other.tag == "bus")  
        {
            if (this.tag == "backgroundCollider")        // if the player is passing through platfrom then the background track will be destroyed
            {
                // Destroy is deferred to the end of the frame, so other can still be read by the
                // checks that follow.
                Destroy(other.transform.parent.gameObject);                                     // destroying the platform
            }
                    
            Destroy(other.gameObject);                                                          // destroying the collider
        }

        if(other.tag == "stumble")
        {
            if (this.tag == "backgroundCollider")        // if the player is passing through platfrom then the background track will be destroyed
            {
                Destroy(other.transform.parent.gameObject);                                     // destroying the platform
            }

            Destroy(other.gameObject);                                                          // destroying the collider
        }

        if (other.tag == "parentLaddu")
        {
            if (this.tag == "backgroundCollider")        // if the player is passing through platfrom then the background track will be destroyed
            {
                Destroy(other.transform.parent.gameObject);                                     // destroying the platform
            }

            Destroy(other.gameObject);                                                          // destroying the collider
        }


        else if ( other.tag == "butter" )
        {
            // Removed by any zone, and only the touched object, never its parent.
            Destroy(other.gameObject);
        }
        else if ( other.tag == "milk" )
        {
            Destroy(other.gameObject);
        }
        else if ( other.tag == "ladooParent" )
        {
            Destroy(other.gameObject);
        }
        else if ( other.tag == "gudd" )
        {
            Destroy(other.gameObject);
        }
        else if (other.tag == "gheeObject")
        {
            if (this.tag == "backgroundCollider")
            {
                Destroy(other.transform.parent.gameObject);
            }
            Destroy(other.gameObject);
        }

        else if (other.tag == "butterObject")
        {
            if (this.tag == "backgroundCollider")
            {
                Destroy(other.transform.parent.gameObject);
            }
            Destroy(other.gameObject);
        }

        else if (other.tag == "guddObject")
        {
            if (this.tag == "backgroundCollider")
            {
                Destroy(other.transform.parent.gameObject);
            }
            Destroy(other.gameObject);
        }

        else if (other.tag == "milkObject")
        {
            if (this.tag == "backgroundCollider")
            {
                Destroy(other.transform.parent.gameObject);
            }
            Destroy(other.gameObject);
        }
        else if (other.tag == "lassiObject")
        {
            if (this.tag == "backgroundCollider")
            {
                Destroy(other.transform.parent.gameObject);
            }
            Destroy(other.gameObject);
        }
        
        else if ( other.gameObject.name == "Laddu")
            {
                if (this.tag == "backgroundCollider")
                {
                    Destroy(other.transform.parent.gameObject);
                }
                Destroy(other.gameObject);
            }
            else if ( other.tag == "gate")
            {
                if (this.tag == "backgroundCollider")
                {
                    Destroy(other.transform.parent.gameObject);
                }
                Destroy(other.gameObject);
            }
            else if ( other.tag == "gate2")
            {
                if (this.tag == "backgroundCollider")
                {
                    Destroy(other.transform.parent.gameObject);
                }
                Destroy(other.gameObject);
            }
            else if (other.tag == "truck")
            {
                if (this.tag == "backgroundCollider")
                {
                    Destroy(other.transform.parent.gameObject);
                }
                Destroy(other.gameObject);
            }
            else if (other.tag == "tractor")
            {
                if (this.tag == "backgroundCollider")
                {
                    Destroy(other.transform.parent.gameObject);
                }
                Destroy(other.gameObject);
            }
            else if (other.tag == "redi")
            {
                if (this.tag == "backgroundCollider")
                {
                    Destroy(other.transform.parent.gameObject);
                }
                Destroy(other.gameObject);
            }
            else if (other.tag == "trolley")
            {
                // Only the background zone removes a trolley, and then only the trolley itself;
                // other zones leave it.
                if (this.tag == "backgroundCollider")
                {
                    Destroy(other.gameObject);
                }
            }
            else if (other.tag == "scarecrow")
            {
                if (this.tag == "backgroundCollider")
                {
                    Destroy(other.transform.parent.gameObject);
                }
                Destroy(other.gameObject);
            }
            else if (other.tag == "boriEscape")
            {
                if (this.tag == "backgroundCollider")
                {
                    Destroy(other.transform.parent.gameObject);
                }
                Destroy(other.gameObject);
            }
            else if (other.tag == "boriNoEscape")
            {
                if (this.tag == "backgroundCollider")
                {
                    Destroy(other.transform.parent.gameObject);
                }
                Destroy(other.gameObject);
            }
            else if (other.tag == "tubewell")
            {
                if (this.tag == "backgroundCollider")
                {
                    Destroy(other.transform.parent.gameObject);
                }
                Destroy(other.gameObject);
            }
            else if (other.tag == "prantha")
            {
                if (this.tag == "backgroundCollider")
                {
                    Destroy(other.transform.parent.gameObject);
                }
                Destroy(other.gameObject);
            }
            else if (other.tag == "manji")
            {
                if (this.tag == "backgroundCollider")
                {
                    Destroy(other.transform.parent.gameObject);
                }
                Destroy(other.gameObject);
            }
            else if (other.tag == "gadda")
            {
                // Removed by any zone; the parent is kept.
                Destroy(other.gameObject);
            }

            else if (other.tag == "fencetankileft")
            {
                if (this.tag == "backgroundCollider")
                {
                    Destroy(other.transform.parent.gameObject);
                }
                Destroy(other.gameObject);
            }

            else if (other.tag == "fencetankiright")
            {
                if (this.tag == "backgroundCollider")
                {
                    Destroy(other.transform.parent.gameObject);
                }
                Destroy(other.gameObject);
            }
        
        else if (other.tag == "bhoond")
            {
                if (this.tag == "backgroundCollider")
                {
                    Destroy(other.transform.parent.gameObject);
                }
                Destroy(other.gameObject);
            }
            else if ( other.tag == "colliderGameOver")                            // last platform in the array
            {
                // Removes the parent in every zone, whatever this zone's tag; the collider goes
                // with it.
                Destroy(other.transform.parent.gameObject);                                                     // if meets game over platfrom destroyed
            }
            else if (other.tag == "colliderBarrierLow")  // destroying the barrier that makes player crouch
            {
                // Removed by any zone; the parent is kept.
                Destroy(other.gameObject);
            }
            #endregion DestroyersScripts
        #region EnableAndDisplaySlabs

        #region FirstSlabsEnableAndDisplay1

        else if (other.tag == "house1" || other.tag == "shopPlatform1" || other.tag == "sugarcane1" || other.tag == "villaheHouse1" || other.tag == "wheat1" || other.tag == "houseWallTreeObject1" || other.tag == "bridge1" || other.tag == "vHouse1" || other.tag == "fieldHut1")
        {
            // Deactivated, not destroyed, so the slab object is kept for recycling. First variants
            // of each slab type ask for a random next slab; variants 2 to 4 below go through
            // nextSlabs instead.
            other.gameObject.SetActive(false);                                                                 // when it passes the slab the slab will be inActive
            platformRandomGeneration();                                                                   // generation of slab

        }
        #endregion FirstSlabsEnableAndDisplay1

        #region ShortSlabsEnableAndDisplayAllSlabs

        else if ( other.tag == "house2" || other.tag == "house3" || other.tag == "house4" ) 
        {
            other.gameObject.SetActive(false);                                                               // when it passes the slab the slab will be inActive
            platformGeneration();                                                                        // generation of slab
        }

        //**************************************************************************
        else if (other.tag == "shopPlatform2" || other.tag == "shopPlatform3" || other.tag == "shopPlatform4")
        {
            other.gameObject.SetActive(false);                                                               // when it passes the slab the slab will be inActive
            platformGeneration();                                                                        // generation of slab
        }
        //**************************************************************************    

        else if (other.tag == "sugarcane2" || other.tag == "sugarcane3" || other.tag == "sugarcane4")
        {
            other.gameObject.SetActive(false);                                                               // when it passes the slab the slab will be inActive
            platformGeneration();                                                                        // generation of slab
        }

        //**************************************************************************
        else if (other.tag == "villaheHouse2" || other.tag == "villaheHouse3" || other.tag == "villaheHouse4")
        {
            other.gameObject.SetActive(false);                                                               // when it passes the slab the slab will be inActive
            platformGeneration();                                                                        // generation of slab
        }

        //**************************************************************************
        else if (other.tag == "wheat2" || other.tag == "wheat3" || other.tag == "wheat4")
        {
            other.gameObject.SetActive(false);                                                               // when it passes the slab the slab will be inActive
            platformGeneration();                                                                        // generation of slab
        }
        //**************************************************************************
        else if (other.tag == "houseWallTreeObject2" || other.tag == "houseWallTreeObject3" || other.tag == "houseWallTreeObject4")
        {
            other.gameObject.SetActive(false);                                                               // when it passes the slab the slab will be inActive
            platformGeneration();                                                                        // generation of slab
        }
        //**************************************************************************
        else if (other.tag == "bridge2" || other.tag == "bridge3" || other.tag == "bridge4")
        {
            other.gameObject.SetActive(false);                                                               // when it passes the slab the slab will be inActive
            platformGeneration();                                                                        // generation of slab
        }
        //**************************************************************************
        else if (other.tag == "vHouse2" || other.tag == "vHouse3" || other.tag == "vHouse4")
        {
            other.gameObject.SetActive(false);                                                               // when it passes the slab the slab will be inActive
            platformGeneration();                                                                        // generation of slab
        }

        else if (other.tag == "fieldHut2" || other.tag == "fieldHut3" || other.tag == "fieldHut4")
        {
            other.gameObject.SetActive(false);                                                               // when it passes the slab the slab will be inActive
            platformGeneration();                                                                        // generation of slab
        }

        #endregion ShortSlabsEnableAndDisplayAllSlabs

        #region SpecialSlabEnableAndDisplayAllSlabs

        else if (other.tag == "specialSlab1")
        {
            // "specialSlab1" takes the nextSlabs path, not the random one used by the other first
            // variants.
            other.gameObject.SetActive(false);                                                                 // when it passes the slab the slab will be inActive
            platformGeneration();                                                                         // generation of slab
        }
        else if (other.tag == "specialSlab")
        {
            // Only the background zone hides the parent, but every zone that touches a
            // "specialSlab" requests a new slab.
            if (this.tag == "backgroundCollider")        // if the player is passing through platfrom then the background track will be destroyed
            {
                other.transform.parent.gameObject.SetActive(false);                                     // destroying the platform
            }
            platformGeneration();                                                                       // generation of slab
        }
        #endregion SpecialSlabEnableAndDisplayAllSlabs

        #endregion EnableAndDisplaySlabs
     
        #region DestroyingTrackAndSlabAfterPassingThem
        // destroying tracks
        else if (other.tag == "mainslab")
        {
            // The parent is destroyed while the collider is only deactivated. The deferred destroy
            // still removes the hidden child at frame end. Any zone lays a new slab here.
            if (this.tag == "backgroundCollider")        // if the player is passing through platfrom then the background track will be destroyed
            {
                Destroy(other.transform.parent.gameObject);                                     // destroying the platform
            }
            other.gameObject.SetActive(false);
            platformGeneration();
        }
        else if (other.tag == "junction")
        {
            // Parked at a fixed world position before being hidden, so it sits there if activated
            // again. No new slab is requested for a junction.
            other.gameObject.transform.position = new Vector3(0.02f, 0f, 6.595f);
            other.gameObject.SetActive(false);
        }
        else if (other.tag == "pothole")
        {
            if (this.tag == "backgroundCollider")        // if the player is passing through platfrom then the background track will be destroyed
            {
                Destroy(other.transform.parent.gameObject);                                     // destroying the platform
            }
            other.gameObject.SetActive(false);
            platformGeneration();
        }

        else if (other.tag == "mountainleft")
        {
            // Only the parent is moved to a fixed world position. Nothing is destroyed or hidden,
            // and no slab is requested.
            other.transform.parent.gameObject.transform.position = new Vector3(-3.03f, -2.28f, 24.96f);
        }

        #endregion DestroyingTrackAndSlabAfterPassingThem

        #region DestroyingMeteroite
        else if (other.gameObject.name == "Plane.006")
        {
            // Left in place while the shield is on and destroyed only when it is off.
            // GameManager.Instance must exist before this runs.
            if (GameManager.Instance.isShieldOn)
            {
            }
            else
            {
                Destroy(other.gameObject);
            }
        }

        else if ( other.gameObject.name == "Powerup(Clone)" )
        {
            // Unity names instantiated copies "<prefab>(Clone)", so this matches copies of a
            // prefab named "Powerup", not a scene object of that name.
            Destroy(other.gameObject);
        }
        #endregion DestroyingMeteroite
    }

}
