/*
 * Maintains ten enemy slots, each paired with a prefab, a spawn position and an EnemyType e1–e10
 * set on its AssignEnemyType. EnemyGenerator fills all ten slots after 5 seconds and then sets
 * start. From then on, Update refills any slot whose enemy was destroyed and takes one off count
 * per refill, until 20 refills are used. After that, once every slot is empty, it sends
 * "complete". A 600-second timer sends "fail".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Stage6Gameplay : MonoBehaviour {

    public Text Timer;
    float time;
    int minutes;
    int seconds;

    /// <summary>
    /// Stays false until the first ten enemies are placed, which blocks both refilling and
    /// completion.
    /// </summary>
    bool start;
    int count;

    public GameObject[] enemies;
    GameObject Canvas;

    public Transform[] SpawnPos;
    /// <summary>
    /// Indexes 0–9 are used throughout, so enemies and SpawnPos each need at least ten entries.
    /// </summary>
    GameObject[] enemiesObj = new GameObject[10];
   

    // Use this for initialization
    void Start () {
        time = 600;
        start = false;

        Canvas = GameObject.FindGameObjectWithTag("canvas");


        // The coroutine runs only up to its first wait here, so count is set before any spawning
        // happens.
        StartCoroutine(EnemyGenerator());

        // This counts refills only and excludes the first ten, so up to 30 enemies appear in
        // total.
        count = 20;
	}
	
	// Update is called once per frame
	void Update () {

        // While refills remain, this branch runs and the completion check is skipped.
        if(count > 0 && start)
        {
            // Each slot re-checks count, because earlier slots in the same frame may use up the
            // last refill: with count 1 and slots 0 and 3 empty, only slot 0 is refilled.
            if (enemiesObj[0] == null && count > 0)
            {
                count--;
                enemiesObj[0] = Instantiate(enemies[0], SpawnPos[0].position, Quaternion.identity) as GameObject;
                // The type is assigned immediately after Instantiate, before the new object's
                // Start runs.
                enemiesObj[0].GetComponent<AssignEnemyType>().type = EnemyType.e1;
            }

            if (enemiesObj[1] == null && count > 0)
            {
                count--;
                enemiesObj[1] = Instantiate(enemies[1], SpawnPos[1].position, Quaternion.identity) as GameObject;
                enemiesObj[1].GetComponent<AssignEnemyType>().type = EnemyType.e2;
            }
            if (enemiesObj[2] == null && count > 0)
            {
                count--;
                enemiesObj[2] = Instantiate(enemies[2], SpawnPos[2].position, Quaternion.identity) as GameObject;
                enemiesObj[2].GetComponent<AssignEnemyType>().type = EnemyType.e3;
            }
            if (enemiesObj[3] == null && count > 0)
            {
                count--;
               enemiesObj[3] = Instantiate(enemies[3], SpawnPos[3].position, Quaternion.identity) as GameObject;
                enemiesObj[3].GetComponent<AssignEnemyType>().type = EnemyType.e4;
            }
            if(enemiesObj[4] == null && count > 0)
            {
                count--;
                enemiesObj[4] = Instantiate(enemies[4], SpawnPos[4].position, Quaternion.identity) as GameObject;
                enemiesObj[4].GetComponent<AssignEnemyType>().type = EnemyType.e5;
            }
            if(enemiesObj[5] == null && count > 0)
            {
                count--;
                enemiesObj[5] = Instantiate(enemies[5], SpawnPos[5].position, Quaternion.identity) as GameObject;
                enemiesObj[5].GetComponent<AssignEnemyType>().type = EnemyType.e6;
            }
            if(enemiesObj[6] == null && count > 0)
            {
                count--;
                enemiesObj[6] = Instantiate(enemies[6], SpawnPos[6].position, Quaternion.identity) as GameObject;
                enemiesObj[6].GetComponent<AssignEnemyType>().type = EnemyType.e7;
            }
            if(enemiesObj[7] == null && count > 0)
            {
                count--;
                enemiesObj[7] = Instantiate(enemies[7], SpawnPos[7].position, Quaternion.identity) as GameObject;
                enemiesObj[7].GetComponent<AssignEnemyType>().type = EnemyType.e8;
            }
            if(enemiesObj[8] == null && count > 0)
            {
                count--;
                enemiesObj[8] = Instantiate(enemies[8], SpawnPos[8].position, Quaternion.identity) as GameObject;
                enemiesObj[8].GetComponent<AssignEnemyType>().type = EnemyType.e9;
            }
            if(enemiesObj[9] == null && count > 0)
            {
                count--;
                enemiesObj[9] = Instantiate(enemies[9], SpawnPos[9].position, Quaternion.identity) as GameObject;
                enemiesObj[9].GetComponent<AssignEnemyType>().type = EnemyType.e10;
            }

        }
        else
        if(count <= 0 && start &&
            enemiesObj[0] == null && enemiesObj[1] == null && enemiesObj[2] == null &&
            enemiesObj[3] == null && enemiesObj[4] == null && enemiesObj[5] == null &&
            enemiesObj[6] == null && enemiesObj[7] == null && enemiesObj[8] == null &&
            enemiesObj[9] == null )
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
    IEnumerator EnemyGenerator()
    {
        yield return new WaitForSeconds(5);

        // The first wave bypasses count, so these ten are not deducted.
        enemiesObj[0] = Instantiate(enemies[0], SpawnPos[0].position, Quaternion.identity) as GameObject;
        enemiesObj[0].GetComponent<AssignEnemyType>().type = EnemyType.e1;

        enemiesObj[1] = Instantiate(enemies[1], SpawnPos[1].position, Quaternion.identity) as GameObject;
        enemiesObj[1].GetComponent<AssignEnemyType>().type = EnemyType.e2;

        enemiesObj[2] = Instantiate(enemies[2], SpawnPos[2].position, Quaternion.identity) as GameObject;
        enemiesObj[2].GetComponent<AssignEnemyType>().type = EnemyType.e3;

        enemiesObj[3] = Instantiate(enemies[3], SpawnPos[3].position, Quaternion.identity) as GameObject;
        enemiesObj[3].GetComponent<AssignEnemyType>().type = EnemyType.e4;

        enemiesObj[4] = Instantiate(enemies[4], SpawnPos[4].position, Quaternion.identity) as GameObject;
        enemiesObj[4].GetComponent<AssignEnemyType>().type = EnemyType.e5;

        enemiesObj[5] = Instantiate(enemies[5], SpawnPos[5].position, Quaternion.identity) as GameObject;
        enemiesObj[5].GetComponent<AssignEnemyType>().type = EnemyType.e6;

        enemiesObj[6] = Instantiate(enemies[6], SpawnPos[6].position, Quaternion.identity) as GameObject;
        enemiesObj[6].GetComponent<AssignEnemyType>().type = EnemyType.e7;

        enemiesObj[7] = Instantiate(enemies[7], SpawnPos[7].position, Quaternion.identity) as GameObject;
        enemiesObj[7].GetComponent<AssignEnemyType>().type = EnemyType.e8;

        enemiesObj[8] = Instantiate(enemies[8], SpawnPos[8].position, Quaternion.identity) as GameObject;
        enemiesObj[8].GetComponent<AssignEnemyType>().type = EnemyType.e9;

        enemiesObj[9] = Instantiate(enemies[9], SpawnPos[9].position, Quaternion.identity) as GameObject;
        enemiesObj[9].GetComponent<AssignEnemyType>().type = EnemyType.e10;



        // From here Update starts refilling the slots.
        start = true;
    }
}
