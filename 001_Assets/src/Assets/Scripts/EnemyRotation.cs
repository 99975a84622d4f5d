/*
 * Turns the object each frame toward the object named Main Camera, easing with Slerp and zeroing
 * pitch and roll so only its heading changes.
 */
using UnityEngine;

public class EnemyRotation : MonoBehaviour {
	private Vector3 targetDir ;
	void Update ()
	{
		EnemyRotate();
	}
	
	 public void EnemyRotate()
	{
		Vector3 angles = Quaternion.Slerp(transform.rotation,
			Quaternion.LookRotation(GameObject.Find("Main Camera").transform.position - transform.position), 2 * Time.deltaTime).eulerAngles;
		angles.x = 0;
		angles.z = 0;
		transform.rotation = Quaternion.Euler(angles);
		targetDir = GameObject.Find("Main Camera").transform.position - transform.position;
	}
}
