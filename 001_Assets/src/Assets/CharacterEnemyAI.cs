/*
 * Runs the enemy waves for a sequence of eleven stages, each loading eight enemy objects from its
 * own inspector array into the shared enemyWaypoints slots. Update starts the first stage after
 * two seconds and each later stage when waypoint.isNextPointActive is raised, scheduling a mini
 * tank for most stages. A started stage shows three enemies at once and begins repeating
 * invocations that reveal more enemies, flash random muzzle effects, fire spark projectiles and
 * check whether the wave is cleared. Every frame, each visible enemy whose ray toward the main
 * camera first hits a Player-tagged collider drains player health. When all eight slots and any
 * active MiniTank are gone, ResetAll cancels the repetitions and isCheckPointsClear is raised.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CharacterEnemyAI : MonoBehaviour
{	
	/// <summary>
	/// Exclusive upper bound on the slots EnemyActive reveals; it starts at 4 and grows by one per
	/// unpaused call, so the first call can reveal slot 3 after the stage method has shown slots
	/// 0-2.
	/// </summary>
	int nextEnemyActive = 4;
	int NUMBER_OF_CHARACTER_ENEMY = 8;
	[NonSerialized]
	static int NUMBER_OF_CHECKPOINTS = 11;
	/// <summary>
	/// One flag per stage, set by that stage's method so Update starts each stage at most once;
	/// ResetAll leaves them set.
	/// </summary>
	bool [] isEnemyActive = new bool[NUMBER_OF_CHECKPOINTS];
	[NonSerialized]
	public static bool isCheckPointsClear = false;
	public PlayerRotation SPlayerRotation;
	public GameObject[] miniTankArray;
	public GameObject[] firstWaypointEnemyArray;
	public GameObject[] secondWaypointEnemyArray;
	public GameObject[] thirdWaypointEnemyArray;
	public GameObject[] forthWaypointEnemyArray;
	public GameObject[] fifthWaypointEnemyArray;
	public GameObject[] sixthWaypointEnemyArray;
	public GameObject[] seventhWaypointEnemyArray;
	public GameObject[] eighthWaypointEnemyArray;
	public GameObject[] ninthWaypointEnemyArray;
	public GameObject[] tenthWaypointEnemyArray;
	public GameObject[] eleventhWaypointEnemyArray;
	/// <summary>
	/// Slots for the current stage's eight enemies, overwritten by each stage method. A destroyed
	/// enemy compares equal to null through Unity's object equality, which the null checks here and
	/// AllEnemyDestroy rely on.
	/// </summary>
	GameObject[] enemyWaypoints = new GameObject[8];
	public GameObject SparkPrefab;
	public PlayerProperties playerObject;
	Texture texPlayerBlood;
	int animationPlayTimeCount;
	int animationStopTime = 4;
	bool isAnimationStop;
	/// <summary>
	/// Last raycast result from OnFireEnemy, overwritten for every enemy each frame.
	/// </summary>
	public RaycastHit hit;
	/// <summary>
	/// Name of the animation StartEffects chose last, either Default or Fire.
	/// </summary>
	public string animationName;
	/// <summary>
	/// Stored by OnMiniTankActiveIndex and read three seconds later by OnMiniTankActive.
	/// </summary>
	int tankActiveIndex = 0;

	public virtual void Start()
	{		
		// GameObject.Find returns only the first active match, so this removes at most one
		// leftover Sparks(Clone) object.
		if(GameObject.Find("Sparks(Clone)"))
			Destroy(GameObject.Find("Sparks(Clone)"));

		for(int i=0; i< NUMBER_OF_CHECKPOINTS; i++)
		{
			isEnemyActive[i] = false;
		}
	}
	
	// Update is called once per frame
	public virtual void Update()
	{		
		// The first stage does not wait for the waypoint flag; before 2 s of game time the return
		// skips the rest of Update, including OnFireEnemy and the pause handling.
		if(!isEnemyActive[0])
		{
			if((Time.time <= 2))
				return;
			OnFirstPointsEnemyActive();
		}
		
		// Each later stage waits for the flag, and each later stage method clears it, so one raise
		// of the flag starts only the lowest-numbered stage not yet run; with isEnemyActive[0..2]
		// set, a raise runs the index-3 block, whose method clears the flag before the index-4
		// check.
		if(waypoint.isNextPointActive)
		{
			if(!isEnemyActive[1])
			{
				// Until 4 s of game time the whole Update returns here while the flag is up and
				// this stage has not run.
				if((Time.time <= 4))
					return;
				OnSecondPointsEnemyActive();
			}				
		}
		
		if(waypoint.isNextPointActive)
		{
			if(!isEnemyActive[2])
			{
				// The tank is scheduled before the stage method clears the flag; it appears 3 s
				// later.
				OnMiniTankActiveIndex(0);
				OnThirdPointsEnemyActive();
			}
		}
		
		if(waypoint.isNextPointActive)
		{
			if(!isEnemyActive[3])
			{
				OnMiniTankActiveIndex(1);
				OnForthPointsEnemyActive();
			}
		}
		
		if(waypoint.isNextPointActive)
		{
			if(!isEnemyActive[4])
			{
				OnMiniTankActiveIndex(2);
				OnFifthPointsEnemyActive();
			}
		}
		
		if(waypoint.isNextPointActive)
		{
			if(!isEnemyActive[5])
			{
				OnMiniTankActiveIndex(3);
				OnSixthPointsEnemyActive();
			}
		}

		if(waypoint.isNextPointActive)
		{
			if(!isEnemyActive[6])
			{
				OnMiniTankActiveIndex(4);
				OnSeventhPointsEnemyActive();
			}
		}

		if(waypoint.isNextPointActive)
		{
			if(!isEnemyActive[7])
			{
				OnMiniTankActiveIndex(5);
				OnEighthPointsEnemyActive();
			}
		}

		if(waypoint.isNextPointActive)
		{
			if(!isEnemyActive[8])
			{
				// OnMiniTankActiveIndex schedules nothing for an index not below
				// miniTankArray.Length, so this call and the next need at least nine entries.
				OnMiniTankActiveIndex(7);
				OnNinthPointsEnemyActive();
			}
		}

		if(waypoint.isNextPointActive)
		{
			if(!isEnemyActive[9])
			{
				OnMiniTankActiveIndex(8);
				OnTenthPointsEnemyActive();
			}
		}
			
		if(waypoint.isNextPointActive)
		{
			if(!isEnemyActive[10])
			{
				// The last stage schedules no mini tank.
				OnEleventhPointsEnemyActive();
			}
		}
		
		// Runs every frame once past the early returns; it does nothing itself while paused.
		OnFireEnemy();
		
		// While paused, every loaded enemy is put back to its Default animation with its Sparks
		// and Flame children hidden, each frame. Transform.Find returns null for a missing child,
		// so each enemy needs these children.
		if(PlayerRotation.isPause)
		{
			for(int i=0; i< NUMBER_OF_CHARACTER_ENEMY; i++)
			{
				if(enemyWaypoints[i] != null)
				{
					enemyWaypoints[i].animation.Play("Default");
					
					Transform sparks = enemyWaypoints[i].transform.Find("Sparks");
					Transform flame = enemyWaypoints[i].transform.Find("Flame");
					sparks.gameObject.SetActive(false);
					flame.gameObject.SetActive(false);
					// Audio is hidden here only when sound is on; with sound off the stage methods
					// already hid it.
					if(PlayerPrefs.GetString("SoundOn")=="True")
					{
						Transform enemyAudio = enemyWaypoints[i].transform.Find("EnemyAudio");
						enemyAudio.gameObject.SetActive(false);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Called every 6 s by InvokeRepeating. Each unpaused call shows every loaded, hidden enemy
	/// below nextEnemyActive playing Fire, then raises the bound by one. Starting from 4, the calls
	/// use bounds 4, 5, 6, 7 and 8; the fifth call sees 8, cancels the repetition and still reveals
	/// all remaining slots. A paused call changes nothing, so pauses delay the ramp.
	/// </summary>
	public virtual void EnemyActive()
	{
		if(!PlayerRotation.isPause)
		{
			if(nextEnemyActive >=NUMBER_OF_CHARACTER_ENEMY)
			{
				// CancelInvoke only stops future calls; the loop below still runs this time.
				CancelInvoke("EnemyActive");
			}
			for(int i=0; i<nextEnemyActive; i++)
			{
				if(enemyWaypoints[i] == null)
				{
					continue;
					
				}
				if(enemyWaypoints[i].gameObject.activeSelf)
				{
					continue;
					
				}
				enemyWaypoints[i].SetActive(true);
				enemyWaypoints[i].animation.Play("Fire");
			}	
			nextEnemyActive ++;
		}
	}

	/// <summary>
	/// Per-frame damage: a ray is cast from one unit above each visible enemy toward the main
	/// camera, and if the first collider hit is tagged Player, 0.05 health is removed. The loss is
	/// per frame, so it scales with frame rate: three enemies in view at 60 fps remove 9 health a
	/// second, about 111 s from the default 1000.
	/// </summary>
	public virtual void OnFireEnemy()
	{
		if(!PlayerRotation.isPause)
		{
			Vector3 direction = new Vector3();
			for(int i=0; i< NUMBER_OF_CHARACTER_ENEMY; i++)
			{
				if(enemyWaypoints[i] == null)
				{
					continue;
				}
				if(!enemyWaypoints[i].activeSelf)
				{
					continue;
				}
				direction=(Camera.main.transform.position - enemyWaypoints[i].transform.position);
				// Physics.Raycast without a distance argument has no length limit.
				if(Physics.Raycast(enemyWaypoints[i].transform.position + new Vector3(0,1,0),direction, out hit))
				{
					Debug.DrawLine(enemyWaypoints[i].transform.position, hit.point, Color.red);
					
					if(hit.collider.tag == "Player")
					{
						playerObject.playerHealth = playerObject.playerHealth - 0.05f;
						// At zero or below, the hit Player object is deactivated, not destroyed.
						if(!(playerObject.playerHealth > 0)) 
							hit.collider.gameObject.SetActive(false);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Invoked every 0.3 s. Picks one slot (integer Random.Range excludes the upper bound, so 0-7)
	/// and, unless it is dying or running, randomly switches it between Default with effects hidden
	/// and Fire with effects shown; the loop only acts on the chosen slot. It also cancels and
	/// restarts spark: with a 0.1 s delay and 0.5 s period against this 0.3 s cycle, spark runs
	/// once 0.1 s after each call and is cancelled before its second run.
	/// </summary>
	public virtual void StartEffects()
	{
		int randomEnemy = UnityEngine.Random.Range(0,NUMBER_OF_CHARACTER_ENEMY);
		// Cancelled even while paused, so pausing stops sparks until StartEffects runs unpaused
		// again.
		CancelInvoke("spark");
		if(!PlayerRotation.isPause)
		{
			for(int i=0; i< NUMBER_OF_CHARACTER_ENEMY; i++)
			{
				if (enemyWaypoints[i] == null)
				  continue;
				
				if (randomEnemy != i)
				  continue;

				// Even-numbered slots switch their audio on here; odd ones only in spark.
				if(i%2 == 0)
				{
					if(PlayerPrefs.GetString("SoundOn") == "True")
					{
						Transform enemyAudio = enemyWaypoints[randomEnemy].transform.Find("EnemyAudio");
						enemyAudio.gameObject.SetActive(true);
					}
				}

				int random = UnityEngine.Random.Range(0, 2);
				if (enemyWaypoints[randomEnemy].animation.IsPlaying("Dayingonbelt"))
				  continue;
				if (enemyWaypoints[randomEnemy].animation.IsPlaying("Dayingonback"))
				  continue;

				{
					// The else below belongs to the random test, so an enemy playing Running is
					// left untouched; random is 0 or 1 with equal chance.
					if(!enemyWaypoints[i].animation.IsPlaying("Running"))
					if(random == 1)
					{
						animationName="Default";
						enemyWaypoints[i].animation.Play(animationName);
						Transform sparks = enemyWaypoints[randomEnemy].transform.Find("Sparks");
						Transform flame = enemyWaypoints[randomEnemy].transform.Find("Flame");
						sparks.gameObject.SetActive(false);
						flame.gameObject.SetActive(false);
					}
					else
					{
						animationName="Fire";
						Transform sparks = enemyWaypoints[randomEnemy].transform.Find("Sparks");
						Transform flame = enemyWaypoints[randomEnemy].transform.Find("Flame");
						sparks.gameObject.SetActive(true);
						flame.gameObject.SetActive(true);
						enemyWaypoints[i].animation.Play(animationName);
					}
				}
			}
			InvokeRepeating("spark",0.1f,0.5F);
		}
	}
	
	/// <summary>
	/// Fires one visual projectile from a randomly chosen slot that is loaded, active and not
	/// dying; an unfit pick does nothing this time. The spark spawns at the Flame child and moves
	/// at 60 units/s from the Sparks child toward SPlayerRotation.enemyFirePos, because the
	/// velocity negates the normalized enemy-minus-target vector; it is destroyed after 0.7 s, so
	/// it travels at most about 42 units. SparkPrefab needs a Rigidbody.
	/// </summary>
	public virtual void spark()
	{
		int randomEnemy = UnityEngine.Random.Range(0,NUMBER_OF_CHARACTER_ENEMY);
		
		if(!PlayerRotation.isPause)
		{
			for(int j=0; j< NUMBER_OF_CHARACTER_ENEMY; j++)
			{
				if(enemyWaypoints[j] == null)
				{
					continue;
				}
				if(!enemyWaypoints[j].activeSelf)
				{
					continue;
				}
				if (randomEnemy != j)
					continue;
				
				if(enemyWaypoints[randomEnemy] == null)
				{
					continue;
				}
				if(!enemyWaypoints[randomEnemy].activeSelf)
				{
					continue;
				}
				if (enemyWaypoints[randomEnemy].animation.IsPlaying("Dayingonbelt"))
				  continue;
				if (enemyWaypoints[randomEnemy].animation.IsPlaying("Dayingonback"))
				  continue;
				enemyWaypoints[randomEnemy].animation.Play("Fire");
				Transform sparks = enemyWaypoints[randomEnemy].transform.Find("Sparks");
				Transform flame = enemyWaypoints[randomEnemy].gameObject.transform.Find("Flame");
				Vector3 direction;
				direction =(sparks.gameObject.transform.position-SPlayerRotation.enemyFirePos.gameObject.transform.position).normalized;
				GameObject instantiatedSpark = (GameObject)Instantiate(SparkPrefab, flame.gameObject.transform.position, flame.gameObject.transform.rotation);
				
				if(PlayerPrefs.GetString("SoundOn") == "True")
				{	
					Transform enemyAudio = enemyWaypoints[randomEnemy].transform.Find("EnemyAudio");
					enemyAudio.gameObject.SetActive(true);
				}
				flame.gameObject.SetActive(true);
				instantiatedSpark.rigidbody.velocity = -direction*60;
				Destroy(instantiatedSpark,0.7f);
			}
		}
	}
	
	/// <summary>
	/// Invoked every 2 s: hides Flame, Sparks and EnemyAudio on every loaded enemy, whatever the
	/// sound setting, and cancels spark; StartEffects and spark turn individual enemies' effects
	/// back on.
	/// </summary>
	public virtual void StopEffects()
	{	
		if(!PlayerRotation.isPause)
		{
			for(int i=0; i< NUMBER_OF_CHARACTER_ENEMY; i++)
			{
				if(enemyWaypoints[i] != null)
				{
					Transform sparks = enemyWaypoints[i].transform.Find("Sparks");
					Transform flame = enemyWaypoints[i].transform.Find("Flame");
					flame.gameObject.SetActive(false);
					sparks.gameObject.SetActive(false);
					Transform enemyAudio = enemyWaypoints[i].transform.Find("EnemyAudio");
					enemyAudio.gameObject.SetActive(false);
					CancelInvoke("spark");
				}
			}
		}
	}

	/// <summary>
	/// Invoked every second. The wave counts as cleared when all eight slots are null (destroyed or
	/// never assigned) and GameObject.Find sees no active object named MiniTank, so inactive or
	/// not-yet-shown tanks do not hold it back.
	/// </summary>
	public virtual void AllEnemyDestroy()
	{
		if(enemyWaypoints[0]== null 
		   && enemyWaypoints[1]== null  
		   && enemyWaypoints[2]== null 
		   && enemyWaypoints[3]== null 
		   && enemyWaypoints[4]== null 
		   && enemyWaypoints[5]== null 
		   && enemyWaypoints[6]== null
		   && enemyWaypoints[7]== null
		   && GameObject.Find("MiniTank")== null)
		{
			isCheckPointsClear = true;
			ResetAll();
		}
	}

	/// <summary>
	/// Shape shared by all eleven stage methods: copy eight enemies from the stage array (which
	/// needs at least eight entries), show slots 0-2 playing Fire, mark the stage done and start
	/// four repetitions: EnemyActive after 7 s every 6 s, StartEffects after 1 s every 0.3 s,
	/// StopEffects after 2 s every 2 s, AllEnemyDestroy at once every second. Only this first stage
	/// leaves waypoint.isNextPointActive unchanged.
	/// </summary>
	public virtual void OnFirstPointsEnemyActive() 
	{ 	
		for(int j=0; j< NUMBER_OF_CHARACTER_ENEMY; j++)
		{
			enemyWaypoints[j] = firstWaypointEnemyArray[j];	
		}
		
		for(int i=0; i<3; i++)
		{	
			enemyWaypoints[i].SetActive(true);
			// Any value other than exactly False, including no saved value, leaves audio active.
			if(PlayerPrefs.GetString("SoundOn") == "False")
			{
				Transform enemyAudio = enemyWaypoints[i].transform.Find("EnemyAudio");
				enemyAudio.gameObject.SetActive(false);
			}
			enemyWaypoints[i].animation.Play("Fire");
		} 
		isEnemyActive[0] = true;
		
		// InvokeRepeating adds a new repetition on each call; ResetAll cancels them all by name.
		InvokeRepeating("EnemyActive", 7, 6);
		InvokeRepeating("StartEffects", 1, 0.3F);
		InvokeRepeating("StopEffects", 2, 2);
		InvokeRepeating("AllEnemyDestroy", 0, 1);
	}

	public virtual void OnSecondPointsEnemyActive() 
	{
		for(int j=0; j< NUMBER_OF_CHARACTER_ENEMY; j++)
		{
			enemyWaypoints[j] = secondWaypointEnemyArray[j];		
		}
		
		for(int i=0; i<3; i++)
		{	
			enemyWaypoints[i].SetActive(true);
			if(PlayerPrefs.GetString("SoundOn") == "False")
			{
				Transform enemyAudio = enemyWaypoints[i].transform.Find("EnemyAudio");
				enemyAudio.gameObject.SetActive(false);
			}
			enemyWaypoints[i].animation.Play("Fire");
		} 
		isEnemyActive[1] = true;
		// Lowered so the same raise of the flag cannot start further stages in this frame.
		waypoint.isNextPointActive = false;
		
		InvokeRepeating("EnemyActive", 7, 6);
		InvokeRepeating("StartEffects", 1, 0.3F);
		InvokeRepeating("StopEffects", 2, 2);
		InvokeRepeating("AllEnemyDestroy", 0, 1);
	}

	public virtual void OnThirdPointsEnemyActive() 
	{ 
		for(int j=0; j< NUMBER_OF_CHARACTER_ENEMY; j++)
		{
			enemyWaypoints[j] = thirdWaypointEnemyArray[j];		
		}
		
		for(int i=0; i<3; i++)
		{	
			enemyWaypoints[i].SetActive(true);
			if(PlayerPrefs.GetString("SoundOn") == "False")
			{
				Transform enemyAudio = enemyWaypoints[i].transform.Find("EnemyAudio");
				enemyAudio.gameObject.SetActive(false);
			}
			enemyWaypoints[i].animation.Play("Fire");
		} 
		isEnemyActive[2] = true;
		waypoint.isNextPointActive = false;
		
		InvokeRepeating("EnemyActive", 7, 6);
		InvokeRepeating("StartEffects", 1, 0.3F);
		InvokeRepeating("StopEffects", 2, 2);
		InvokeRepeating("AllEnemyDestroy", 0, 1);
	}

	public virtual void OnForthPointsEnemyActive() 
	{ 
		for(int j=0; j< NUMBER_OF_CHARACTER_ENEMY; j++)
		{
			enemyWaypoints[j] = forthWaypointEnemyArray[j];		
		}
		
		for(int i=0; i<3; i++)
		{	
			enemyWaypoints[i].SetActive(true);
			if(PlayerPrefs.GetString("SoundOn") == "False")
			{
				Transform enemyAudio = enemyWaypoints[i].transform.Find("EnemyAudio");
				enemyAudio.gameObject.SetActive(false);
			}
			enemyWaypoints[i].animation.Play("Fire");
		} 
		isEnemyActive[3] = true;
		waypoint.isNextPointActive = false;
		
		InvokeRepeating("EnemyActive", 7, 6);
		InvokeRepeating("StartEffects", 1, 0.3F);
		InvokeRepeating("StopEffects", 2, 2);
		InvokeRepeating("AllEnemyDestroy", 0, 1);
	}
	
	public virtual void OnFifthPointsEnemyActive() 
	{ 
		for(int j=0; j< NUMBER_OF_CHARACTER_ENEMY; j++)
		{
			enemyWaypoints[j] = fifthWaypointEnemyArray[j];		
		}
		
		for(int i=0; i<3; i++)
		{	
			enemyWaypoints[i].SetActive(true);
			if(PlayerPrefs.GetString("SoundOn") == "False")
			{
				Transform enemyAudio = enemyWaypoints[i].transform.Find("EnemyAudio");
				enemyAudio.gameObject.SetActive(false);
			}
			enemyWaypoints[i].animation.Play("Fire");
		} 
		isEnemyActive[4] = true;
		waypoint.isNextPointActive = false;
		
		InvokeRepeating("EnemyActive", 7, 6);
		InvokeRepeating("StartEffects", 1, 0.3F);
		InvokeRepeating("StopEffects", 2, 2);
		InvokeRepeating("AllEnemyDestroy", 0, 1);
	}

	public virtual void OnSixthPointsEnemyActive() 
	{ 
		for(int j=0; j< NUMBER_OF_CHARACTER_ENEMY; j++)
		{
			enemyWaypoints[j] = sixthWaypointEnemyArray[j];		
		}
		
		for(int i=0; i<3; i++)
		{
			enemyWaypoints[i].SetActive(true);
			if(PlayerPrefs.GetString("SoundOn") == "False")
			{
				Transform enemyAudio = enemyWaypoints[i].transform.Find("EnemyAudio");
				enemyAudio.gameObject.SetActive(false);
			}
			enemyWaypoints[i].animation.Play("Fire");
		} 
		isEnemyActive[5] = true;	waypoint.isNextPointActive = false;
		
		// Later stages differ from the earlier ones only in this first EnemyActive delay.
		InvokeRepeating("EnemyActive", 8, 6);
		InvokeRepeating("StartEffects", 1, 0.3F);
		InvokeRepeating("StopEffects", 2, 2);
		InvokeRepeating("AllEnemyDestroy", 0, 1);
	}

	public virtual void OnSeventhPointsEnemyActive() 
	{ 
		for(int j=0; j< NUMBER_OF_CHARACTER_ENEMY; j++)
		{
			enemyWaypoints[j] = seventhWaypointEnemyArray[j];		
		}
		
		for(int i=0; i<3; i++)
		{	
			enemyWaypoints[i].SetActive(true);
			if(PlayerPrefs.GetString("SoundOn") == "False")
			{
				Transform enemyAudio = enemyWaypoints[i].transform.Find("EnemyAudio");
				enemyAudio.gameObject.SetActive(false);
			}
			enemyWaypoints[i].animation.Play("Fire");
		} 
		isEnemyActive[6] = true;
		waypoint.isNextPointActive = false;
		
		InvokeRepeating("EnemyActive", 8, 6);
		InvokeRepeating("StartEffects", 1, 0.3F);
		InvokeRepeating("StopEffects", 2, 2);
		InvokeRepeating("AllEnemyDestroy", 0, 1);
	}

	public virtual void OnEighthPointsEnemyActive() 
	{ 
		for(int j=0; j< NUMBER_OF_CHARACTER_ENEMY; j++)
		{
			enemyWaypoints[j] = eighthWaypointEnemyArray[j];		
		}
		
		for(int i=0; i<3; i++)
		{	
			enemyWaypoints[i].SetActive(true);
			if(PlayerPrefs.GetString("SoundOn") == "False")
			{
				Transform enemyAudio = enemyWaypoints[i].transform.Find("EnemyAudio");
				enemyAudio.gameObject.SetActive(false);
			}
			enemyWaypoints[i].animation.Play("Fire");
		} 
		isEnemyActive[7] = true;	waypoint.isNextPointActive = false;
		
		// With a 12 s first delay, enemies beyond the first three take longest to appear in this
		// stage.
		InvokeRepeating("EnemyActive", 12, 6);
		InvokeRepeating("StartEffects", 1, 0.3F);
		InvokeRepeating("StopEffects", 2, 2);
		InvokeRepeating("AllEnemyDestroy", 0, 1);
	}

	public virtual void OnNinthPointsEnemyActive() 
	{ 
		for(int j=0; j< NUMBER_OF_CHARACTER_ENEMY; j++)
		{
			enemyWaypoints[j] = ninthWaypointEnemyArray[j];		
		}
		
		for(int i=0; i<3; i++)
		{	
			enemyWaypoints[i].SetActive(true);
			if(PlayerPrefs.GetString("SoundOn") == "False")
			{
				Transform enemyAudio = enemyWaypoints[i].transform.Find("EnemyAudio");
				enemyAudio.gameObject.SetActive(false);
			}
			enemyWaypoints[i].animation.Play("Fire");
		} 
		isEnemyActive[8] = true;
		waypoint.isNextPointActive = false;

		InvokeRepeating("EnemyActive", 9, 6);
		InvokeRepeating("StartEffects", 1, 0.3F);
		InvokeRepeating("StopEffects", 2, 2);
		InvokeRepeating("AllEnemyDestroy", 0, 1);
	}

	public virtual void OnTenthPointsEnemyActive() 
	{ 
		for(int j=0; j< NUMBER_OF_CHARACTER_ENEMY; j++)
		{
			enemyWaypoints[j] = tenthWaypointEnemyArray[j];		
		}
		
		for(int i=0; i<3; i++)
		{	
			enemyWaypoints[i].SetActive(true);
			if(PlayerPrefs.GetString("SoundOn") == "False")
			{
				Transform enemyAudio = enemyWaypoints[i].transform.Find("EnemyAudio");
				enemyAudio.gameObject.SetActive(false);
			}
			enemyWaypoints[i].animation.Play("Fire");
		} 
		isEnemyActive[9] = true;
		waypoint.isNextPointActive = false;

		InvokeRepeating("EnemyActive", 8, 6);
		InvokeRepeating("StartEffects", 1, 0.3F);
		InvokeRepeating("StopEffects", 2, 2);
		InvokeRepeating("AllEnemyDestroy", 0, 1);
	}

	public virtual void OnEleventhPointsEnemyActive() 
	{ 
		for(int j=0; j< NUMBER_OF_CHARACTER_ENEMY; j++)
		{
			enemyWaypoints[j] = eleventhWaypointEnemyArray[j];		
		}
		
		for(int i=0; i<3; i++)
		{	
			enemyWaypoints[i].SetActive(true);
			if(PlayerPrefs.GetString("SoundOn") == "False")
			{
				Transform enemyAudio = enemyWaypoints[i].transform.Find("EnemyAudio");
				enemyAudio.gameObject.SetActive(false);
			}
			enemyWaypoints[i].animation.Play("Fire");
		} 
		isEnemyActive[10] = true;
		waypoint.isNextPointActive = false;

		InvokeRepeating("EnemyActive", 9, 6);
		InvokeRepeating("StartEffects", 1, 0.3F);
		InvokeRepeating("StopEffects", 2, 2);
		InvokeRepeating("AllEnemyDestroy", 0, 1);
	}

	/// <summary>
	/// Only an index in range of miniTankArray is stored and OnMiniTankActive scheduled 3 s later.
	/// A second call within those 3 s overwrites tankActiveIndex, so both pending invokes show the
	/// later tank.
	/// </summary>
	public virtual void OnMiniTankActiveIndex( int miniTankActiveIndex) 
	{ 
		for(int i=0; i< miniTankArray.Length; i++ )
		{
			if(miniTankActiveIndex == i)
			{
				tankActiveIndex = i;
				Invoke("OnMiniTankActive", 3);
				break;
			}
		}
	}

	/// <summary>
	/// Shows the tank at whatever tankActiveIndex holds when the invoke fires.
	/// </summary>
	public virtual void OnMiniTankActive() 
	{	
		miniTankArray[tankActiveIndex].SetActive(true);
	}

	/// <summary>
	/// Returns the ramp to 4 and cancels every pending repetition of the five scheduled methods on
	/// this component, so the next stage method starts fresh timers; stage flags and loaded slots
	/// are kept.
	/// </summary>
	public virtual void ResetAll()
	{
		nextEnemyActive = 4;
		CancelInvoke("EnemyActive");
		CancelInvoke("StartEffects");
		CancelInvoke("StopEffects");
		CancelInvoke("AllEnemyDestroy");
		CancelInvoke("spark");
	}
}
