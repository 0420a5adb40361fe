/*
 * Drives the player's CharacterController from keyboard and mouse input, mirrors its state into
 * Animator booleans, and plays swing, step and landing sounds. Update sets the attack flags from
 * key presses. Then, only while grounded, it rebuilds horizontal motion from W, S and Shift, turns
 * with A and D, and starts jumps, before applying gravity and moving. FixedUpdate copies the flags
 * into the Animator. The play methods stay silent once PlayerHPandMana's Health is zero or below.
 */
using UnityEngine;
using System.Collections;

public class PlayerMovementLayered : MonoBehaviour {
	
	public Animator anim;
	public float speed = 6.0f;                    // The speed when walking
	public float runSpeed = 8.5f;                    // The speed when running
	public float rotSpeed = 120.0f;					//Turning Speed
	public float jumpSpeed = 8.0f;                // The force the player jumps with off the ground
	public float gravity = 20.0f;                 // The gravity for the character controller
	
	/// <summary>
	/// These are the speeds saved in Start so that LandingDelay can restore them after zeroing.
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
	public bool melee2;
	
	public BoxCollider AttackBox;
	
	Vector3 moveDirection = Vector3.zero;         // Player movement.
	
	public AudioClip WeaponNoise;
	
	/// <summary>
	/// Swing clips picked at random when SwordID is 17; the array must hold at least one clip for
	/// that weapon.
	/// </summary>
	public AudioClip[] chicken;
	
	public AudioClip Step;
	
	public AudioClip Land;
	
	void Awake () {
	
		anim = gameObject.GetComponent<Animator>();
	}
	
	void Start(){
	
		normalSPD = speed;
		normalRSPD = runSpeed;
	}
	
	/// <summary>
	/// Enables the attack collider, but first calls Fuego on the object tagged FireStaff when
	/// SwordID is 113. Update turns the box off on every frame melee1 is false.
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
			
			// melee1 is set on the frame Mouse0 or J goes down and cleared on release, so holding
			// the key keeps it set; unlike melee2, it ignores running.
			if (Input.GetKeyDown(KeyCode.Mouse0)||Input.GetKeyDown(KeyCode.J)){

				if(Time.timeScale != 0){melee1 = true;}
			}
			
			if (Input.GetKey(KeyCode.Mouse1)||Input.GetKey(KeyCode.K)){

				if(melee2 == false && running == false && Time.timeScale != 0){melee2 = true;}
			}
			
			if (Input.GetKeyUp(KeyCode.Mouse0)||Input.GetKeyUp(KeyCode.J)){

				melee1 = false;
			}
			
			if(Input.GetKeyUp(KeyCode.Mouse1)){walkbackblock = false; melee2 = false;}
			if(Input.GetKeyUp(KeyCode.K)){walkbackblock = false; melee2 = false;}

			if(Input.GetKey(KeyCode.S) == false){walkbackward = false; walkbackblock = false;}
			
			if (controller.isGrounded) {
				
				jumping = false;
				grounded = true;
				// Landing clears jumpmelee, so the jump attack flag lasts only while airborne.
				jumpmelee = false;
				
				if(Input.GetKey(KeyCode.W) == false && Input.GetKey(KeyCode.S) == false && melee1 == false && melee2 == false){
					
					walking = false;

					running = false;

					moveDirection = new Vector3(0,0,0);
				}

				// Q casts whenever no attack is active, even while moving.
				if(Input.GetKeyDown(KeyCode.Q) && melee1 == false && melee2 == false){
					
					gameObject.GetComponent<CastingSpells>().Cast();
				}
							
				if(Input.GetKey(KeyCode.W) && melee2 == false && melee1 == false){
				
					if(Input.GetKey(KeyCode.LeftShift) && melee1 == false && melee2 == false){
						
						running = true;

						walking = false;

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
					
						// With Mouse1 held, backing up sets both walkbackblock and walkbackward at
						// walking speed. On the frame Mouse1 is released with S still held,
						// horizontal motion stops for that frame.
						if(Input.GetKey(KeyCode.Mouse1)){
					
							walkbackblock = true;
							walkbackward = true;
							walking = false;
							running = false;
							moveDirection = new Vector3(0,0,-1);
						
							moveDirection = transform.TransformDirection(moveDirection);
						
							moveDirection *= speed;
						}
						
						else if (Input.GetKeyUp(KeyCode.Mouse1)){

							walkbackward = false;
							walking = false;

							running = false;

							moveDirection = new Vector3(0,0,0);
						}
						
						else if(!Input.GetKey(KeyCode.Mouse1)){
						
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
				
				// Turning is locked while melee1 is set; a rotSpeed of 120 turns 120 degrees per
				// second.
				if(Input.GetKey(KeyCode.D) == true && melee1 == false){
				
					transform.Rotate(0, 1 * rotSpeed * Time.deltaTime, 0);
				}
				
				else if(Input.GetKeyUp(KeyCode.D) == true){
				
					transform.Rotate(0, 0 * Time.deltaTime, 0);
				}
				
				if(Input.GetKey(KeyCode.A) == true && melee1 == false){
				
					transform.Rotate(0, -1 * rotSpeed * Time.deltaTime, 0);
				}
				
				else if(Input.GetKeyUp(KeyCode.A) == true){
				
					transform.Rotate(0, 0 * Time.deltaTime, 0);
				}
				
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
	
			// Gravity takes 20 × deltaTime off y every frame, so a jump at 8 peaks after 0.4 s; on
			// the ground, y resets only where a branch rebuilds moveDirection.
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
		anim.SetBool("M2",melee2);
		anim.SetBool("JumpAttack",jumpmelee);
	}
	
	public void CallDelay(){
	
		StartCoroutine(LandingDelay());
	}
	
	/// <summary>
	/// Clears the flags and zeroes both speeds for 0.3 s of scaled time, then restores the values
	/// saved in Start.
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
	
	/// <summary>
	/// Stops scaled time; attacks need a nonzero timeScale, so none can start while frozen.
	/// </summary>
	public void freeze(){
	
		Time.timeScale = 0;
	
	}
	
	/// <summary>
	/// With SwordID 17 it plays a random chicken clip, since Random.Range(0, Length) gives an index
	/// from 0 to Length - 1; any other weapon plays WeaponNoise.
	/// </summary>
	public void playSwing(){

		if(gameObject.GetComponent<PlayerHPandMana>().Health > 0 && gameObject.GetComponent<PlayerEquipment>().SwordID !=17){
			audio.PlayOneShot(WeaponNoise);
		}
		
		else if(gameObject.GetComponent<PlayerHPandMana>().Health > 0 && gameObject.GetComponent<PlayerEquipment>().SwordID ==17){
		
				int ChickenSound = Random.Range(0,chicken.Length);
				audio.PlayOneShot(chicken[ChickenSound]);
		}
	}
	
	/// <summary>
	/// Plays the step clip only while Health is above zero.
	/// </summary>
	public void playStep(){
	
		if(gameObject.GetComponent<PlayerHPandMana>().Health > 0){
	
			audio.PlayOneShot(Step);
		}
	}
	
	
	/// <summary>
	/// Plays the landing clip only while Health is above zero.
	/// </summary>
	public void playLand(){
	
		if(gameObject.GetComponent<PlayerHPandMana>().Health > 0){
	
			audio.PlayOneShot(Land);
		}
	}
}
