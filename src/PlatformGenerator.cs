/*
 * Repositions and reactivates a fixed set of platforms so that two separate chains keep extending
 * forward along z. Start caches the TriggerZone_PlatformsScript found on the object named
 * TriggerZone_Platforms. Each Update handles the first of that script's eight flags that is true,
 * in a fixed order: it moves that platform just past its predecessor in the ring (1 after 4, 2
 * after 1, 3 after 2, 4 after 3), activates it and clears the flag. The plain chain sits at x = 0,
 * y = 0 with 1.4 spacing; the shop chain copies its predecessor's x and y and uses 2.14 spacing.
 */
using UnityEngine;

public class PlatformGenerator : MonoBehaviour
{
    public GameObject platform1;
    public GameObject platform2;
    public GameObject platform3;

    public GameObject platform4;

    public GameObject platform1_shop;
    public GameObject platform2_shop;
    public GameObject platform3_shop;

    public GameObject platform4_shop;




    private GameObject triggerZone;
    private TriggerZone_PlatformsScript triggerZoneScript;



    // Start is called before the first frame update
    void Start()
    {
        // GameObject.Find returns null when no active object has this name; the next line then
        // throws, leaving triggerZoneScript null so that every Update throws too.
        triggerZone = GameObject.Find("TriggerZone_Platforms");
        triggerZoneScript = triggerZone.GetComponent<TriggerZone_PlatformsScript>();

    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.Instance.isGameOver)
        {
            return;
        }

        // The else-if chain handles one flag per frame. Any other flag that is also true stays set
        // and is handled on a later frame, with plain platforms taking priority over shop ones.
        if (triggerZoneScript.isPlatformDestroyed1)
        {
            print("MAKE ! ACTIVE " + platform4.transform.position.z);
            // Example: with platform4 at z = 5.6, platform1 moves to (0, 0, 7.0). It follows
            // platform4 because platform4 is the link before it in the ring.
            platform1.transform.position = new Vector3(0, 0, platform4.transform.position.z + 1.4f);

            platform1.SetActive(true);

            // Clearing the flag stops the same platform from being moved forward again on every
            // following frame.
            triggerZoneScript.isPlatformDestroyed1 = false;
        }

        else if (triggerZoneScript.isPlatformDestroyed2)
        {
            print("ITS 2 " + platform1.transform.position.z);
            print("ITS 2 " + (platform1.transform.position.z + 1.4f));
            platform2.transform.position = new Vector3(0, 0, platform1.transform.position.z + 1.4f);

            platform2.SetActive(true);

            triggerZoneScript.isPlatformDestroyed2 = false;
        }

        else if (triggerZoneScript.isPlatformDestroyed3)
        {
            platform3.transform.position = new Vector3(0, 0, platform2.transform.position.z + 1.4f);

            platform3.SetActive(true);

            triggerZoneScript.isPlatformDestroyed3 = false;
        }

        else if (triggerZoneScript.isPlatformDestroyed4)
        {
            platform4.transform.position = new Vector3(0, 0, platform3.transform.position.z + 1.4f);

            platform4.SetActive(true);

            triggerZoneScript.isPlatformDestroyed4 = false;
        }

        else if (triggerZoneScript.isPlatformDestroyed_Shop1)
        {
            print("MAKE ! ACTIVE " + platform4_shop.transform.position.z);
            platform1_shop.transform.position = new Vector3(platform4_shop.transform.position.x, platform4_shop.transform.position.y, platform4_shop.transform.position.z + 2.14f);

            platform1_shop.SetActive(true);

            triggerZoneScript.isPlatformDestroyed_Shop1 = false;
        }

        else if (triggerZoneScript.isPlatformDestroyed_Shop2)
        {
            print("ITS 2 " + platform1_shop.transform.position.z);
            print("ITS 2 " + (platform1_shop.transform.position.z + 2.16f));
            platform2_shop.transform.position = new Vector3(platform1_shop.transform.position.x, platform1_shop.transform.position.y, platform1_shop.transform.position.z + 2.14f);

            platform2_shop.SetActive(true);

            triggerZoneScript.isPlatformDestroyed_Shop2 = false;
        }

        else if (triggerZoneScript.isPlatformDestroyed_Shop3)
        {
            platform3_shop.transform.position = new Vector3(platform2_shop.transform.position.x, platform2_shop.transform.position.y, platform2_shop.transform.position.z + 2.14f);

            platform3_shop.SetActive(true);

            triggerZoneScript.isPlatformDestroyed_Shop3 = false;
        }

        else if (triggerZoneScript.isPlatformDestroyed_Shop4)
        {
            platform4_shop.transform.position = new Vector3(platform3_shop.transform.position.x, platform3_shop.transform.position.y, platform3_shop.transform.position.z + 2.14f);

            platform4_shop.SetActive(true);

            triggerZoneScript.isPlatformDestroyed_Shop4 = false;
        }



    }
}
