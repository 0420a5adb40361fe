using UnityEngine;
using System.Collections;

/// <summary>
/// Chases the player and either melee-attacks through a timed hitbox or, as a spitter, stands still
/// and fires projectiles.
/// </summary>
public class EnemyScript_Animal : MonoBehaviour {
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

	
	public bool idle;
	public bool attack;
	public float attackDistance = 2f; //This is the distance needed to get from enemy to attack
	
	

	

void Awake()
	{ 
		// The player is looked up by the PlayerAttack tag, and Update needs it found.
		Player = GameObject.FindGameObjectWithTag("PlayerAttack");
		anim = this.gameObject.GetComponent<Animator>();
		SpeedController = this.gameObject.GetComponentInParent<SteeringAgentComponent>();
	}

	void Start () 
	{
		target = Player;
		state = "chase";
	}

	void Update () 
	{
		//Calculates the distance between self(enemy) and player
		DistanceToPlayer = Vector3.Distance(this.transform.position, Player.transform.position);
	
		if (spitter == true)
		{
			// Spitters stop moving while in range and fire at most once per firerate seconds from
			// LP.
			if (DistanceToPlayer  <= attackDistance)
			{
				state = "attack";
				attack = true;
		
				
				this.transform.LookAt(Player.transform);
				
				SpeedController.maxSpeed = 0f;	
				if(Time.time > firetime)
				{
					Instantiate(spitRat, LP.position, LP.rotation); 
					firetime = Time.time + firerate;
				}
			}
			// Leaving range restores a fixed speed of 6.5, overwriting whatever maxSpeed the
			// steering agent had.
			if (DistanceToPlayer > attackDistance)
			{
				state = "chase";
				attack = false;
				SpeedController.maxSpeed = 6.5f;
			}
		}
		if(spitter == false)
		{
		
			// The state when the enemy is chasing
			if (state == "chase")
			{
				target = Player;
				attack = false;
			
				//If the enemy get this close to player start attacking
				if (DistanceToPlayer  <= attackDistance)
				{
					state = "attack";
					attack = true;
				}
			}
			// The state when the enemy is trying to attack
			if (state == "attack")
			{	
				// The state changes back to chase but the cooldown check below still runs this
				// frame, so one more swing can start while out of range.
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
	/// Enables the hitbox for half the cooldown; for example firerate 2 keeps it on 1 second,
	/// leaving a 1 second gap before the next swing.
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
		anim.SetBool("Attack", attack);
		
	}
}
