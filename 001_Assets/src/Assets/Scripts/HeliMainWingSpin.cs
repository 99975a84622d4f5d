/*
 * Spins backFan about its X axis and topfan about its Z axis at wingsSpeed degrees per second.
 */
using UnityEngine;

public class HeliMainWingSpin : MonoBehaviour {
	public float wingsSpeed=1000;
	public GameObject backFan;
	public GameObject topfan;

	
	void Update () {
		backFan.transform.Rotate(wingsSpeed *Time.deltaTime, 0, 0);
		topfan.transform.Rotate(0, 0, wingsSpeed * Time.deltaTime);
	}
}
