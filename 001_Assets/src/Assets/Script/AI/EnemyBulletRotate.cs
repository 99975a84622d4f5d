/*
 * Drives an animated enemy toward point1 until it is within attackDist. Once in range, it turns
 * toward the object named "EnemyFirePos" and plays its looping attack clip. While
 * PlayerRotation.isPause is set, both the move and attack clips are stopped. Otherwise Update
 * chooses between moving and attacking on each frame.
 */
using UnityEngine;

public class EnemyBulletRotate : MonoBehaviour {
	public GameObject target;
	public float speed = 10.0f;

	public Transform point1;

	public float attackDist = 1;

	public AnimationClip moveAnim;
	public AnimationClip attackAnim;
	public AnimationClip idleAnim;

	public float interval = 10.0f;
	public PlayerRotation EBRPlayerRotation;

	public Transform model;

	private Transform me;

	public void Start()
	{
		target = GameObject.Find("EnemyFirePos");
		// tempspeed keeps the configured speed, so the moving branch can restore localSpeed after
		// the attack branch has set it to zero.
		tempspeed = localSpeed;
		if (!me) me = transform;
		model.animation[moveAnim.name].wrapMode = WrapMode.Loop;
		model.animation[attackAnim.name].wrapMode = WrapMode.Loop;
	}

	private float tempspeed;
	public int localSpeed = 9;

	public void Update() {
		if (PlayerRotation.isPause)
		{
			model.animation.Stop(attackAnim.name);
			model.animation.Stop(moveAnim.name);
		}
		else
		{
			// This reads as "distance greater than attackDist". The enemy is still travelling, so
			// flame and sparks are hidden and it steers toward point1.
			if (Vector3.Distance(me.position, point1.position) <= attackDist == false)
			{
				stopeffects();
				localSpeed = (int)tempspeed;
				me.rotation = Quaternion.Slerp(me.rotation, Quaternion.LookRotation(point1.position - me.position), Time.deltaTime * 9);
				// Keeps only the yaw, so the body stays upright while it slerps toward point1.
				me.eulerAngles = new Vector3(0, me.eulerAngles.y, 0);
				// Gives local forward scaled by localSpeed, which becomes world space. With
				// localSpeed 9 and deltaTime 0.02, the next line moves the body 0.18 units.
				Vector3 forward = me.TransformDirection(0, 0, localSpeed);
				rigidbody.MovePosition(rigidbody.position + forward * Time.deltaTime);
				model.animation.Play(moveAnim.name);
			}
			else if (Vector3.Distance(me.position, point1.position) > attackDist == false)
			{
				localSpeed = 0;
				Vector3 relativePos = target.transform.position - transform.position;
				float maxRadiansDelta = speed * Time.deltaTime;
				// Turns at most speed * deltaTime radians per frame toward the fire position. For
				// example, 10 * 0.02 gives 0.2 radians.
				Vector3 newForward = Vector3.RotateTowards(transform.forward, relativePos, maxRadiansDelta, 0.5f);
				transform.rotation = Quaternion.LookRotation(newForward);
				if (PlayerRotation.isPause == false)
					Attack();
				rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
			}
			else
			{
				model.animation.Play(moveAnim.name);
				localSpeed = (int)tempspeed;
			}
		}

	}

	public void Attack()
	{
		// The attack is cut while a hit or knock-back clip plays. Otherwise it plays on layer 1,
		// so it takes priority over the base-layer move clip.
		if (model.animation.IsPlaying("StandingGetHit") || model.animation.IsPlaying("Recovery_knocked_backward"))
		{
			model.animation.Stop(attackAnim.name);
		}
		else if (model.animation.IsPlaying(attackAnim.name) == false || model.animation.IsPlaying("Default") == false || model.animation.IsPlaying("Running") == false)
		{
			model.animation[attackAnim.name].layer = 1;
			model.animation.Play(attackAnim.name);
		}
	}

	public void stopeffects()
	{
		// Expects children named "Flame" and "Sparks" directly under model. Find returns null for
		// a missing one, and SetActive on it would then throw.
		Transform EBRFlamePos = model.transform.Find("Flame");
		Transform EBRSparks = model.transform.Find("Sparks");
		EBRFlamePos.gameObject.SetActive(false);
		EBRSparks.gameObject.SetActive(false);
	}

	public void Main() {
	}
}
