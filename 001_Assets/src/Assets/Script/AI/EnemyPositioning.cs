/*
 * Makes an animated enemy chase the object named "Player" and start its attack clip when within
 * attackDist. On each frame it first turns and moves at the current localSpeed. It then sets
 * localSpeed to zero in range, or restores it from tempspeed out of range. The new speed therefore
 * takes effect on the next frame's move.
 */
using UnityEngine;

public class EnemyPositioning : MonoBehaviour {
	public float attackDist = 5;
	public Transform player;
	public AnimationClip moveAnim;
	public AnimationClip attackAnim;
	public AnimationClip idleAnim;

	public Transform model;

	public void Start() {
		player = GameObject.Find("Player").transform;
		tempspeed = localSpeed;
		if (!me) me = transform;
		model.animation[moveAnim.name].wrapMode = WrapMode.Loop;
		model.animation[attackAnim.name].wrapMode = WrapMode.Once;
	}
	private Transform me;
	private float tempspeed;
	public int localSpeed = 9;

	private float damage = 0.5f;

	public void Update() {

		me.rotation = Quaternion.Slerp(me.rotation, Quaternion.LookRotation(player.position - me.position), Time.deltaTime * 9);
		me.eulerAngles = new Vector3(0, me.eulerAngles.y, 0);
		Vector3 forward = me.TransformDirection(0, 0, localSpeed);
		rigidbody.MovePosition(rigidbody.position + forward * Time.deltaTime);
		model.animation.Play(moveAnim.name);

		// This is true when the distance is at most attackDist.
		if (Vector3.Distance(me.position, player.position) > attackDist == false)
		{
			localSpeed = 0;
			Attack();
		}
		else
		{
			model.animation.Play(moveAnim.name);
			localSpeed = (int)tempspeed;
		}
	}

	public void Attack()
	{
		// Only the layer assignment depends on the check, and Play runs on every call. Layer 1
		// lets the attack clip override the move clip.
		if (model.animation.IsPlaying(attackAnim.name) == false)
			model.animation[attackAnim.name].layer = 1;
		model.animation.Play(attackAnim.name);
	}

	public void Main() {
	}
}
