/*
 * Places obstacles and pickups ahead of the player at a fixed z on a timer, across three lanes
 * told apart by hardcoded x positions. Each spawn cycle, Update either places a moving-vehicle
 * pattern, arms one for the next cycle through the "showMoving" preference, or fills lanes with up
 * to two spawnObjects calls plus spawnthirdColumn. These share the lane flags, lanesLeft,
 * canEscape and the "3lanes" preference to track taken lanes, and Update clears them when the
 * cycle ends. A second timer drops AirLadoo objects from a limited package count during milk mode,
 * and spawnObjects steps a stored city counter as the score grows.
 */
using UnityEngine;

public class SpawnObstacleScript : MonoBehaviour
{
    public GameObject BusObstacle;
    public GameObject gateObstacle;
    public GameObject gate2Obstacle;

    public GameObject junction;

    public GameObject amr;
    public GameObject kapu;
    public GameObject jal;
    public GameObject phg;
    public GameObject banga;
    public GameObject nawan;
    public GameObject balac;
    public GameObject ropar;
    public GameObject mohali;
    public GameObject chd;

    public GameObject tankiFenceLeft;
    public GameObject tankiFenceRight;

    public GameObject TruckObstacle;
    public GameObject manjiObtsacle;
    public GameObject bhoondObstacle;
    public GameObject scarecrowObstacle;
    public GameObject boriEscape;
    public GameObject boriNoEscape;
    public GameObject tubeWellObstacle;
    public GameObject BarrierHighObstacle;
    public GameObject BarrierLowObstacle;
    public GameObject TractorObstacle;
    public GameObject GaddaObstacle;
    public GameObject RediObstacle;
    public GameObject RediSideObstacle;
    public GameObject trolleyObstacle;


    public GameObject powerupLassi;
    public GameObject powerupGudd;
    public GameObject powerupButter;
    public GameObject powerupMilk;
    public GameObject powerupGhee;
    public GameObject pranthas;

    public GameObject AirLadoo;

    /// <summary>
    /// Every spawned object is placed at this z. Lanes differ only in x, which is hardcoded
    /// throughout: -0.123 goes with lane1, -0.029 with lane2 and 0.058 with lane3. This matches how
    /// GetLaneAxis and spawnthirdColumn set the flags.
    /// </summary>
    public float generation_z_axis;
    public float generation_y_axis = 0;
    /// <summary>
    /// Both timers grow by Time.deltaTime each frame. When one passes its cycle, the cycle length
    /// is subtracted rather than the timer being zeroed, so any overshoot carries into the next
    /// cycle.
    /// </summary>
    float timeElapsed = 0f;
    float timeElapsedAir = 0f;
    /// <summary>
    /// Read from GameManager only once, in Start.
    /// </summary>
    float spawnCycle;
    /// <summary>
    /// Seconds between AirLadoo drops while milk mode is on.
    /// </summary>
    float spawnAirLadooCycle = 2.3f;

    /// <summary>
    /// Flipped at the end of every spawn cycle.
    /// </summary>
    bool spawnPowerup = true;

    /// <summary>
    /// Per-cycle lane occupancy: 0 means free and 1 means something was placed there this cycle.
    /// GetLaneAxis, SetLaneAxis, the truck and tractor branches and the full-width obstacles set
    /// them; spawnthirdColumn and getlaneStatus read them to find a free lane.
    /// </summary>
    int lane1 = 0;
    int lane2 = 0;
    int lane3 = 0;
    /// <summary>
    /// Lanes spawnObjects still has to fill this cycle, starting at 3. It drops by 1 for a
    /// single-lane obstacle, by 3 for a full-width one and by 2 in the second-placement branch.
    /// With canEscape set, a value of 0 matches no placement branch.
    /// </summary>
    int lanesLeft = 3;
    /// <summary>
    /// Scratch counter for getlaneStatus.
    /// </summary>
    int lanestatus = 1;
    /// <summary>
    /// False until spawnObjects has placed the cycle's first obstacle. Once it is true, the next
    /// spawnObjects call takes the branch that places a second obstacle based on lanesLeft.
    /// </summary>
    bool canEscape = false;
    int lastModRandomTry = 0;

    // Use this for initialization
    void Awake()
    {
        // Starts each run with all lanes free, so the first cycle's lane checks see an empty road.
        lane1 = 0;
        lane2 = 0;
        lane3 = 0;
        lanesLeft = 3;
    }

    void Start()
    {
        print("I AM CALLED ONE TIME");
        // The spawn interval is taken here; Update does not re-read it from GameManager.
        spawnCycle = GameManager.Instance.spawnCycle;

        // The junction and all ten city objects start hidden; spawnObjects shows them once the
        // score reaches a threshold.
        junction.SetActive(false);

        amr.SetActive(false);
        kapu.SetActive(false);
        jal.SetActive(false);
        phg.SetActive(false);
        banga.SetActive(false);
        nawan.SetActive(false);
        balac.SetActive(false);
        ropar.SetActive(false);
        mohali.SetActive(false);
        chd.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Nothing spawns and neither timer advances while the game is over or "MAINDONE" is "no".
        // Because the return comes before the timers grow, a pause there does not build up a
        // backlog of cycles.
        if (GameManager.Instance.isGameOver == true)
        {
            return;
        }

        if (PlayerPrefs.GetString("MAINDONE") == "no")
        {
            return;
        }

        // This is a one-shot request from the game manager. The drop timer restarts and the flag
        // is cleared, so the next AirLadoo comes a full 2.3 seconds of unpaused play later.
        if (GameManager.Instance.isMilkInitialise == true)
        {
            timeElapsedAir = 0f;
            GameManager.Instance.isMilkInitialise = false;
        }

        timeElapsed += Time.deltaTime;
        timeElapsedAir += Time.deltaTime;

        // The air timer keeps growing while milk mode is off. If milk mode came on without the
        // isMilkInitialise reset above, the built-up value would exceed the cycle for many frames,
        // and a drop would follow on each of them, limited by the package count.
        if (timeElapsedAir > spawnAirLadooCycle && GameManager.Instance.isMilkOn == true)
        {            
            // The cycle is consumed below even when no packages remain, so an empty count skips
            // drops without letting the timer build up.
            if (GameManager.Instance.ladooPacakges > 0)
            {
                GameObject airLadooObject = GameObject.Instantiate(AirLadoo) as GameObject;
                GameManager.Instance.ladooPacakges--;

                // Random.Range with int arguments excludes the upper bound, so this picks 1, 2 or
                // 3 with equal odds, and the default -0.052 is always replaced.
                int randomLane = Random.Range(1, 4);
                float laneAxis = -0.052f;

                if (randomLane == 1)
                {
                    laneAxis = -0.123f;
                }
                else if (randomLane == 2)
                {
                    laneAxis = 0.058f;
                }
                else
                {
                    laneAxis = -0.029f;
                }

                // Drops sit at y 0.15, higher than the y values given to ground obstacles in this
                // class, which are around -0.1.
                airLadooObject.transform.position = new Vector3(laneAxis, 0.15f, generation_z_axis);
            }

            timeElapsedAir -= spawnAirLadooCycle;
        }

        if (timeElapsed > spawnCycle)
        {
            // Draws 1 to 9. Only the value 2 matters here: it arms a moving pattern for the next
            // cycle, a 1 in 9 chance whenever none is pending.
            int randomObjectsToSpawn = Random.Range(1, 10);
            // A pending moving pattern is placed and the flag is cleared at once, so one moving
            // pattern follows each arming. This cycle then skips the usual spawnObjects and
            // spawnthirdColumn placement.
            if (PlayerPrefs.GetString("showMoving") == "yes")
            {
		PlayerPrefs.SetString("showMoving", "no");
		// Draws 1 to 4: 4 places a bus, 3 a truck, and 1 or 2 a pair of bhoondObstacle objects.
		// The pair is therefore twice as likely as either vehicle.
		int randomLaneMoving = Random.Range(1, 5);
		GameObject spawnedObject;
		if (randomLaneMoving >= 4)
		{
		     float laneAxis = 0.0035f;
		     // The bus is placed if lane1 and lane2 are free, or else if lane2 and lane3 are free.
		     // In both cases it sits at x 0.0035 and sets no lane flags.
		     if(lane1 == 0 && lane2 == 0)
		     {
			spawnedObject = GameObject.Instantiate(BusObstacle) as GameObject;
			spawnedObject.transform.position = new Vector3(laneAxis, -0.117f, generation_z_axis);
			 print ("YAB TO YEH11");
		     }
		     else if(lane2 == 0 && lane3 == 0)
		     {	
		            spawnedObject = GameObject.Instantiate(BusObstacle) as GameObject;
			spawnedObject.transform.position = new Vector3(laneAxis, -0.117f, generation_z_axis);
		     }
		}
		else if(randomLaneMoving == 3)
		{
		     float laneAxis = 0.038f;
		     // With lane1 and lane2 free, the truck goes to x -0.076, halfway between those two
		     // lanes, and marks both. Otherwise, with lane2 and lane3 free, it goes to x 0.038 and
		     // marks those two.
		     if(lane1 == 0 && lane2 == 0)
		     {
			spawnedObject = GameObject.Instantiate(TruckObstacle) as GameObject;
			// Here and in most branches below, the prefab's own y is kept and only x and z are
			// set. Where a y is written instead, it is a fixed height for that prefab.
			var spawnedPosition = spawnedObject.transform.position;
			laneAxis = -0.076f;
			lane1 = 1;
			lane2 = 1;
			spawnedObject.transform.position = new Vector3(laneAxis, spawnedPosition.y, generation_z_axis);
			 print ("YAB TO YEH11");
		     }
		     else if(lane2 == 0 && lane3 == 0)
		     {	
		            spawnedObject = GameObject.Instantiate(TruckObstacle) as GameObject;
			var spawnedPosition = spawnedObject.transform.position;
			laneAxis = 0.038f;
			lane2 = 1;
			lane3 = 1;
			spawnedObject.transform.position = new Vector3(laneAxis, spawnedPosition.y, generation_z_axis);
		     }
		}
		else if(randomLaneMoving <= 2)
		{	
		    float LaneAxis1, LaneAxis2;
		
		    // Picks one of three lane pairs with equal odds: lane1 and lane3, lane3 and lane2, or
		    // lane2 and lane1. Two different lanes get an object and one is left open; these two
		    // objects set no lane flags.
		    int randomLaneMoving2 = Random.Range(1, 4);

		    if(randomLaneMoving2 == 1)
		    {
			LaneAxis1 = -0.123f;
			LaneAxis2 = 0.058f;
		    }
		    else if(randomLaneMoving2 == 2)
		    {
			LaneAxis1 = 0.058f;
			LaneAxis2 = -0.029f;
		    }
		    else
		    {
			LaneAxis1 = -0.029f;
			LaneAxis2 = -0.123f;
		    }

		    GameObject Car1Object = GameObject.Instantiate(bhoondObstacle) as GameObject;
		    var Car1ObjectPosition = Car1Object.transform.position;
		    Car1Object.transform.position = new Vector3(LaneAxis1, Car1ObjectPosition.y, generation_z_axis);

		    GameObject Car2Object = GameObject.Instantiate(bhoondObstacle) as GameObject;
		    var Car2ObjectPosition = Car2Object.transform.position;
		    Car2Object.transform.position = new Vector3(LaneAxis2, Car2ObjectPosition.y, generation_z_axis);
		    
		}

            }
            else if (randomObjectsToSpawn == 2)
            {
                // Nothing spawns this cycle; the preference makes the next cycle place a moving
                // pattern instead of the usual obstacles.
                PlayerPrefs.SetString("showMoving", "yes");
            }
	    else{

		    // "3lanes" is cleared before spawnObjects runs, so only a full-width obstacle placed
		    // in this cycle can make spawnthirdColumn skip its placement.
		    PlayerPrefs.SetString("3lanes", "no");
		    spawnObjects();
		    // While "bulletActivated" is "yes", only the first obstacle is placed. Otherwise a
		    // second spawnObjects call adds one chosen by lanesLeft, and spawnthirdColumn then
		    // targets the first lane still marked free. That order matters because
		    // spawnthirdColumn reads the flags and "3lanes" that these calls just set.
		    if (PlayerPrefs.GetString("bulletActivated") != "yes")
		    {
			spawnObjects();
			spawnthirdColumn();
		    }
	    }

            // Resetting the shared lane state here lets the next cycle's first spawnObjects call
            // take the canEscape false branch again, with all three lanes free.
            canEscape = false;
            lane1 = 0;
            lane2 = 0;
            lane3 = 0;
            lanesLeft = 3;
            timeElapsed -= spawnCycle;
            spawnPowerup = !spawnPowerup;
        }
    }

    /// <summary>
    /// Adds one more obstacle in the first free lane, checking lane1, lane2, then lane3, unless a
    /// full-width obstacle set "3lanes" to "yes" this cycle. It does not mark the lane it uses.
    /// Because it is public, a call outside the cycle works from whatever flags are current.
    /// </summary>
    public void spawnthirdColumn()
    {
        //Spawn Themed Obstacles

        //Only if we arent in escape From An Object
        print("======== >>>>> ---------- " + lanesLeft);
        if (PlayerPrefs.GetString("3lanes") == "no")
        {
            // Draws 1 to 4: 1 places a high barrier, 2 a RediSideObstacle at fixed y -0.1255, and
            // 4 a low barrier. A 3 places nothing, leaving the lane open one time in four.
            int randomObjectsToSpawn = Random.Range(1, 5);

            // If every flag is set, none of the checks below matches and this fallback x of -0.052
            // is used.
            float laneToInitialise = -0.052f;

            GameObject spawnedObject;

            if (lane1 == 0)
            {
                laneToInitialise = -0.123f;
            }
            else if (lane2 == 0)
            {
                laneToInitialise = -0.029f;
            }
            else if (lane3 == 0)
            {
                laneToInitialise = 0.058f;
            }

            if (randomObjectsToSpawn == 1)
            {
                spawnedObject = GameObject.Instantiate(BarrierHighObstacle) as GameObject;
                var spawnedPosition = spawnedObject.transform.position;
                spawnedObject.transform.position = new Vector3(laneToInitialise, spawnedPosition.y, generation_z_axis);
            }
            else if (randomObjectsToSpawn == 2)
            {
                spawnedObject = GameObject.Instantiate(RediSideObstacle) as GameObject;
                spawnedObject.transform.position = new Vector3(laneToInitialise, -0.1255f, generation_z_axis);
            }
	    else if (randomObjectsToSpawn >= 4)
            {
                spawnedObject = GameObject.Instantiate(BarrierLowObstacle) as GameObject;
                var spawnedPosition = spawnedObject.transform.position;
                spawnedObject.transform.position = new Vector3(laneToInitialise, spawnedPosition.y, generation_z_axis);
            }
        }

    }

    /// <summary>
    /// Chooses a random lane for a single-lane obstacle, marks its flag and returns its x. The draw
    /// is 1 to 4, and both 3 and 4 fall to the last branch, so lane2 at x -0.029 comes up half the
    /// time and lane1 and lane3 a quarter each. It does not check whether the lane is already
    /// marked.
    /// </summary>
    public float GetLaneAxis()
    {
        int randomLane = Random.Range(1, 5);
        float laneAxis = -0.052f;

        if (randomLane == 1)
        {
            laneAxis = -0.123f;
            lane1 = 1;
        }
        else if (randomLane == 2)
        {
            laneAxis = 0.058f;
            lane3 = 1;
        }
        else
        {
            laneAxis = -0.029f;
            lane2 = 1;
        }

        return laneAxis;
    }

    /// <summary>
    /// Maps a lane number to its x and marks a flag: 1 gives -0.123 and lane1, and 2 gives 0.058
    /// and lane3. Any other number, including the 4 that getlaneStatus returns when all lanes are
    /// taken, gives -0.029 and lane2.
    /// </summary>
    public float SetLaneAxis(int laneNumber)
    {
        float laneAxis = -0.052f;

        if (laneNumber == 1)
        {
            laneAxis = -0.123f;
            lane1 = 1;
        }
        else if (laneNumber == 2)
        {
            laneAxis = 0.058f;
            lane3 = 1;
        }
        else
        {
            laneAxis = -0.029f;
            lane2 = 1;
        }

        return laneAxis;
    }

    /// <summary>
    /// Places one obstacle for the current cycle, after first checking whether the score has
    /// reached the next city threshold. While canEscape is false, the call places the cycle's first
    /// obstacle, covering one lane or all of them. A later call places a second obstacle according
    /// to lanesLeft.
    /// </summary>
    void spawnObjects()
    {
        //Spawn muh objects
        if (PlayerPrefs.GetInt("scores") >= 5000 && PlayerPrefs.GetInt("cityNumber") == 1)
        {
            // The city steps forward only when the stored score reaches the threshold for the
            // current cityNumber, and the else-if chain allows one step per call. For example,
            // with score 30000 and cityNumber 1, this call moves to 2 and the next call moves to
            // 3. A missing "cityNumber" key reads as 0 from PlayerPrefs.GetInt, which matches no
            // branch.
            PlayerPrefs.SetInt("cityNumber", 2);
            PlayerPrefs.SetString("isJunctionArrived", "no");

            // Each step shows the junction and exactly one of the ten city objects, hiding the
            // other nine, and resets "isJunctionArrived" to "no".
            junction.SetActive(true);

            amr.SetActive(true);
            kapu.SetActive(false);
            jal.SetActive(false);
            phg.SetActive(false);
            banga.SetActive(false);
            nawan.SetActive(false);
            balac.SetActive(false);
            ropar.SetActive(false);
            mohali.SetActive(false);
            chd.SetActive(false);

        }
        else if (PlayerPrefs.GetInt("scores") >= 25000 && PlayerPrefs.GetInt("cityNumber") == 2)
        {
            // Thresholds rise with each city: 25000 for 3, then 50000, 100000, 170000, 260000,
            // 370000, 500000, 670000, and 840000 for 11. The single active object moves one place
            // along the list at each step.
            PlayerPrefs.SetInt("cityNumber", 3);
            PlayerPrefs.SetString("isJunctionArrived", "no");

            junction.SetActive(true);

            amr.SetActive(false);
            kapu.SetActive(true);
            jal.SetActive(false);
            phg.SetActive(false);
            banga.SetActive(false);
            nawan.SetActive(false);
            balac.SetActive(false);
            ropar.SetActive(false);
            mohali.SetActive(false);
            chd.SetActive(false);

        }
        else if (PlayerPrefs.GetInt("scores") >= 50000 && PlayerPrefs.GetInt("cityNumber") == 3)
        {
            PlayerPrefs.SetInt("cityNumber", 4);
            PlayerPrefs.SetString("isJunctionArrived", "no");

            junction.SetActive(true);

            amr.SetActive(false);
            kapu.SetActive(false);
            jal.SetActive(true);
            phg.SetActive(false);
            banga.SetActive(false);
            nawan.SetActive(false);
            balac.SetActive(false);
            ropar.SetActive(false);
            mohali.SetActive(false);
            chd.SetActive(false);

        }
        else if (PlayerPrefs.GetInt("scores") >= 100000 && PlayerPrefs.GetInt("cityNumber") == 4)
        {
            PlayerPrefs.SetInt("cityNumber", 5);
            PlayerPrefs.SetString("isJunctionArrived", "no");

            junction.SetActive(true);

            amr.SetActive(false);
            kapu.SetActive(false);
            jal.SetActive(false);
            phg.SetActive(true);
            banga.SetActive(false);
            nawan.SetActive(false);
            balac.SetActive(false);
            ropar.SetActive(false);
            mohali.SetActive(false);
            chd.SetActive(false);

        }
        else if (PlayerPrefs.GetInt("scores") >= 170000 && PlayerPrefs.GetInt("cityNumber") == 5)
        {
            PlayerPrefs.SetInt("cityNumber", 6);
            PlayerPrefs.SetString("isJunctionArrived", "no");

            junction.SetActive(true);

            amr.SetActive(false);
            kapu.SetActive(false);
            jal.SetActive(false);
            phg.SetActive(false);
            banga.SetActive(true);
            nawan.SetActive(false);
            balac.SetActive(false);
            ropar.SetActive(false);
            mohali.SetActive(false);
            chd.SetActive(false);

        }
        else if (PlayerPrefs.GetInt("scores") >= 260000 && PlayerPrefs.GetInt("cityNumber") == 6)
        {
            PlayerPrefs.SetInt("cityNumber", 7);
            PlayerPrefs.SetString("isJunctionArrived", "no");

            junction.SetActive(true);

            amr.SetActive(false);
            kapu.SetActive(false);
            jal.SetActive(false);
            phg.SetActive(false);
            banga.SetActive(false);
            nawan.SetActive(true);
            balac.SetActive(false);
            ropar.SetActive(false);
            mohali.SetActive(false);
            chd.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("scores") >= 370000 && PlayerPrefs.GetInt("cityNumber") == 7)
        {
            PlayerPrefs.SetInt("cityNumber", 8);
            PlayerPrefs.SetString("isJunctionArrived", "no");

            junction.SetActive(true);

            amr.SetActive(false);
            kapu.SetActive(false);
            jal.SetActive(false);
            phg.SetActive(false);
            banga.SetActive(false);
            nawan.SetActive(false);
            balac.SetActive(true);
            ropar.SetActive(false);
            mohali.SetActive(false);
            chd.SetActive(false);

        }
        else if (PlayerPrefs.GetInt("scores") >= 500000 && PlayerPrefs.GetInt("cityNumber") == 8)
        {
            PlayerPrefs.SetInt("cityNumber", 9);
            PlayerPrefs.SetString("isJunctionArrived", "no");

            junction.SetActive(true);

            amr.SetActive(false);
            kapu.SetActive(false);
            jal.SetActive(false);
            phg.SetActive(false);
            banga.SetActive(false);
            nawan.SetActive(false);
            balac.SetActive(false);
            ropar.SetActive(true);
            mohali.SetActive(false);
            chd.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("scores") >= 670000 && PlayerPrefs.GetInt("cityNumber") == 9)
        {
            PlayerPrefs.SetInt("cityNumber", 10);
            PlayerPrefs.SetString("isJunctionArrived", "no");

            junction.SetActive(true);

            amr.SetActive(false);
            kapu.SetActive(false);
            jal.SetActive(false);
            phg.SetActive(false);
            banga.SetActive(false);
            nawan.SetActive(false);
            balac.SetActive(false);
            ropar.SetActive(false);
            mohali.SetActive(true);
            chd.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("scores") >= 840000 && PlayerPrefs.GetInt("cityNumber") == 10)
        {
            PlayerPrefs.SetInt("cityNumber", 11);
            PlayerPrefs.SetString("isJunctionArrived", "no");

            junction.SetActive(true);

            amr.SetActive(false);
            kapu.SetActive(false);
            jal.SetActive(false);
            phg.SetActive(false);
            banga.SetActive(false);
            nawan.SetActive(false);
            balac.SetActive(false);
            ropar.SetActive(false);
            mohali.SetActive(false);
            chd.SetActive(true);
        }

        // This is the second placement in the cycle; which branch runs depends on how many lanes
        // the first placement left.
        if (canEscape == true)
        {
            if (lanesLeft == 1)
            {
                lanesLeft = lanesLeft - 1;

                int randomObjectsToSpawn = Random.Range(1, 10);
                // The draw is replaced with 8, so this branch places trolleyObstacle.
                randomObjectsToSpawn = 8;

                GameObject spawnedObject = null;

                if (randomObjectsToSpawn == 1 || randomObjectsToSpawn == 2)
                {
                    spawnedObject = GameObject.Instantiate(TractorObstacle) as GameObject;
                    var spawnedPosition = spawnedObject.transform.position;
                    // getlaneStatus returns the number of the first free lane, and SetLaneAxis
                    // turns that number into an x and marks the flag it maps to, so each placement
                    // here also updates the lane state.
                    spawnedObject.transform.position = new Vector3(SetLaneAxis(getlaneStatus()), spawnedPosition.y, generation_z_axis);
                }
                else if (randomObjectsToSpawn == 3)
                {
                    spawnedObject = GameObject.Instantiate(RediObstacle) as GameObject;
                    spawnedObject.transform.position = new Vector3(SetLaneAxis(getlaneStatus()), -0.13f, generation_z_axis);
                }
                else if (randomObjectsToSpawn == 4)
                {
                    spawnedObject = GameObject.Instantiate(GaddaObstacle) as GameObject;
                    spawnedObject.transform.position = new Vector3(SetLaneAxis(getlaneStatus()), -0.1038f, generation_z_axis);
                }
                else if (randomObjectsToSpawn == 5)
                {
                    spawnedObject = GameObject.Instantiate(manjiObtsacle) as GameObject;
                    var spawnedPosition = spawnedObject.transform.position;
                    spawnedObject.transform.position = new Vector3(SetLaneAxis(getlaneStatus()), spawnedPosition.y, generation_z_axis);
                }
                else if (randomObjectsToSpawn == 6)
                {
                    spawnedObject = GameObject.Instantiate(BarrierHighObstacle) as GameObject;
                    var spawnedPosition = spawnedObject.transform.position;
                    spawnedObject.transform.position = new Vector3(SetLaneAxis(getlaneStatus()), spawnedPosition.y, generation_z_axis);
                }
                else if (randomObjectsToSpawn == 7)
                {
                    spawnedObject = GameObject.Instantiate(RediSideObstacle) as GameObject;
                    spawnedObject.transform.position = new Vector3(SetLaneAxis(getlaneStatus()), -0.1255f, generation_z_axis);
                }
                else if (randomObjectsToSpawn == 8)
                {
                    spawnedObject = GameObject.Instantiate(trolleyObstacle) as GameObject;
                    var spawnedPosition = spawnedObject.transform.position;
                    spawnedObject.transform.position = new Vector3(SetLaneAxis(getlaneStatus()), spawnedPosition.y, generation_z_axis);
                }
                else if (randomObjectsToSpawn >= 9)
                {
                    spawnedObject = GameObject.Instantiate(boriNoEscape) as GameObject;
                    var spawnedPosition = spawnedObject.transform.position;
                    spawnedObject.transform.position = new Vector3(SetLaneAxis(getlaneStatus()), spawnedPosition.y, generation_z_axis);
                }
            }
            else if (lanesLeft == 2)
            {
                // Reached after one single-lane obstacle. lanesLeft drops to 0, so a further
                // spawnObjects call in the same cycle places nothing; one obstacle is placed
                // below.
                lanesLeft = lanesLeft - 2;

                // Draws 1 to 6 with equal odds: tractor, boriNoEscape, RediObstacle,
                // scarecrowObstacle, trolleyObstacle or GaddaObstacle.
                int randomObjectsToSpawn = Random.Range(1, 7);

                if (randomObjectsToSpawn == 1)
                {
                    float laneAxis = 0.029f;

                    // The tractor goes to x -0.119 if lane1 is free, or else to x 0.061 if lane3
                    // is free. Failing both, it goes to x 0.029, and that case also marks lane1.
                    if (lane1 == 0)
                    {
                        GameObject spawnedObject = GameObject.Instantiate(TractorObstacle) as GameObject;
                        var spawnedPosition = spawnedObject.transform.position;
                        laneAxis = -0.119f;
                        lane1 = 1;
                        spawnedObject.transform.position = new Vector3(laneAxis, spawnedPosition.y, generation_z_axis);
                        print("YAB TO YEH11");
                    }
                    else if (lane3 == 0)
                    {
                        GameObject spawnedObject = GameObject.Instantiate(TractorObstacle) as GameObject;
                        var spawnedPosition = spawnedObject.transform.position;
                        laneAxis = 0.061f;
                        lane3 = 1;
                        spawnedObject.transform.position = new Vector3(laneAxis, spawnedPosition.y, generation_z_axis);
                    }
                    else
                    {
                        GameObject spawnedObject = GameObject.Instantiate(TractorObstacle) as GameObject;
                        var spawnedPosition = spawnedObject.transform.position;
                        laneAxis = 0.029f;
                        lane1 = 1;
                        spawnedObject.transform.position = new Vector3(laneAxis, spawnedPosition.y, generation_z_axis);
                    }
                }
                else if (randomObjectsToSpawn == 2)
                {
                    {

                        GameObject spawnedObject = GameObject.Instantiate(boriNoEscape) as GameObject;
                        var spawnedPosition = spawnedObject.transform.position;
                        // boriNoEscape here, and trolleyObstacle below, sit 0.009 lower than the
                        // prefab's own y.
                        spawnedObject.transform.position = new Vector3(SetLaneAxis(getlaneStatus()), spawnedPosition.y - 0.009f, generation_z_axis);
                    }
                }
                else if (randomObjectsToSpawn == 3)
                {
                    GameObject spawnedObject = GameObject.Instantiate(RediObstacle) as GameObject;
                    spawnedObject.transform.position = new Vector3(SetLaneAxis(getlaneStatus()), -0.13f, generation_z_axis);
                }
                else if (randomObjectsToSpawn == 4)
                {
                    GameObject spawnedObject = GameObject.Instantiate(scarecrowObstacle) as GameObject;
                    spawnedObject.transform.position = new Vector3(SetLaneAxis(getlaneStatus()), -0.112f, generation_z_axis);
                }
                else if (randomObjectsToSpawn == 5)
                {
                    GameObject spawnedObject = GameObject.Instantiate(trolleyObstacle) as GameObject;
                    var spawnedPosition = spawnedObject.transform.position;
                    spawnedObject.transform.position = new Vector3(SetLaneAxis(getlaneStatus()), spawnedPosition.y - 0.009f, generation_z_axis);

                }
                else if (randomObjectsToSpawn >= 6)
                {
                    GameObject spawnedObject = GameObject.Instantiate(GaddaObstacle) as GameObject;
                    spawnedObject.transform.position = new Vector3(SetLaneAxis(getlaneStatus()), -0.1038f, generation_z_axis);
                }
            }
            else if (lanesLeft == 3)
            {
                print("WTF!!!");
            }
        }
        else if (canEscape == false)
        {
            // This is the first placement in the cycle. The draw is 1 to 14, and every value
            // places something, updates lanesLeft and sets canEscape. Value 1, and two of the
            // three outcomes of value 2, block all lanes: 1/14 + (1/14)(2/3) = 5/42, about 12
            // percent. The rest block one lane through GetLaneAxis.
            int randomObjectsToSpawn = Random.Range(1, 15);
            if (randomObjectsToSpawn == 1)
            {
                GameObject spawnedObject = GameObject.Instantiate(BarrierLowObstacle) as GameObject;
                // The full-width low barrier uses its own fixed x and y instead of a lane x, and
                // marks all three lanes.
                spawnedObject.transform.position = new Vector3(-0.037054f, -0.11999f, generation_z_axis);
                lane1 = 1;
                lane2 = 1;
                lane3 = 1;
                lanesLeft = lanesLeft - 3;
                canEscape = true;
                // Setting "3lanes" to "yes" makes spawnthirdColumn skip. With lanesLeft at 0, a
                // second spawnObjects call places nothing, so this obstacle is the only one in its
                // cycle.
                PlayerPrefs.SetString("3lanes", "yes");
            }
            else if (randomObjectsToSpawn == 2)
            {
                // Draws 1 to 3: gateObstacle and gate2Obstacle each block all lanes at fixed
                // positions, while 3 falls back to a single RediObstacle in a random lane.
                int randomGate = Random.Range(1, 4);

                if (randomGate == 1)
                {
                    GameObject spawnedObject = GameObject.Instantiate(gateObstacle) as GameObject;
                    spawnedObject.transform.position = new Vector3(0.058f, 0.185f, generation_z_axis);

                    lane1 = 1;
                    lane2 = 1;
                    lane3 = 1;
                    lanesLeft = lanesLeft - 3;
                    canEscape = true;
                    PlayerPrefs.SetString("3lanes", "yes");

                }
                else if (randomGate == 2)
                {
                    GameObject spawnedObject = GameObject.Instantiate(gate2Obstacle) as GameObject;
                    spawnedObject.transform.position = new Vector3(-0.029f, -0.123f, generation_z_axis);

                    lane1 = 1;
                    lane2 = 1;
                    lane3 = 1;
                    lanesLeft = lanesLeft - 3;
                    canEscape = true;
                    PlayerPrefs.SetString("3lanes", "yes");
                }
                else
                {
                    GameObject spawnedObject = GameObject.Instantiate(RediObstacle) as GameObject;
                    var spawnedPosition = spawnedObject.transform.position;
                    // GetLaneAxis both returns the x and marks the chosen lane. That mark is what
                    // lets spawnthirdColumn and getlaneStatus treat the lane as taken later in the
                    // cycle.
                    spawnedObject.transform.position = new Vector3(GetLaneAxis(), spawnedPosition.y, generation_z_axis);

                    lanesLeft = lanesLeft - 1;
                    canEscape = true;
                }
            }
            else if (randomObjectsToSpawn == 3)
            {
                GameObject spawnedObject = GameObject.Instantiate(boriEscape) as GameObject;
                var spawnedPosition = spawnedObject.transform.position;
                spawnedObject.transform.position = new Vector3(GetLaneAxis(), spawnedPosition.y, generation_z_axis);

                lanesLeft = lanesLeft - 1;
                canEscape = true;
            }
            else if (randomObjectsToSpawn == 4)
            {
                GameObject spawnedObject = GameObject.Instantiate(BarrierLowObstacle) as GameObject;
                var spawnedPosition = spawnedObject.transform.position;
                spawnedObject.transform.position = new Vector3(GetLaneAxis(), spawnedPosition.y, generation_z_axis);
                lanesLeft = lanesLeft - 1;
                canEscape = true;
            }
            else if (randomObjectsToSpawn == 5 || randomObjectsToSpawn == 6)
            {
                GameObject spawnedObject = GameObject.Instantiate(BarrierHighObstacle) as GameObject;
                var spawnedPosition = spawnedObject.transform.position;
                spawnedObject.transform.position = new Vector3(GetLaneAxis(), spawnedPosition.y, generation_z_axis);
                lanesLeft = lanesLeft - 1;
                canEscape = true;
            }
            else if (randomObjectsToSpawn == 7 || randomObjectsToSpawn == 8 || randomObjectsToSpawn == 11)
            {
                // Low barriers come up on 4, 7, 8 and 11, four chances in fourteen, the most
                // common single-lane result.
                GameObject spawnedObject = GameObject.Instantiate(BarrierLowObstacle) as GameObject;
                var spawnedPosition = spawnedObject.transform.position;
                spawnedObject.transform.position = new Vector3(GetLaneAxis(), spawnedPosition.y, generation_z_axis);
                lanesLeft = lanesLeft - 1;
                canEscape = true;
            }
            else if (randomObjectsToSpawn == 10 || randomObjectsToSpawn == 12)
            {
                GameObject spawnedObject = GameObject.Instantiate(RediSideObstacle) as GameObject;
                spawnedObject.transform.position = new Vector3(GetLaneAxis(), -0.1255f, generation_z_axis);
                lanesLeft = lanesLeft - 1;
                canEscape = true;
            }
            else if (randomObjectsToSpawn == 9 || randomObjectsToSpawn == 13)
            {
                GameObject spawnedObject = GameObject.Instantiate(boriEscape) as GameObject;
                var spawnedPosition = spawnedObject.transform.position;
                spawnedObject.transform.position = new Vector3(GetLaneAxis(), spawnedPosition.y, generation_z_axis);

                lanesLeft = lanesLeft - 1;
                canEscape = true;
            }
            else if (randomObjectsToSpawn >= 14)
            {
                // Value 14 places the pranthas prefab in a lane the same way as an obstacle,
                // marking that lane and using up this cycle's first placement.
                GameObject spawnedObject = GameObject.Instantiate(pranthas) as GameObject;
                var spawnedPosition = spawnedObject.transform.position;
                spawnedObject.transform.position = new Vector3(GetLaneAxis(), spawnedPosition.y, generation_z_axis);

                lanesLeft = lanesLeft - 1;
                canEscape = true;
            }
        }
    }

    /// <summary>
    /// Returns the number of the first lane whose flag is 0, checking lane1, lane2, then lane3; for
    /// example, lane1 taken and lane2 free gives 2. If all three are set, the loop ends with
    /// lanestatus counted up from 1 to 4, so 4 is returned.
    /// </summary>
    int getlaneStatus()
    {
        lanestatus = 1;
        for (int counter = 1; counter <= 3; counter++)
        {
            if (counter == 1 && lane1 == 0)
                return counter;

            if (counter == 2 && lane2 == 0)
                return counter;

            if (counter >= 3 && lane3 == 0)
                return counter;

            lanestatus++;
        }

        return lanestatus;
    }

}
