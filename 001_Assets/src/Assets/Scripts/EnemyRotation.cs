using UnityEngine;

public class EnemyRotation : MonoBehaviour {
	private Vector3 targetDir ;
	void Update ()
	{
		EnemyRotate();
	}
	
	 public void EnemyRotate()
	{
		Vector3 wayPoint = Quaternion.Slerp(transform.rotation,
			Quaternion.LookRotation(GameObject.Find("Main Camera").transform.position - transform.position), 2 * Time.deltaTime).eulerAngles;
		wayPoint.x = 0;
		wayPoint.z = 0;
		transform.rotation = Quaternion.Euler(wayPoint);
		targetDir = GameObject.Find("Main Camera").transform.position - transform.position;
	}
}
