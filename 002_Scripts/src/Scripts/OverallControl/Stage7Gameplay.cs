/*
 * Runs a 700-second countdown shown as mm:ss on Timer and sends "fail" to the "canvas"-tagged
 * object every frame once it reaches zero; it sends no "complete" itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class Stage7Gameplay : MonoBehaviour {

    public Text Timer;
    float time;
    int minutes;
    int seconds;
    GameObject Canvas;

    // Use this for initialization
    void Start () {
        time = 700;
        Canvas = GameObject.FindGameObjectWithTag("canvas");
	}
	
	void LateUpdate () {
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
