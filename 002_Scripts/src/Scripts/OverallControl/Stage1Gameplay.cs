/*
 * Counts down 300 seconds as mm:ss on Timer and, from the moment time reaches zero, sends "fail"
 * to the "canvas"-tagged object every frame.
 */
using UnityEngine;
using UnityEngine.UI;


public class Stage1Gameplay : MonoBehaviour {

    
   
    public Text Timer;
    float time;
    int minutes;
    int seconds;
    GameObject Canvas;

    // Use this for initialization
    void Start () {
        time = 300;
        Canvas = GameObject.FindGameObjectWithTag("canvas");


	}


    void LateUpdate()
    {
        // Once time is no longer positive, the countdown and the display both stop updating.
        if (time > 0)
        {
            time -= Time.deltaTime;
          

            minutes = (int)time / 60;
            seconds = (int)time % 60;
            Timer.text = minutes.ToString("00") + ":" + seconds.ToString("00");
        }

        if (time <= 0)
        {
            Canvas.SendMessage("fail");
        }
    }

}
