using UnityEngine;

public class JetSmallFanRotator : MonoBehaviour {

    // Use this for initialization
    void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {

        // Spins in place about world X, with fanSpeed read as degrees per second.
        transform.RotateAround(transform.position, Vector3.right, AirportJetAI.fanSpeed * Time.deltaTime);
	}
}
