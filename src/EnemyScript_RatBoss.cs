using UnityEngine;
using System.Collections;

/// <summary>
/// Rat boss: the rat behaviour plus, in melee, a chance on each swing to summon two rats.
/// </summary>
public class EnemyScript_RatBoss : MonoBehaviour {
	public bool spitter = false;
	public GameObject target;
	public GameObject Player;
	public SteeringAgentComponent SpeedController;
	
	public Animator anim; //This will be the controller for the animations
	public string state; //The state of the FSM
	public float DistanceToPlayer; //The distance between Player and enemy
	public float firerate; //The lowest amount of time between enemy attacking
	private float firetime; //The sum of enemy attack cooldown
	public BoxCollider AttackBox; //The box that damages the player
	public GameObject spitRat;
	public Transform LP;
	

    public bool run;
	public bool idle;
	public bool attack;
	public float attackDistance = 2f; //This is the distance needed to get from enemy to attack
    public Transform LP1;
    public Transform LP2;
    public GameObject Rat;
    public GameObject SpawnRatParticle;
	
	

	
	// Use this for initialization
void Awake()
	{ 
		Player = GameObject.FindGameObjectWithTag("PlayerAttack");
		anim = this.gameObject.GetComponent<Animator>();
		SpeedController = this.gameObject.GetComponentInParent<SteeringAgentComponent>();
	}

	// Use this for initialization
	void Start () 
	{
		target = Player;
		state = "chase";
	}
	
	// Update is called once per frame
	void Update () 
	{
		//Calculates the distance between self(enemy) and player
		DistanceToPlayer = Vector3.Distance(this.transform.position, Player.transform.position);
	
		if(spitter == true)
		{
			if (DistanceToPlayer  <= attackDistance)
			{
				state = "attack";
				attack = true;
				run = false;
				
				this.transform.LookAt(Player.transform);
				
				// A spitting boss is pinned in place while the player is within attackDistance.
				SpeedController.maxSpeed = 0f;	
				if(Time.time > firetime)
				{
					Instantiate(spitRat, LP.position, LP.rotation); 
					firetime = Time.time + firerate;
				}
			}
			if (DistanceToPlayer > attackDistance)
			{
				state = "chase";
				attack = false;
				run = true;
				SpeedController.maxSpeed = 6.5f;
			}
		}
	if(spitter == false)
		{
		
			// The state when the enemy is chasing
			if (state == "chase")
			{
				target = Player;
				run = true;
				attack = false;
	
				//If the enemy get this close to player start attacking
				if (DistanceToPlayer  <= attackDistance)
				{
					state = "attack";
					run = false;
					attack = true;
				}
			}
			// The state when the enemy is trying to attack
			if (state == "attack")
			{	
				if (DistanceToPlayer > attackDistance)
				{
					state = "chase";
				}
				//Note that there is cooldown between attacks
				if(Time.time > firetime)
				{
                    // Random.Range with ints excludes the upper bound, so r is 0 to 100 and r >=
                    // 90 gives 11 in 101, about 11 percent per swing.
                    int a = 101;
                    int r = Random.Range(0, a);
                    if (r >= 90)
                    {
                        Spawn();
                    } 
					firetime = Time.time + firerate;
				
					StartCoroutine(turnoffbox());
					
				
				}
			}
		}
		
		
	}
	IEnumerator turnoffbox() 
	{
		AttackBox.enabled = true;
		yield return new WaitForSeconds (firerate/2);
		AttackBox.enabled = false;
	}
	private void FixedUpdate()
	{
		//The animations are handled in the FixedUpdate function
		anim.SetBool("Run", run);
		anim.SetBool("Attack", attack);
		
	}
    /// <summary>
    /// Spawns one rat and one effect at each of LP1 and LP2, so every summon adds two rats.
    /// </summary>
    void Spawn()
    {
        Instantiate(Rat, LP1.position, LP1.rotation);
        Instantiate(Rat, LP2.position, LP2.rotation);
        Instantiate(SpawnRatParticle, LP1.position, LP1.rotation);
        Instantiate(SpawnRatParticle, LP2.position, LP2.rotation);
    }
}
