/*
 * Drives one enemy ship toward a tagged destination through its NavMeshAgent and tracks its
 * health. Start uses the Shiptype to choose the destination, and caches four child objects, a
 * health-bar Image and a blast sound. Each frame the agent is steered toward the destination while
 * the bar is above zero. Pistol, machine-gun and rocket hits lower health by 10, 20 or 30 and
 * rescale the bar, and the hit that first reaches zero stops the agent and starts SelfDestruction.
 * Reaching the destination sends ReduceHealth 300 to "Main Camera" and destroys the ship.
 * Disabling the ship sends RemainingEnemy to "Canvas".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ShipAI : MonoBehaviour {
    AudioClip clip;
    AudioSource source;

    /// <summary>
    /// Children E1–E4; when all four have been destroyed, Unity's null check on them turns true and
    /// Update enables the ship's BoxCollider.
    /// </summary>
    GameObject enemy1;
    GameObject enemy2;
    GameObject enemy3;
    GameObject enemy4;

    private bool DestAssigned;
    public enum Shiptype { ship1, ship2, ship3, ship4 };
    /// <summary>
    /// Spawners set this right after Instantiate, which is before Start reads it, because Unity
    /// calls Start only before the object's first Update.
    /// </summary>
    public Shiptype type;


    Vector3 torque;

    int smallDamage;
    int mediumDamage;
    int bigDamage;

    int health;
    int maxHealth;

    Image healthBar;
    GameObject destination;
    NavMeshAgent agent;
    GameObject canvas;

    public int Health {
        get { return health; }
    }

    // Use this for initialization
    void Start () {

        enemy1 = transform.FindChild("E1").gameObject;
        enemy2 = transform.FindChild("E2").gameObject;
        enemy3 = transform.FindChild("E3").gameObject;
        enemy4 = transform.FindChild("E4").gameObject;

        DestAssigned = false;
        smallDamage = 10;
        mediumDamage = 20;
        bigDamage = 30;
        maxHealth = 100;
        health = maxHealth;

        agent = GetComponent<NavMeshAgent>();

        // ship1 goes to tag "d1", ship2 to "d2", ship3 to "d3" and ship4 to "d4"; DestAssigned was
        // just cleared, so exactly one branch assigns.
        if(type == Shiptype.ship1)
        {
            
            if(!DestAssigned)
            {
                DestAssigned = true;
                destination = GameObject.FindWithTag("d1");

                print(destination);
            }
            
        }
        else if (type == Shiptype.ship2)
        {
            if (!DestAssigned)
            {
                DestAssigned = true;
                destination = GameObject.FindWithTag("d2");

                print(destination);
            }
        }
        else if (type == Shiptype.ship3)
        {
            if (!DestAssigned)
            {
                DestAssigned = true;
                destination = GameObject.FindWithTag("d3");
                print(destination);
            }
        }
        else if (type == Shiptype.ship4)
        {
            if (!DestAssigned)
            {
                DestAssigned = true;
                destination = GameObject.FindWithTag("d4");

                print(destination);
            }
        }


        healthBar = transform.FindChild("USS_Wasp").FindChild("EnemyCanvas").FindChild("HealthBG").FindChild("health").GetComponent<Image>();

        clip = Resources.Load("Blast") as AudioClip;
        source = gameObject.AddComponent<AudioSource>();
        source.clip = clip;

        // Cached here so OnDisable can notify the canvas without searching.
        canvas = GameObject.Find("Canvas");
	}


	void OnDisable()
	{
        canvas.SendMessage("RemainingEnemy");

	}
	
	// Update is called once per frame
	void Update () {

        // The bar's fill doubles as the alive flag, so steering stops once it reaches zero.
        if(healthBar.fillAmount >0)
        {
            agent.SetDestination(destination.transform.position);

            // May destroy the ship; the returned bool is ignored here.
            pathComplete();
        }

        if(enemy1 == null && enemy2 == null && enemy3 == null && enemy4 == null)
        {
            gameObject.GetComponent<BoxCollider>().enabled = true;
            

        }


       
	}

   /// <summary>
   /// Every 5 seconds this applies a machine-gun hit, then repeats while the bar is above zero and
   /// otherwise starts SelfDestruction.
   /// </summary>
   IEnumerator delay()
   {
       yield return new WaitForSeconds(5);
       HitByMachineGun();


       if(healthBar.fillAmount > 0)
       {
           StartCoroutine(delay());
       }
       else
       {
        
           StartCoroutine(SelfDestruction());
       }
   }
   /// <summary>
   /// The "Fire2" effect is parented to the ship so it follows and is destroyed with it; the ship
   /// is removed about 3.5 seconds after this starts.
   /// </summary>
   IEnumerator SelfDestruction()
   {
        
       yield return new WaitForSeconds(0.5f);
       GameObject Fire = Instantiate(Resources.Load("Fire2"),transform.position,Quaternion.identity)as GameObject;
       Fire.transform.SetParent(this.transform);

        source.Play();

        yield return new WaitForSeconds(3f);
       Destroy(gameObject);

   }

    /// <summary>
    /// The trigger test fires only on the hit that crosses zero: from 10 health a hit gives 0, and
    /// 0+10&gt;0 is true; the next hit gives -10, and -10+10&gt;0 is false, so SelfDestruction does
    /// not start again.
    /// </summary>
    public void HitByPistol()
    {
        print("HitByPistol");
        health -= smallDamage;
        healthBar.fillAmount = (float)health / (float)maxHealth;

        if (healthBar.fillAmount <= 0 && health + smallDamage > 0)
        {
            agent.Stop(true);
             StartCoroutine(SelfDestruction());
        }
           

    }

    public void HitByMachineGun()
    {
        print("HitByMachineGun");
        health -= mediumDamage;
        healthBar.fillAmount = (float)health / (float)maxHealth;

        if (healthBar.fillAmount <= 0 && health + mediumDamage > 0)
        {
            agent.Stop(true);
             StartCoroutine(SelfDestruction());
        }
           
    }

    /// <summary>
    /// From 100 health: 70, 40, 10, -20; on the fourth hit -20+30=10&gt;0, so this is the hit that
    /// triggers.
    /// </summary>
    public void HitByRocketLauncher()
    {
        print("HitByRocketLauncher");
        health -= bigDamage;
        healthBar.fillAmount = (float)health / (float)maxHealth;

        if (healthBar.fillAmount <= 0 && health + bigDamage > 0)
        {
            agent.Stop(true);
            StartCoroutine(SelfDestruction());
        }
            
    }

    


    /// <summary>
    /// Arrival means the ship is within stoppingDistance and either has no path or has zero
    /// velocity; Destroy takes effect at the end of the frame, so true is still returned.
    /// </summary>
    public bool pathComplete()
    {
        if(Vector3.Distance(agent.destination,agent.transform.position) <= agent.stoppingDistance)
        {
            if(!agent.hasPath || agent.velocity.sqrMagnitude == 0f)
            {
                print("Path Complete");

                GameObject.Find("Main Camera").SendMessage("ReduceHealth", 300);
                Destroy(gameObject);
                return true;
            }
        }
        return false;

    }
}
