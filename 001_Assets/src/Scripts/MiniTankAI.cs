/*
 * Turns the object toward the object named EnemyFirePos on each unpaused frame and fires bullet
 * clones from bulletPosition. BulletFire spaces shots by fireRate and pauses after each burst
 * through stopMiniTankFireing, which Update checks before calling it, and isMachineFire gates the
 * firing sound.
 */
using UnityEngine;

public class MiniTankAI : MonoBehaviour {
	public Transform bullet;
	public Transform bulletPosition;
	 float nextFire ;
 	 float fireRate = 0.2f;
	  float bulletSpeed = 70.0f;
	  int stopMiniTankFireing;
	  int countBullets ;
	  public AudioClip enemyAudio;
	  bool isMachineFire=false;
	public PlayerRotation SPlayerRotation;
	void Update () 
	{
		if(!PlayerRotation.isPause)
		{
		if(isMachineFire && !(audio.isPlaying) && PlayerPrefs.GetString("SoundOn") == "True"){
		audio.clip = enemyAudio;
		audio.Play();
			isMachineFire = true;
			}
		
		
		// Does nothing until an object named PlayerSpawn exists.
		if(GameObject.Find("PlayerSpawn") == null) return;
		
		
		Vector3 playerPosition = (GameObject.Find("EnemyFirePos")).transform.position;
			Vector3 dir = Quaternion.Slerp(transform.rotation,
			Quaternion.LookRotation(transform.position - playerPosition), 2 * Time.deltaTime).eulerAngles;
		// Pitch is fixed at 270 degrees and roll at 0, so only the heading follows the target.
		dir.x = 270;
		dir.z = 0;
		transform.rotation = Quaternion.Euler(dir);
		
		if(!(Time.time <=  stopMiniTankFireing))
			Invoke("BulletFire",0);
		}
	}
	
	 public void BulletFire()
	{	
		if(Time.time <=  nextFire )return;
		
		isMachineFire = true;
		Transform bulletClone1 =  GameObject.Instantiate(this.bullet, bulletPosition.position, bulletPosition.rotation) as Transform;
        bulletClone1.rigidbody.velocity = transform.TransformDirection(new Vector3(0, bulletSpeed, 0));
        Physics.IgnoreCollision(bulletClone1.collider, collider);	
		Destroy(bulletClone1.gameObject, 0.5f);
		nextFire = Time.time +fireRate;
		countBullets ++;
		// The fifteenth shot resets the count and pauses for about three seconds; the int cast
		// truncates, so a burst ending at 10.7 resumes at 13.
		if(countBullets > 14)
		{
			countBullets = 0;
			stopMiniTankFireing =(int)(3+ Time.time);
			isMachineFire = false;
		}
	}
}
