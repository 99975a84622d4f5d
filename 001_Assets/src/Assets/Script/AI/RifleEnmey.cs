/*
 * A ranged enemy that walks toward player and, within attackDist, faces the "Player" object and
 * fires on a repeating 0.5-second timer. Each shot spawns a short muzzle flash and plays the
 * attack clip. It also applies damage by a route chosen by which level root object exists in the
 * scene. Pausing, or player health at or below zero, stops all animation and cancels the timer.
 * Clearing isAttackAnimationStart lets Attack start the timer again later. player must be assigned
 * before the first Update, either in the inspector or through EnemyType.
 */
using UnityEngine;

public class RifleEnmey : MonoBehaviour {

	public Transform player;

	public Transform target;

	public Transform model;
	public GameObject muzzelFlash;
	public GameObject muzzelFlashPosition;

	public AnimationClip moveAnim;
	public AnimationClip attackAnim;
	public AnimationClip dieAnim;

	private float tempspeed;
	public float localSpeed = 9;

	private bool isZombieHit;
	private bool isZombieRun;
	[System.NonSerialized]
	public static bool isZombieHitPlayer;
	private float damage = 0.5f;
	private bool isAttackAnimationStart;

	public AudioClip zombieFootStep;
	public AudioClip zombieAttack1;
	public AudioClip zombieAttack2;

	public float attackDist = 5;
	private GameObject cam;
	private GameObject level1GO;
	private GameObject level7GO;
	private GameObject level9GO;
	private GameObject level11GO;
	private GameObject level17GO;
	private GameObject canvas;

	/// <summary>
	/// Needs an array of at least two transforms: index 0 becomes target and index 1 the player
	/// that movement follows. Attack later replaces target with a fresh lookup of "Player".
	/// </summary>
	public void EnemyType(Transform[] type) {
		target = type[0];
		player = type[1];
	}

	public void Start() {
		cam = GameObject.FindGameObjectWithTag("MainCamera");

		canvas = GameObject.Find("Canvas");

		// Each lookup is null when that level's root is absent. OnDisable and Anim test these for
		// null to pick the level's rules.
		level1GO = GameObject.Find("Level1");
		level7GO = GameObject.Find("Level7");
		level9GO = GameObject.Find("Level9");
		level11GO = GameObject.Find("Level11");
		level17GO = GameObject.Find("Level17");

		tempspeed = localSpeed;

		model.animation[moveAnim.name].wrapMode = WrapMode.Loop;
		model.animation[attackAnim.name].wrapMode = WrapMode.Once;
	}

	public void OnDisable() {
		// Levels 1 and 11 report to one Canvas counter, and levels 7, 9 and 17 to another. In any
		// other level, disabling sends nothing.
		if (level1GO != null || level11GO != null)
			canvas.SendMessage("EnemyCountLevel1");
		else if (level7GO != null || level9GO != null || level17GO != null)
			canvas.SendMessage("RemainingEnemy");
	}

	public void Update() {
		if (GameManager.isPause || GameManager.MAX_HEALTH <= 0)
		{
			model.animation.Stop();
			CancelInvoke("Anim");
			isAttackAnimationStart = false;
		}
		else
		{
			// This branch runs when the distance is greater than attackDist.
			if (Vector3.Distance(model.position, player.position) <= attackDist == false)
			{
				// While the death clip plays, the enemy does not move.
				if (model.animation.IsPlaying("Daying_on_back"))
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
				// isZombieRun is only ever set to true in this class, so the footstep sound plays
				// at most once per instance.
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
				// Layer -1 puts the attack clip below the move clip while out of range.
				model.animation[attackAnim.name].layer = -1;
				localSpeed = tempspeed;
			}
		}
	}

	public void Attack()
	{
		target = GameObject.Find("Player").transform;
		Vector3 dir = target.position - transform.position;
		// Scaling dir does not change the look direction. Zeroing the x and z parts keeps the turn
		// about the vertical axis.
		Quaternion rot = Quaternion.LookRotation(dir * 2);
		rot.x = 0;
		rot.z = 0;
		transform.rotation = rot;
		if (isAttackAnimationStart == false)
		{
			// The first shot fires at once, then one every 0.5 seconds until the pause branch
			// cancels the timer.
			InvokeRepeating("Anim", 0, 0.5f);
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

	public void Anim()
	{
		GameObject m = (GameObject)Instantiate(muzzelFlash, muzzelFlashPosition.transform.position, muzzelFlashPosition.transform.rotation);
		Destroy(m, 0.07f);

		model.animation.Stop(moveAnim.name);
		model.animation[attackAnim.name].layer = 1;
		model.animation.Play(attackAnim.name);
		// Outside levels 1 and 11, damage goes through the camera's "ReduceHealth2" message with
		// an amount of 0.1.
		if (level1GO == null && level11GO == null)
			cam.SendMessage("ReduceHealth2", 0.1f);

		if (level1GO != null || level11GO != null)
		{
			// Health is reduced directly here. The cast truncates, so 20 - 0.5 gives 19.5, which
			// becomes 19, and each shot removes one whole point.
			GameManager.MAX_HEALTH = (int)(GameManager.MAX_HEALTH - 0.5f);
			print(GameManager.MAX_HEALTH);
		}

		// Casts toward the object named "heliInterier". A hit tagged "Player" only draws debug
		// lines, in red for the ray and green for the reflection.
		Vector3 dir = GameObject.Find("heliInterier").transform.position - transform.position;
		RaycastHit hit = new RaycastHit();

		if (Physics.Raycast(transform.position, dir, out hit))
		{
			if (hit.collider.tag == "Player")
			{
				Vector3 Direction = hit.point - transform.position;
				Vector3 r = Vector3.Reflect(Direction, hit.normal);
				Debug.DrawLine(transform.position, hit.point, Color.red);
				Debug.DrawRay(hit.point, r, Color.green);

			}
		}
	}

	public void Main() {}
}
