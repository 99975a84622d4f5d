/*
 * Holds only a static fanSpeed of 500, one value shared by every instance.
 */
using UnityEngine;

public class AirportJetAI : MonoBehaviour {

    [System.NonSerialized]
    public static float fanSpeed = 500.0f;
}
