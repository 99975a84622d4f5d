/*
 * Spawns waves of five tanks at SpawnPoints[0..4] and a helicopter at SpawnPoints[5], three
 * seconds after every tracked enemy is gone. count starts at 2, so two waves are spawned. The
 * Spawn flag stops the coroutine from being restarted during its wait. Completion also requires
 * EnemyCount to have no children and time to remain, and a 400-second timer sends "fail".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Stage4Gameplay : MonoBehaviour {

    public GameObject EnemyCount;
    bool Spawn;
    public Transform[] SpawnPoints;
    public GameObject tank;
    public GameObject heli;
    GameObject Heli;
    /// <summary>
    /// Five slots, matching SpawnPoints 0–4; SpawnPoints needs at least six entries.
    /// </summary>
    GameObject[] Tanks = new GameObject[5];
    int count;
    public Text Timer;
    float time;
    int minutes;
    int seconds;
    GameObject Canvas;
    // Use this for initialization
    void Start () {
        Spawn = false;
        count = 2;
        time = 400;
        Canvas = GameObject.FindGameObjectWithTag("canvas");

    }
	
	// Update is called once per frame
	void Update () {

        print("count: " + count);

        if(Tanks[0] == null && Tanks[1] == null
            && Tanks[2] == null && Tanks[3] == null
            && Tanks[4] == null
            && Heli == null 
            && count > 0
            && !Spawn )
        {
            Spawn = true;
            StartCoroutine(SpawnInGameplay());
        }


        // The EnemyCount child check covers enemies that are not held in Tanks or Heli.
        if(Tanks[0] == null && Tanks[1] == null
            && Tanks[2] == null && Tanks[3] == null
            && Tanks[4] == null
            && Heli == null 
            && count <= 0 && time > 0
            && EnemyCount.transform.childCount == 0 )

        {
            print("complete");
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
    IEnumerator SpawnInGameplay()
    {
        yield return new WaitForSeconds(3);
        Tanks[0] = Instantiate(tank, SpawnPoints[0].position, Quaternion.identity) as GameObject;
        Tanks[1] = Instantiate(tank, SpawnPoints[1].position, Quaternion.identity) as GameObject;
        Tanks[2] = Instantiate(tank, SpawnPoints[2].position, Quaternion.identity) as GameObject;
        Tanks[3] = Instantiate(tank, SpawnPoints[3].position, Quaternion.identity) as GameObject;
        Tanks[4] = Instantiate(tank, SpawnPoints[4].position, Quaternion.identity) as GameObject;
        Heli = Instantiate(heli, SpawnPoints[5].position, SpawnPoints[5].rotation) as GameObject;




        // count goes 2, 1, 0; after the second wave the spawn condition stays false.
        count--;
        Spawn = false;

    }

}
