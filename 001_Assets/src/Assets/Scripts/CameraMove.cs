/*
 * Moves this object once from one named scene waypoint to another at a constant speed after the
 * on-screen button is pressed. Start caches both positions, OnGUI records the start time and
 * distance, and Update interpolates from them.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour {
	
	public Vector3[] waypoint;
	private bool isTrigger;
	public float speed = 1.0f;
	private float startTime;
	private float journeyLength;
	
	void Start () {
		 waypoint = new Vector3[2];
		this.waypoint[0] = (GameObject.Find("CameraWaypoint1")).transform.position;
		this.waypoint[1] =(GameObject.Find("CameraWaypoint2")).transform.position;
	}
	
	void Update ()
	{
		if(isTrigger)
	{
		float distCovered = (Time.time - startTime) * speed;
		// Lerp clamps the fraction at 1, so the object stops at the second waypoint.
		transform.position = Vector3.Lerp(waypoint[0], waypoint[1], distCovered / journeyLength);
	}
	}
	
	 void OnGUI(){
		if (GUI.Button(new Rect(Screen.width * 0.1f,Screen.height *0.1f,Screen.width * 0.1f,Screen.height*0.05f), "Move Camera")) {
		isTrigger = true;
		startTime = Time.time;
		journeyLength = Vector3.Distance(waypoint[0], waypoint[1]);
		}
	}
}
