/*
 * Steers an enemy vehicle along the NavMesh toward the object tagged "destination", takes damage
 * from three weapon hit methods and shows health on a child image. Each Update re-targets the
 * agent and calls pathComplete, which on arrival sends ReduceHealth 300 to the main camera and
 * destroys the vehicle. All three hit methods share one health pool and the destroy flag, so only
 * the first hit that empties the bar starts the physics tumble and SelfDestruction. OnDisable also
 * runs on destruction, so both ways of leaving the scene report to the Canvas.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using EasyRoads3D;


public class JeepsAI : MonoBehaviour {

	AudioClip clip;
	AudioSource source;

	
	
	GameObject enemy;
	/// <summary>
	/// Set by the first killing hit, so later hits still lower health but cannot start a second
	/// tumble or SelfDestruction.
	/// </summary>
	bool destroy;
	
	/// <summary>
	/// Random spin for the ConstantForce; integer Random.Range excludes its upper bound, so each
	/// axis is 1 to 4, 1 to 9 or 1 to 19 depending on the weapon.
	/// </summary>
	Vector3 torque;
	
	int smallDamage;
	int mediumDamage;
	int bigDamage;
	int health;
	int maxHealth;
	
	Image healthBar;
	
	GameObject destination;
	
	NavMeshAgent agent ; 
	
	GameObject canvas;
	

	public int Health {

		get {
						return health;
				}
		}

    void OnDisable()
    {
        // Destruction also disables the object, so arrival in pathComplete and the end of
        // SelfDestruction both send RemainingEnemy.
        canvas.SendMessage("RemainingEnemy");
    }
				
	
	
	void Start () {
		
		
		// Child E1 is watched in Update; once it is gone the vehicle's own BoxCollider is switched
		// on.
		enemy = transform.FindChild("E1").gameObject;
		
		
		destroy = false;
		
		// Hits needed to empty 100 health: pistol 10, machine gun 3 (100, 65, 30, -5), rocket 1.
		smallDamage = 10;
		mediumDamage = 35;
		bigDamage = 100;
		
		maxHealth = 100;
		health = maxHealth;
		
		agent = GetComponent<NavMeshAgent>();
		destination = GameObject.FindWithTag("destination");
		healthBar = transform.FindChild("EnemyCanvas").FindChild("HealthBG").FindChild("health").GetComponent<Image>();
		
		canvas = GameObject.Find("Canvas");




        clip = Resources.Load("Blast") as AudioClip;
        source = gameObject.AddComponent<AudioSource>();
        source.clip = clip;

		
	}

    // Update is called once per frame
    void Update()
    {


        // The bar's fill is the alive test; after the killing hit the agent is stopped and
        // steering no longer runs.
        if (healthBar.fillAmount > 0)
        {
           

            agent.SetDestination(destination.transform.position);
            pathComplete();
        }
        else
        {
           
        }


        if (enemy == null)
        {
            gameObject.GetComponent<BoxCollider>().enabled = true;
        }

      

    }

    /// <summary>
    /// If started, deals one machine-gun hit every two seconds and restarts itself until the bar
    /// reaches zero.
    /// </summary>
    IEnumerator delay()
    {


        yield return new WaitForSeconds(2);



        HitByMachineGun();

        if (healthBar.fillAmount>0)
        {
            StartCoroutine(delay());
        }


    }




    IEnumerator SelfDestruction()
    {
        // Half a second of tumbling comes before the fire spawns; parenting makes the fire follow
        // the falling body.
        yield return new WaitForSeconds(0.5f);

        GameObject Fire = Instantiate(Resources.Load("Fire2"), transform.position, Quaternion.identity) as GameObject;

        Fire.transform.SetParent(transform);



        source.Play();

        yield return new WaitForSeconds(4);


        // Destroyed 4.5 seconds after the killing hit.
        Destroy(gameObject);
    }
    
    
    
    void HitByPistol()
    {
        print("HitByPistol");
        health -= smallDamage;
        // Image.fillAmount is clamped to 0..1, so health of -5 shows as 0 and still passes the <=
        // 0 test below.
        healthBar.fillAmount = (float)health / (float)maxHealth;
        

        if(healthBar.fillAmount<=0 && !destroy)
        {
            destroy = true;

            agent.Stop(true);
            
            
            // The body is handed from the agent to physics so the impulse and torque can move it.
            rigidbody.isKinematic = false ;
            rigidbody.useGravity = true;
            
            torque.x=Random.Range(1,5);
            torque.y=Random.Range(1,5);
            torque.z=Random.Range(1,5);
            
            
            constantForce.torque = torque ;

            print("should destroy");
            // Impulse in local axes: 10 up, 1 to 4 on the other two.
            rigidbody.AddRelativeForce(new Vector3(Random.Range(1,5),10,Random.Range(1,5)),ForceMode.Impulse);

            StartCoroutine(SelfDestruction());

        }
    }
    void HitByMachineGun()
    {
        print("HitByMachineGun");
        health -= mediumDamage;
        healthBar.fillAmount = (float)health / (float)maxHealth;
        
        
        if(healthBar.fillAmount<=0 && !destroy)
        {
            destroy = true;

            agent.Stop(true);
            
            rigidbody.isKinematic = false ;
            rigidbody.useGravity = true;
            
            torque.x=Random.Range(1,10);
            torque.y=Random.Range(1,10);
            torque.z=Random.Range(1,10);
            
            constantForce.torque = torque ;
            
            print("should destroy");
            rigidbody.AddRelativeForce(new Vector3(Random.Range(1,10),20,Random.Range(1,10)),ForceMode.Impulse);

            StartCoroutine(SelfDestruction());
            
        }
    }
    void HitByRocketLauncher()
    {
        print("HitByRocketLauncher");
        health -= bigDamage;
        healthBar.fillAmount = (float)health / (float)maxHealth;
        
        
        if(healthBar.fillAmount<=0 && !destroy)
        {
            destroy = true;
            agent.Stop(true);
            rigidbody.isKinematic = false ;
            rigidbody.useGravity = true;
            
            
            torque.x=Random.Range(1,20);
            torque.y=Random.Range(1,20);
            torque.z=Random.Range(1,20);
            
            
            constantForce.torque = torque ;
            
            print("should destroy");
            rigidbody.AddRelativeForce(new Vector3(Random.Range(1,20),30,Random.Range(1,20)),ForceMode.Impulse);

            StartCoroutine(SelfDestruction());
            
        }
    }
	
	public bool pathComplete(){
		
		// Arrival needs both being within stoppingDistance and either no path or zero velocity, so
		// passing close at speed does not count.
		if(Vector3.Distance(agent.destination,agent.transform.position)<=agent.stoppingDistance){
			if(!agent.hasPath || agent.velocity.sqrMagnitude == 0f){
				
				
				print("Path Complete");
				// Main Camera is found by name and charged 300; the Destroy below then triggers
				// the RemainingEnemy report.
				GameObject.Find("Main Camera").SendMessage("ReduceHealth",300);
				
				
				Destroy(gameObject);
				return true;
			}
		}
		return false;
	}
}
