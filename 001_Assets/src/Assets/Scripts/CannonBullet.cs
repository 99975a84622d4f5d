/*
 * Pushes the body forward along its local Z axis every frame.
 */
using UnityEngine;

public class CannonBullet : MonoBehaviour {
	public int bulletspeed;
	public Transform bullet;
	void Update ()
	{
		rigidbody.AddForce(transform.TransformDirection(new Vector3(0, 0, bulletspeed)));				
	}
}
