/*
 * Reveals three barrel groups in sequence and runs a 30-second countdown. Barrels[1] is activated
 * once Barrels[0] has no children, and Barrels[2] once both of those are empty. When all three
 * groups are empty and the four Enemies entries are destroyed, it sends "complete" to the object
 * tagged "canvas". LateUpdate shows mm:ss and sends "fail" every frame once time reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;


public class Stage10Gameplay : MonoBehaviour {

    public Transform[] Barrels;
    public GameObject[] Enemies;
    public static int count;
    public Text Timer;
    float time;
    int minutes;
    int seconds;
    GameObject Canvas;
    // Use this for initialization
    void Start () {
        time = 30;
        Canvas = GameObject.FindGameObjectWithTag("canvas");
	}
	
	// Update is called once per frame
	void Update () {


        if(Barrels[0].transform.childCount <= 0)
        {
            Barrels[1].gameObject.SetActive(true); 
        }
        if(Barrels[0].transform.childCount == 0 && Barrels[1].transform.childCount == 0)
        {
            Barrels[2].gameObject.SetActive(true);
        }

        if(Barrels[0].transform.childCount == 0 && Barrels[1].transform.childCount == 0 && Barrels[2].transform.childCount == 0)
        {
            if(Enemies[0] == null && Enemies[1] == null && Enemies[2] == null && Enemies[3] == null)
            {
                Canvas.SendMessage("complete");
            }
        }

	}
    void  LateUpdate()
    {

        time -= Time.deltaTime;
         // The cast applies to time before the division: 29.7 becomes 29, so the display reads
         // 00:29.
         minutes = (int)time / 60;
         seconds = (int)time % 60;
        Timer.text = minutes.ToString("00") + ":" + seconds.ToString("00");

        if(time <= 0)
        {
            Canvas.SendMessage("fail");
        }
    }

}
