/*
 * Spawns a wave of ShipAI ships, one per StartPoints entry up to four, and gives them types
 * ship1–ship4 so each uses its own destination. Update starts ShipGenerator when all four slots
 * are empty and count is above zero. The shipCount flag stops the 5-second wait from being started
 * again on later frames. count starts at 4 and each wave subtracts 4, so there is a single wave.
 * When all four ships are gone and no waves remain, "complete" is sent while time is left, and a
 * 400-second timer sends "fail".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Stage3Gameplay : MonoBehaviour {

    /// <summary>
    /// True while a ShipGenerator wait is pending; cleared once the wave is placed.
    /// </summary>
    bool shipCount;
    GameObject newShip ;
    GameObject newShip2 ;
    GameObject newShip3 ;
    GameObject newShip4 ;
    public Text Timer;
    int count;
    float time;
    int minutes;
    int seconds;
    public GameObject ship;
    public GameObject[] StartPoints;

    GameObject Canvas;
    // Use this for initialization
    void Start () {
        count = 4;
        shipCount = false;
        time = 400;
        Canvas = GameObject.FindGameObjectWithTag("canvas");

    }
    IEnumerator ShipGenerator()
    {
        yield return new WaitForSeconds(5);
        int i = 0;
        // i tracks the slot; StartPoints entries past the fourth match no branch and spawn
        // nothing.
        foreach (GameObject startpoint in StartPoints) {

            if (i == 0)
            {
                newShip = Instantiate(ship, startpoint.transform.position, startpoint.transform.rotation) as GameObject;
                // Setting the type before the ship's Start runs is what picks its destination tag.
                newShip.GetComponent<ShipAI>().type = ShipAI.Shiptype.ship1;
                
            }
            else if (i == 1)
            {
                newShip2 = Instantiate(ship, startpoint.transform.position, startpoint.transform.rotation) as GameObject;
                newShip2.GetComponent<ShipAI>().type = ShipAI.Shiptype.ship2;
            }
            else if (i == 2)
            {
                newShip3 = Instantiate(ship, startpoint.transform.position, startpoint.transform.rotation) as GameObject;
                newShip3.GetComponent<ShipAI>().type = ShipAI.Shiptype.ship3;
            }
            else if (i == 3)
            {
                newShip4 = Instantiate(ship, startpoint.transform.position, startpoint.transform.rotation) as GameObject;
                newShip4.GetComponent<ShipAI>().type = ShipAI.Shiptype.ship4;
            }

            i++;

            

        }
      
        shipCount = false;
        // 4-4=0, so afterwards only the completion branch can fire.
        count = count - 4;
        
    }

	// Update is called once per frame

	void Update () {
        // All slots are null at the start of the scene, so the first wave is scheduled on the
        // first frame and appears 5 seconds later.
        if(newShip == null && newShip2 == null &&
            newShip3 == null && newShip4 == null &&
            count > 0)
        {
            if(!shipCount)
            {
                shipCount = true;
                StartCoroutine(ShipGenerator());
            }
            
        }
        else
        if (newShip == null && newShip2 == null &&
            newShip3 == null && newShip4 == null &&
            count <= 0 && time > 0)
        {
            Canvas.SendMessage("complete");
        }
    }

     void LateUpdate()
    {
         time -= Time.deltaTime;
        minutes = (int)time / 60;
        seconds = (int)time % 60;
        Timer.text = minutes.ToString("00") + ":" + seconds.ToString("00");

        if (time <= 0)
        {
            Canvas.SendMessage("fail");
        }
    }

}
