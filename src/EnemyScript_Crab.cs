using UnityEngine;
using System.Collections;

/// <summary>
/// Melee-only enemy: chases the player and swings a timed hitbox when within attackDistance.
/// </summary>
public class EnemyScript_Crab : MonoBehaviour {
	public GameObject target;
	public GameObject Player;
	
	public Animator anim; //This will be the controller for the animations
	public string state; //The state of the FSM
	public float DistanceToTarget; //The distance between player and its target
	public float DistanceToPlayer; //The distance between Player and enemy
	public float firerate; //The lowest amount of time between enemy attacking
	private float firetime; //The sum of enemy attack cooldown
	public BoxCollider AttackBox; //The box that damages the player
	
	public bool run;
	public bool idle;
	public bool attack;
	public float attackDistance = 2f; //This is the distance needed to get from enemy to attack
	
	
	
	

	
	void Awake()
	{ 
		// Relies on an object tagged PlayerAttack existing when this wakes.
		Player = GameObject.FindGameObjectWithTag("PlayerAttack");
		anim = this.gameObject.GetComponent<Animator>();
	}
	// Use this for initialization
	void Start () {
		target = Player;
		state = "chase";
	}
	
	// Update is called once per frame
	void Update () 
	{
		//Calculates the distance between self(enemy) and player
		DistanceToPlayer = Vector3.Distance(this.transform.position, Player.transform.position);
		
		// The state when the enemy is chasing
		if (state == "chase")
		{
			target = Player;
			// run and attack are only pushed to the Animator in FixedUpdate, so they lag Update by
			// up to a physics step.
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
				// Time.time > firetime means the first swing happens at once, since firetime
				// starts at 0.
				firetime = Time.time + firerate;
				
				StartCoroutine(turnoffbox());
				
				
			}
		}
		
	}
	/// <summary>
	/// The hitbox stays on for firerate/2 seconds; a firerate of 0 makes it switch on and off
	/// within the same moment.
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
