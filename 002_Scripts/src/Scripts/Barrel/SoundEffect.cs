/*
 * Loads the "GunFireSound" clip into an added AudioSource, plays it on ShotFireSound, and freezes
 * game time on PauseEveryThing.
 */
using UnityEngine;

public class SoundEffect : MonoBehaviour {

    AudioClip clip;
    AudioSource source;
    // Use this for initialization
    void Start () {
        clip = Resources.Load("GunFireSound")as AudioClip;
        source = gameObject.AddComponent<AudioSource>();
        source.clip = clip;
    }


    void ShotFireSound()
    {
        source.Play();
    }

    void PauseEveryThing()
    {
        Time.timeScale = 0;
    }

}
