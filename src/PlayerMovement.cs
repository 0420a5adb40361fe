/*
 * Drives the player's CharacterController from keyboard and mouse input and mirrors the resulting
 * state into Animator booleans. Update first sets the attack flags. Then, only while grounded, it
 * rebuilds horizontal motion from W, S and Shift, turns with A and D, and starts jumps. After that
 * it applies gravity and moves the controller. FixedUpdate copies the flags to the Animator,
 * turnOnBox and turnOffBox toggle the attack collider, and CallDelay briefly halts movement.
 */
using UnityEngine;
using System.Collections;

public class PlayerMovement : MonoBehaviour {
	
	public Animator anim;
	public float speed = 6.0f;                    // The speed when walking
	public float runSpeed = 8.5f;                    // The speed when running
	public float rotSpeed = 120.0f;					//Turning Speed
	public float jumpSpeed = 8.0f;                // The force the player jumps with off the ground
	public float gravity = 20.0f;                 // The gravity for the character controller
	
	/// <summary>
	/// These hold the walk and run speeds captured in Start, which LandingDelay uses to restore
	/// speed and runSpeed after zeroing them.
	/// </summary>
	private float normalSPD;
	private float normalRSPD;
	
	public bool running;
	public bool walking;
	public bool walkbackward;
	public bool jumping;
	public bool grounded;
	public bool walkbackblock;
	public bool jumpmelee;

	public bool melee1;
	public bool melee1w;
	public bool melee2;
	
	public BoxCollider AttackBox;
	
	/// <summary>
	/// Velocity in world units per second; x and z are rebuilt only while grounded, so in the air
	/// the last ground direction carries on while y keeps falling.
	/// </summary>
	Vector3 moveDirection = Vector3.zero;         // Player movement.

	void Awake () {
	
		anim = gameObject.GetComponent<Animator>();
	}
	
	void Start(){
	
		normalSPD = speed;
		normalRSPD = runSpeed;
	}
	
	/// <summary>
	/// Enables the attack collider, but first calls Fuego on the object tagged FireStaff when
	/// PlayerEquipment's SwordID is 113. Update switches the box off again on any frame melee1 is
	/// false.
	/// </summary>
	public void turnOnBox(){
		
		int FireID = gameObject.GetComponent<PlayerEquipment>().SwordID;
		
		if(FireID == 113){
		
			GameObject.FindGameObjectWithTag("FireStaff").GetComponent<FireStaffScript>().Fuego();
		}
		
		AttackBox.enabled = true;
		
	}
	
	public void turnOffBox(){
	
		AttackBox.enabled = false;
	}
	
	void Update() {
		
		CharacterController controller = GetComponent<CharacterController>();
		
		if(controller.enabled == true){
		
			if(melee1 == false){AttackBox.enabled = false;}
			
			if(Input.GetKey(KeyCode.Mouse0)||Input.GetKey(KeyCode.J)){
			
				// A primary attack starts only when not running, not paused, not blocking and not
				// in melee2. Holding W picks melee1w instead of melee1, and both are cleared on
				// any frame neither Mouse0 nor J is held.
				if(running == false && Time.timeScale != 0 && walkbackblock == false && melee2 == false){
					
					if(Input.GetKey(KeyCode.W)){melee2 = false; walkbackblock = false; melee1w = true;}
					else if(!Input.GetKey(KeyCode.W)){melee2 = false; walkbackblock = false; melee1 = true;}
				}
			}
			
			
			if (Input.GetKey(KeyCode.Mouse1)||Input.GetKey(KeyCode.K)){
				
				if(melee2 == false && running == false && Time.timeScale != 0){melee2 = true;}
			}
			
			if (!Input.GetKey(KeyCode.Mouse0) && !Input.GetKey(KeyCode.J)){

				melee1 = false;
				melee1w = false;
			}
			
			if(Input.GetKeyUp(KeyCode.Mouse1)){walkbackblock = false; melee2 = false;}
			if(Input.GetKeyUp(KeyCode.K)){walkbackblock = false; melee2 = false;}

			if(Input.GetKey(KeyCode.S) == false){walkbackward = false; walkbackblock = false;}
			
			if (controller.isGrounded) {
				
				jumping = false;
				grounded = true;
				
				// Motion stops only with no W or S and no attack; attacks also skip the W branch
				// below, so x and z keep their last value during a grounded attack.
				if(Input.GetKey(KeyCode.W) == false && Input.GetKey(KeyCode.S) == false && melee1 == false && melee2 == false){
					
					walking = false;

					running = false;

					moveDirection = new Vector3(0,0,0);
				}

				if(Input.GetKeyDown(KeyCode.Q) && Input.GetKey(KeyCode.W) == false && Input.GetKey(KeyCode.S) == false && melee1 == false && melee2 == false){
					
					gameObject.GetComponent<CastingSpells>().Cast();
				}
							
				if(Input.GetKey(KeyCode.W) && melee2 == false && melee1 == false){
				
					if(Input.GetKey(KeyCode.LeftShift) && melee1 == false && melee2 == false){
						
						running = true;

						walking = false;

						// Example: facing world +x with runSpeed 8.5, local forward (0,0,1)
						// becomes (1,0,0) and then (8.5,0,0), which is 8.5 units per second once
						// Move scales it by deltaTime.
						moveDirection = new Vector3(0,0,1);
					
						moveDirection = transform.TransformDirection(moveDirection);
					
						moveDirection *= runSpeed;
					}
					
					else if(!Input.GetKey(KeyCode.LeftShift) && melee1 == false && melee2 == false){
					
						walking = true;

						running = false;

						
						moveDirection = new Vector3(0,0,1);
					
						moveDirection = transform.TransformDirection(moveDirection);
					
						moveDirection *= speed;
					}
				}
				
				else if (Input.GetKeyUp(KeyCode.W)){
					
					walking = false;

					running = false;
					
					walkbackward = false;

					moveDirection = new Vector3(0,0,0);
				}
				
				if(Input.GetKey(KeyCode.S)){
					
						// Holding Mouse1 while backing up sets walkbackblock rather than
						// walkbackward; both cases move backward at walking speed.
						if(Input.GetKey(KeyCode.Mouse1)){
						
							walkbackblock = true;
							walkbackward = false;
							walking = false;
							running = false;
							moveDirection = new Vector3(0,0,-1);
						
							moveDirection = transform.TransformDirection(moveDirection);
						
							moveDirection *= speed;
						}
						
						else if(!Input.GetKey(KeyCode.Mouse1)){
						
							walkbackblock = false;
							walkbackward = true;
							walking = false;
							running = false;
							moveDirection = new Vector3(0,0,-1);
						
							moveDirection = transform.TransformDirection(moveDirection);
						
							moveDirection *= speed;
						}
					
				}
				
				else if (Input.GetKeyUp(KeyCode.S)){

					walkbackblock = false;
					walking = false;

					running = false;
					
					walkbackward = false;

					moveDirection = new Vector3(0,0,0);
				}
				
				if(Input.GetKey(KeyCode.D) == true && melee1w == false){
				
					transform.Rotate(0, 1 * rotSpeed * Time.deltaTime, 0);
				}
				
				else if(Input.GetKeyUp(KeyCode.D) == true){
				
					transform.Rotate(0, 0 * Time.deltaTime, 0);
				}
				
				if(Input.GetKey(KeyCode.A) == true && melee1w == false){
				
					transform.Rotate(0, -1 * rotSpeed * Time.deltaTime, 0);
				}
				
				else if(Input.GetKeyUp(KeyCode.A) == true){
				
					transform.Rotate(0, 0 * Time.deltaTime, 0);
				}
				
				// A jump sets upward speed to jumpSpeed; with gravity 20, a speed of 8 falls to 0
				// after 0.4 s.
				if (Input.GetKeyDown(KeyCode.Space) && melee2 == false && melee1 == false){
					
					jumping = true;
					
					moveDirection.y = jumpSpeed;
				}
			}
			
			if(!controller.isGrounded){
				
				grounded = false;
				
				if(Input.GetKey(KeyCode.Mouse0)||Input.GetKey(KeyCode.J)){
				
					if(Time.timeScale != 0){
				
						jumpmelee = true;	
					}
				}
			}
	
			// Gravity applies every frame, so even on the ground the controller is pushed slightly
			// downward; y returns to zero only where a branch above rebuilds moveDirection.
			moveDirection.y -= gravity * Time.deltaTime;

			controller.Move(moveDirection * Time.deltaTime);
		}
	}
	
	void FixedUpdate () {
	
		anim.SetBool("Walk",walking);
		anim.SetBool("WalkBack",walkbackward);
		anim.SetBool("Run",running);
		anim.SetBool("Jump",jumping);
		anim.SetBool("Grounded",grounded);
		anim.SetBool("M1",melee1);
		anim.SetBool("M1W",melee1w);
		anim.SetBool("M2",melee2);
		anim.SetBool("WalkBackBlock",walkbackblock);
		anim.SetBool("JumpAttack",jumpmelee);
	}
	
	public void CallDelay(){
	
		StartCoroutine(LandingDelay());
	}
	
	/// <summary>
	/// Clears the motion and attack flags and zeroes both speeds for 0.3 s of scaled time, then
	/// restores the values captured in Start.
	/// </summary>
	IEnumerator LandingDelay(){
	
		jumpmelee = false;
		walkbackward = false;
		melee1 = false;
		melee2 = false;
		walking = false;
		running = false;
		walkbackward = false;
		
		moveDirection = new Vector3(0,0,0);
		speed = 0;
		runSpeed = 0;
		yield return new WaitForSeconds(0.3f);
		speed = normalSPD;
		runSpeed = normalRSPD;
	
	}
	
	public void freeze(){
	
		// Stops scaled time; every attack check in Update requires a nonzero timeScale, so no
		// attack can start while frozen.
		Time.timeScale = 0;
	
	}
}
