using UnityEngine;
using System.Collections;

/// <summary>
/// Rat enemy: melee chaser or, with spitter set, a stationary ranged shooter; also drives Run and
/// Attack animations.
/// </summary>
public class EnemyScript_Rat : MonoBehaviour {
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
	
	

	
	// Use this for initialization
void Awake()
	{ 
		Player = GameObject.FindGameObjectWithTag("PlayerAttack");
		anim = this.gameObject.GetComponent<Animator>();
		// The steering agent is looked up on this object or its parents; spitters need it,
		// non-spitters never touch it.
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
			// A spitter always faces the player while in range, and stops so it fires from a fixed
			// spot.
			if (DistanceToPlayer  <= attackDistance)
			{
				state = "attack";
				attack = true;
				run = false;
				
				this.transform.LookAt(Player.transform);
				
				SpeedController.maxSpeed = 0f;	
				// Fires at most once per firerate seconds; the first shot is immediate because
				// firetime starts at 0.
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
				// Speed is set back to 6.5 every frame while out of range.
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
				// Dropping to chase here does not skip the swing below in the same frame.
				if (DistanceToPlayer > attackDistance)
				{
					state = "chase";
				}
				//Note that there is cooldown between attacks
				if(Time.time > firetime)
				{
					firetime = Time.time + firerate;
				
					StartCoroutine(turnoffbox());
					
				
				}
			}
		}
		
		
	}
	/// <summary>
	/// Keeps the damage box active for half of firerate, so the box is off for the other half of
	/// each cycle.
	/// </summary>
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
}
