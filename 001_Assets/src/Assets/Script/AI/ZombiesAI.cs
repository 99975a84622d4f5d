/*
 * An enemy that walks toward player and, within attackDist, fires a rocket every 2.8 seconds. Anim
 * finds the "Rocket" child under "Enemy1(Clone)" and adds physics components to it once. It then
 * clones the rocket at rocketPostion and pushes the clone with a force, and HideRocket removes a
 * rocket clone 0.6 seconds later. The chase, pause and range logic mirrors the rifle enemy.
 * Collisions with objects tagged "Rocket" cut GameManager.MAX_HEALTH by 10 and set the static
 * isRocketFire flag.
 */
using UnityEngine;

public class ZombiesAI : MonoBehaviour {
	public float attackDist = 5;

	private float tempspeed;
	public float localSpeed = 9;

	public AnimationClip moveAnim;
	public AnimationClip attackAnim;
	public AnimationClip dieAnim;

	public void Start() {
		tempspeed = localSpeed;

		// The move clip uses layer 8 and the attack clip layer 9. Update lowers the attack clip to
		// -1 when out of range, and Anim sets it to 2 when firing.
		model.animation[moveAnim.name].layer = 8;
		model.animation[moveAnim.name].wrapMode = WrapMode.Loop;

		model.animation[attackAnim.name].layer = 9;
		model.animation[attackAnim.name].wrapMode = WrapMode.Once;
	}

	private GameObject rocket;
	private GameObject rocketObject;
	private GameObject prefebRL;
	public GameObject rocketPostion;

	public AudioClip zombieFootStep;
	public AudioClip zombieAttack1;
	public AudioClip zombieAttack2;

	public Transform lookAtTarget;

	public Transform target;

	public Transform model;
	public Transform player;

	private bool isZombieHit;
	private bool isZombieRun;
	[System.NonSerialized]
	public static bool isZombieHitPlayer;
	private bool isAttackAnimationStart;

	public void Update() {
		if (GameManager.isPause || GameManager.MAX_HEALTH <= 0)
		{
			model.animation.Stop();
			CancelInvoke("Anim");
			isAttackAnimationStart = false;
		}
		else
		{
			if (Vector3.Distance(model.position, player.position) <= attackDist == false)
			{
				// While the hit or dying clip plays, the enemy stays in place.
				if (model.animation.IsPlaying("StandingGetHit") || model.animation.IsPlaying("daying"))
				{
					model.animation.Stop(moveAnim.name);
				}
				else
				{
					isZombieHitPlayer = false;
					model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
					model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
					Vector3 forward = model.TransformDirection(0, 0, localSpeed);
					rigidbody.MovePosition(rigidbody.position + forward * Time.deltaTime);
					model.animation.Play(moveAnim.name);
				}
				if (isZombieRun == false)
				{
					isZombieRun = true;
					Invoke("ZombieRun", 0.1f);
				}
			}

			if (Vector3.Distance(model.position, player.position) > attackDist == false)
			{
				localSpeed = 0;
				Attack();
				rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
			}

			else
			{
				model.animation[attackAnim.name].layer = -1;
				localSpeed = tempspeed;
			}
		}
	}
	public void HideRocket()
	{
		// Removes the first active object named "Rocket(Clone)" that Find returns, not necessarily
		// the rocket this enemy fired.
		Destroy(GameObject.Find("Rocket(Clone)"));
	}
	public void Attack()
	{
		target = GameObject.Find("Player").transform;
		Vector3 dir = target.position - transform.position;
		// Zeroing x and z keeps only the turn about the vertical axis.
		Quaternion rot = Quaternion.LookRotation(dir * 2);
		rot.x = 0;
		rot.z = 0;
		transform.rotation = rot;
		if (isAttackAnimationStart == false)
		{
			// The first rocket fires at once, then one every 2.8 seconds until the pause branch
			// cancels the timer.
			InvokeRepeating("Anim", 0, 2.8f);
			isAttackAnimationStart = true;
		}
	}

	public void ZombieHitPlayer()
	{
		int randomNo = Random.Range(0, 2);
		if (randomNo == 0)
			audio.PlayOneShot(zombieAttack1, 2.0f);
		else
			audio.PlayOneShot(zombieAttack2, 2.0f);

	}

	public void ZombieRun()
	{
		audio.PlayOneShot(zombieFootStep, 5.0f);
	}
	private bool isRocketInstantiate;
	private bool isRigidBodyAdd;
	[System.NonSerialized]
	public static bool isRocketFire;
	public void Anim()
	{
		// Searches the scene object named "Enemy1(Clone)", not this object's own hierarchy.
		Component[] children = GameObject.Find("Enemy1(Clone)").GetComponentsInChildren(typeof(Transform));
		foreach (Transform child in children) {

			if (child.gameObject.name == "Rocket") {
				child.gameObject.active = true;
				// isRigidBodyAdd stops the Rigidbody and BoxCollider from being added twice. The
				// tag "Rocket" is what OnCollisionEnter checks for.
				if (isRigidBodyAdd == false)
				{
					child.gameObject.AddComponent(typeof(Rigidbody));
					child.gameObject.AddComponent(typeof(BoxCollider));
					child.gameObject.tag = "Rocket";
					child.rigidbody.mass = 8;
					child.rigidbody.useGravity = false;
					isRigidBodyAdd = true;
				}
				if (isRocketInstantiate == false)
				{
					rocketObject = child.gameObject;
					// The scale is set on the source before cloning, so the clone inherits it.
					rocketObject.transform.localScale = new Vector3(0.5f, 0.4f, 0.3f);
					prefebRL = (GameObject)Instantiate(rocketObject, rocketPostion.transform.position, rocketPostion.transform.rotation);
					// A clone without a Rigidbody is destroyed at once instead of being launched.
					if (prefebRL.rigidbody)
					{
						// The force is 240 up and 500 forward in this enemy's local axes,
						// converted to world space.
						prefebRL.rigidbody.AddForce(transform.TransformDirection(new Vector3(0, 240, 500)));
						model.animation.Stop(moveAnim.name);
						model.animation[attackAnim.name].layer = 2;
						model.animation.Play(attackAnim.name);
						Invoke("HideRocket", 0.6f);
					}
					else
					{
						Destroy(prefebRL.gameObject);
					}
				}
			}
		}
	}
	public void OnCollisionEnter(Collision collision)
	{
		print(collision.collider.tag);
		// A rocket clone carries the "Rocket" tag from its source, so a hit on this object's
		// collider costs 10 health.
		if (collision.collider.tag == "Rocket")
		{
			GameManager.MAX_HEALTH -= 10;
			isRocketFire = true;
		}
	}



	public void Main() {}
}
