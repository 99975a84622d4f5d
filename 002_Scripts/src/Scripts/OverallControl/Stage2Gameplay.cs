/*
 * Spawns jeeps in pairs at StartPoint, ten seconds apart, while a 400-second timer runs. count
 * starts at 10 and falls by 2 per pair, so JeepGenerator runs five times and spawns ten jeeps.
 * Update sends "complete" only when the count is spent, time remains, and no jeep copy is left in
 * the scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;



public class Stage2Gameplay : MonoBehaviour {
    public static int count;
    public Transform[] targets;
    public Text Timer;

    float time;
    int minutes;
    int seconds;

    public GameObject jeep;
    public GameObject jeep2;

    GameObject FirstJeep;
    GameObject SecJeep;
    
    public GameObject StartPoint;

    GameObject Canvas;

    void OnEnable()
    {
       
    }
    void OnDisable()
    {

    }

    // Use this for initialization
    void Start () {
        count = 10;
        time = 400;
        StartCoroutine(JeepGenerator());
        Canvas = GameObject.FindGameObjectWithTag("canvas");

    }
	
	// Update is called once per frame
	void Update () {
        // Copies made by Instantiate are named "<prefab>(Clone)", so the name lookup also catches
        // earlier jeeps whose references were overwritten.
        if(FirstJeep == null && SecJeep == null && count <= 0 && time > 0
            && GameObject.Find(jeep.name + "(Clone)") == null && GameObject.Find(jeep2.name + "(Clone)") == null)
        {
            Canvas.SendMessage("complete");
        }

       

    }

    void  LateUpdate()
    {
        time -= Time.deltaTime;
        minutes = (int)time / 60;
        seconds = (int)time % 60;
        // With 400 seconds left: 400/60=6 and 400%60=40, so the display reads 06:40.
        Timer.text = minutes.ToString("00") + ":" + seconds.ToString("00");
        if(time <= 0)
        {
            Canvas.SendMessage("fail");
        }
    }
    IEnumerator JeepGenerator()
    {
        yield return new WaitForSeconds(10);
        FirstJeep = Instantiate(jeep, StartPoint.transform.position, StartPoint.transform.rotation) as GameObject;
        
        yield return new WaitForSeconds(10);
        SecJeep = Instantiate(jeep2, StartPoint.transform.position, StartPoint.transform.rotation) as GameObject;

        // count goes 10, 8, 6, 4, 2, 0, and the coroutine stops restarting at zero.
        count = count - 2 ;

        if(count > 0)
        {
            StartCoroutine(JeepGenerator());
        }
        
      


    }
}
