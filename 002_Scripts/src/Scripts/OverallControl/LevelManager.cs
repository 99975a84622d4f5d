/*
 * Runs the level picked by Menu.Levelno, counted from 1: Start activates levels[Levelno - 1] and
 * shows enemyCounts[Levelno - 1] in Remaining, and each RemainingEnemy or EnemyCountLevel1 message
 * lowers that count by one, calling complete once it reaches zero. Only complete saves progress;
 * Retry and MainMenu load scenes 1 and 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {

    public GameObject[] levels;
    public int[] enemyCounts;
    public Text Remaining;
    public GameObject CompletePanel;
    public GameObject FailPanel;

    int remaining;
    bool ended;

    // Use this for initialization
    void Start () {
        levels[Menu.Levelno - 1].SetActive(true);
        remaining = enemyCounts[Menu.Levelno - 1];
        Remaining.text = remaining.ToString();
    }

    // the first of complete and fail decides the level
    void complete()
    {
        if (ended)
            return;
        ended = true;
        // For example, finishing level 2 stores 3 under the key "Level2".
        PlayerPrefs.SetInt("Level" + Menu.Levelno, Menu.Levelno + 1);
        PlayerPrefs.Save();
        CompletePanel.SetActive(true);
    }

    void fail()
    {
        if (ended)
            return;
        ended = true;
        FailPanel.SetActive(true);
    }

    void RemainingEnemy()
    {
        remaining--;
        Remaining.text = remaining.ToString();
        if (remaining <= 0)
        {
            complete();
        }
    }

    void EnemyCountLevel1()
    {
        RemainingEnemy();
    }

    public void Retry()
    {
        Application.LoadLevel(1);
    }

    public void MainMenu()
    {
        Application.LoadLevel(0);
    }
}
