/*
 * Runs the main menu: a timed loading screen, level buttons whose images change once levels are
 * unlocked, a music toggle, and Escape navigation between panels with ad calls. Unlock state comes
 * from the PlayerPrefs keys Level1 to Level17, read by Start to pick images and by LevelSelect to
 * decide whether a level may load. LevelPressed must run before LevelSelect because it stores the
 * chosen level in the static Levelno that LevelSelect checks. Every accepted level loads build
 * index 1, and the scene is left to read Levelno.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
using UnityEngine.UI;

public class Menu : MonoBehaviour {

    public GameObject[] LevelImages;
    /// <summary>
    /// Static, so it survives the scene load; holds the 1-based level last chosen by LevelPressed.
    /// </summary>
    public static int Levelno;

    /// <summary>
    /// Unlocked artwork, indexed the same way as LevelImages.
    /// </summary>
    public Sprite[] Stageimages;
    public Sprite mylock;
    

    public GameObject SelectionPanel;

    public GameObject MainMenu;
    public GameObject[] LevelTasks;

    public GameObject Sound;
    public Sprite[] sprite;

    AudioSource source;

    /// <summary>
    /// True while music is muted; Start resets it to false along with the SoundOn preference.
    /// </summary>
    bool toggle;


    public GameObject loading;

    /// <summary>
    /// Opened by Escape on the main menu and closed by DontQuit.
    /// </summary>
    public GameObject QuitPanel;

    void OnDisable()
    {
        // Also fires when loading a level tears down this scene.
        AdsManager.Instance.ShowInterstitial();
    }
	
	// Use this for initialization
	void Start () {



        // Resumes only after five seconds, so the unlock images below are set while the loading
        // screen is still up.
        StartCoroutine(Loading());

        // Level N counts as unlocked when key LevelN holds N + 1; for example, Level3 == 4 swaps
        // LevelImages[2] to Stageimages[2]. Keys that were never set read 0 and keep the default
        // image.
        if (PlayerPrefs.GetInt("Level1")==2)
        {
            LevelImages[0].GetComponent<Image>().sprite = Stageimages[0];
        }
        if (PlayerPrefs.GetInt("Level2") == 3)
        {
            LevelImages[1].GetComponent<Image>().sprite = Stageimages[1];
        }
        if (PlayerPrefs.GetInt("Level3") == 4)
        {
            LevelImages[2].GetComponent<Image>().sprite = Stageimages[2];
        }
        if (PlayerPrefs.GetInt("Level4") == 5)
        {
            LevelImages[3].GetComponent<Image>().sprite = Stageimages[3];
        }
        if (PlayerPrefs.GetInt("Level5") == 6)
        {
            LevelImages[4].GetComponent<Image>().sprite = Stageimages[4];
        }

        if (PlayerPrefs.GetInt("Level6") == 7)
        {
            LevelImages[5].GetComponent<Image>().sprite = Stageimages[5];
        }
        if (PlayerPrefs.GetInt("Level7") == 8)
        {
            LevelImages[6].GetComponent<Image>().sprite = Stageimages[6];
        }
        if (PlayerPrefs.GetInt("Level8") == 9)
        {
            LevelImages[7].GetComponent<Image>().sprite = Stageimages[7];
        }
        if (PlayerPrefs.GetInt("Level9") == 10)
        {
            LevelImages[8].GetComponent<Image>().sprite = Stageimages[8];
        }
        if (PlayerPrefs.GetInt("Level10") == 11)
        {
            LevelImages[9].GetComponent<Image>().sprite = Stageimages[9];
        }

        if (PlayerPrefs.GetInt("Level11") == 12)
        {
            LevelImages[10].GetComponent<Image>().sprite = Stageimages[10];
        }
        if (PlayerPrefs.GetInt("Level12") == 13)
        {
            LevelImages[11].GetComponent<Image>().sprite = Stageimages[11];
        }
        if (PlayerPrefs.GetInt("Level13") == 14)
        {
            LevelImages[12].GetComponent<Image>().sprite = Stageimages[12];
        }
        if (PlayerPrefs.GetInt("Level14") == 15)
        {
            LevelImages[13].GetComponent<Image>().sprite = Stageimages[13];
        }
        if (PlayerPrefs.GetInt("Level15") == 16)
        {
            LevelImages[14].GetComponent<Image>().sprite = Stageimages[14];
        }
        if (PlayerPrefs.GetInt("Level16") == 17)
        {
            LevelImages[15].GetComponent<Image>().sprite = Stageimages[15];
        }


        toggle = false;
        // Sound is forced on at every menu start, matching toggle false.
        PlayerPrefs.SetString("SoundOn", "True");
        source = GetComponent<AudioSource>();
    }

    IEnumerator Loading()
    {
        // The loading screen stays for a fixed five seconds.
        yield return new WaitForSeconds(5f);

        loading.SetActive(false);
        MainMenu.SetActive(true);

        AdsManager.Instance.ShowUnityadd();


    }
	
	// Update is called once per frame
    void Update()
    {

        // Because of the else, the main menu check wins if both panels are active. Escape there
        // opens the quit panel, and Escape on the level panel goes back to the main menu.
        if (Input.GetKeyDown(KeyCode.Escape) && MainMenu.activeSelf)
        {
            AdsManager.Instance.ShowApLovinRewardedVideo();

            QuitPanel.SetActive(true);

            
        }

        else if (Input.GetKeyDown(KeyCode.Escape) && SelectionPanel.activeSelf)
        {
            AdsManager.Instance.ShowApplovin();

            SelectionPanel.SetActive(false);
            MainMenu.SetActive(true);


        }

	}




    public void Play()
    {

        // Swaps the main menu for the level panel; Escape in Update reverses this.
        SelectionPanel.SetActive(true);
        MainMenu.SetActive(false);

    }

    public void LevelSelect()
    {
        // Level 1 is always playable; any other level loads only if some LevelN key stores
        // Levelno. Example: with Levelno 3, Level1 = 2 and Level2 = 3, the Level2 branch matches
        // and loads. If nothing matches, the call does nothing.
        if (Levelno == 1)
        {
            // The activity indicator covers the wait while the scene loads.
            Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);

            Handheld.StartActivityIndicator();


            // Every branch loads build index 1; which level is played is carried by Levelno.
            Application.LoadLevel(1);
            

        }

        else if(Levelno==PlayerPrefs.GetInt("Level1"))
        {
            Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);

            Handheld.StartActivityIndicator();


            Application.LoadLevel(1);
        }
        else if (Levelno == PlayerPrefs.GetInt("Level2"))
        {
            Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);

            Handheld.StartActivityIndicator();


            Application.LoadLevel(1);
        }
        else if (Levelno == PlayerPrefs.GetInt("Level3"))
        {
            Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);

            Handheld.StartActivityIndicator();


            Application.LoadLevel(1);
        }
        else if (Levelno == PlayerPrefs.GetInt("Level4"))
        {
            Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);

            Handheld.StartActivityIndicator();


            Application.LoadLevel(1);
        }
        else if (Levelno == PlayerPrefs.GetInt("Level5"))
        {
            // This branch loads without starting the activity indicator.
            Application.LoadLevel(1);
           


        }

        else if (Levelno == PlayerPrefs.GetInt("Level6"))
        {
            Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);

            Handheld.StartActivityIndicator();


            Application.LoadLevel(1);
        }

        else if (Levelno == PlayerPrefs.GetInt("Level7"))
        {
            Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);

            Handheld.StartActivityIndicator();


            Application.LoadLevel(1);
        }
        else if (Levelno == PlayerPrefs.GetInt("Level8"))
        {
            Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);

            Handheld.StartActivityIndicator();


            Application.LoadLevel(1);
        }
        else if (Levelno == PlayerPrefs.GetInt("Level9"))
        {
            Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);

            Handheld.StartActivityIndicator();


            Application.LoadLevel(1);
        }
        else if (Levelno == PlayerPrefs.GetInt("Level10"))
        {
            Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);

            Handheld.StartActivityIndicator();


            Application.LoadLevel(1);
        }
        else if (Levelno == PlayerPrefs.GetInt("Level11"))
        {
            Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);

            Handheld.StartActivityIndicator();


            Application.LoadLevel(1);
        }
        else if (Levelno == PlayerPrefs.GetInt("Level12"))
        {
            Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);

            Handheld.StartActivityIndicator();


            Application.LoadLevel(1);
        }
        else if (Levelno == PlayerPrefs.GetInt("Level13"))
        {
            Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);

            Handheld.StartActivityIndicator();


            Application.LoadLevel(1);
        }
        else if (Levelno == PlayerPrefs.GetInt("Level14"))
        {
            Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);

            Handheld.StartActivityIndicator();


            Application.LoadLevel(1);
        }
        else if (Levelno == PlayerPrefs.GetInt("Level15"))
        {
            Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);

            Handheld.StartActivityIndicator();


            Application.LoadLevel(1);
        }
        else if (Levelno == PlayerPrefs.GetInt("Level16"))
        {
            Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);

            Handheld.StartActivityIndicator();


            Application.LoadLevel(1);
        }
        else if (Levelno == PlayerPrefs.GetInt("Level17"))
        {
            Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);

            Handheld.StartActivityIndicator();


            Application.LoadLevel(1);
        }

    }

    /// <summary>
    /// x is 1-based, as the LevelTasks[x - 1] lookup shows; 0 or a value above the array length
    /// throws before Levelno is stored.
    /// </summary>
    public void LevelPressed(int x)
    {

        // Every task panel is hidden first so that only the selected level's task stays visible.
        foreach (GameObject i in LevelTasks)
        {
            i.SetActive(false);
        }
        LevelTasks[x - 1].SetActive(true);

        Levelno = x;
    }
    public void Music()
    {

        // Odd presses mute and even presses unmute; sprite[1] is the muted icon and sprite[0] the
        // normal one.
        toggle = !toggle;

        if (toggle==true)
        {
            Sound.GetComponent<Image>().sprite = sprite[1];
            source2.mute = true;
            // SoundOn is stored as the string True or False, not as an int.
            PlayerPrefs.SetString("SoundOn", "False");
        }
        else
        {
            Sound.GetComponent<Image>().sprite = sprite[0];
            source2.mute = false;
            PlayerPrefs.SetString("SoundOn", "True");
        }
    }
    public void More(string url)
    {
        Application.OpenURL(url);
    }
    public void Quit()
    {
        Application.Quit();
    }
    public void DontQuit()
    {
        QuitPanel.SetActive(false);
    }

    /// <summary>
    /// Music mutes this public source rather than the source that Start reads from this object.
    /// </summary>
    public AudioSource source2;
    public AudioClip[] clips;
    
}
