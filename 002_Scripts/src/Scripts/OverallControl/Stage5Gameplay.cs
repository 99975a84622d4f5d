/*
 * Spawns jets three per round at StartPoint, five seconds apart, while a 500-second timer runs.
 * count starts at 9 and drops by 3 per round, so there are three rounds and nine jets. Completion
 * requires that no jet copy remains anywhere in the scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Stage5Gameplay : MonoBehaviour {

    int count;
    public Text Timer;
    float time;
    int minutes;
    int seconds;
    GameObject Canvas;

    public GameObject jet1;
    public GameObject jet2;
    public GameObject jet3;

    GameObject FirstJet;
    GameObject SecJet;
    GameObject ThirdJet;

    public GameObject StartPoint;

    // Use this for initialization
    void Start () {
        count = 9;
        time = 500;
        StartCoroutine(JetGenerator());
        Canvas = GameObject.FindGameObjectWithTag("canvas");
    }
	
	// Update is called once per frame
	void Update () {

        // Only the latest three references survive, so the "(Clone)" name lookups catch jets from
        // earlier rounds that are still alive.
        if (FirstJet == null && SecJet == null && ThirdJet == null && count <= 0 && time > 0
            && GameObject.Find(jet1.name + "(Clone)") == null && GameObject.Find(jet2.name + "(Clone)") == null && GameObject.Find(jet3.name + "(Clone)") == null)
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

    IEnumerator JetGenerator()
    {
        yield return new WaitForSeconds(5);
        FirstJet = Instantiate(jet1, StartPoint.transform.position, StartPoint.transform.rotation) as GameObject;

        yield return new WaitForSeconds(5);
        SecJet = Instantiate(jet2, StartPoint.transform.position, StartPoint.transform.rotation) as GameObject;

        yield return new WaitForSeconds(5);
        ThirdJet = Instantiate(jet3, StartPoint.transform.position, StartPoint.transform.rotation) as GameObject;


        // count goes 9, 6, 3, 0, and at zero no new round is started.
        count = count - 3;

        if (count > 0)
        {
            StartCoroutine(JetGenerator());
        }
       
    }

}
