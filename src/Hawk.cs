/*
 * Summoned hawk that rests near the LeftShoulderSpawn object and follows it at the player's walk
 * or run pace. When AttackTarget is set, it dives at the target and explodes on the first Enemy it
 * touches. CastingSpells.hawkout is set true when the hawk spawns and back to false when a normal
 * hit destroys it.
 */
using UnityEngine;

public class Hawk : MonoBehaviour {

	public GameObject Player;
	public Transform HawkIdle;
	public Transform AttackTarget;
	public bool Attack;
	public Animator anim;
	public float DistanceToIdle;
	public float speed;
	public int Damage;
	public bool menuHawk;
	public GameObject Explode;
	public GameObject Explode2;
	
	public GameObject RocketParticle;
	
	// Use this for initialization
	void Start () {
		int ShieldEquiped = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerEquipment>().ShieldID;
		if(ShieldEquiped == 24) {
			Damage = 20;
		}


		Player = GameObject.FindGameObjectWithTag("Player");
		HawkIdle = GameObject.FindGameObjectWithTag("LeftShoulderSpawn").transform;
		anim = gameObject.GetComponent<Animator>();
		Player.GetComponent<CastingSpells>().hawkout = true;
	}
	
	// Update is called once per frame
	void Update () {
		DistanceToIdle = Vector3.Distance(transform.position, HawkIdle.position); 
		// Attack is pushed to the Animator before this frame's branch updates it, so the animation
		// lags one frame behind the flag.
		anim.SetBool("Attack", Attack);

		if (AttackTarget == null) {
			RocketParticle.SetActive(false);
			// Within one unit of the idle point the hawk stays still.
			if (DistanceToIdle >= 1f) {
				Attack = false;
				transform.LookAt(HawkIdle.position);

					// The hawk only closes the gap while the player moves: 4 units per second when
					// walking, 8.5 when running. If both flags are set, both checks translate it
					// in the same frame.
					if (Player.GetComponent<PlayerMovementLayered>().walking || Player.GetComponent<PlayerMovementLayered>().walkbackward || Player.GetComponent<PlayerMovementLayered>().walkbackblock) {
						speed = 4f;
						gameObject.transform.Translate(Vector3.forward * speed * Time.deltaTime);
					}
					if (Player.GetComponent<PlayerMovementLayered>().running) {
						speed = 8.5f;
						gameObject.transform.Translate(Vector3.forward * speed * Time.deltaTime);
					}
			}
		} else if(AttackTarget != null) {
			// With a target, the hawk flies at 20 units per second straight at it, re-aiming every
			// frame as the target moves.
			RocketParticle.SetActive(true);

			Attack = true;
			speed = 20f;
			transform.LookAt(AttackTarget.position);
			gameObject.transform.Translate(Vector3.forward * speed * Time.deltaTime);
		}
	}

	void OnTriggerEnter (Collider other) {
		if (other.collider.tag == "Enemy") {
			// The menu hawk sets the HP of the PlayerMenu on the hit enemy's parent to zero
			// instead of sending damage, and leaves hawkout untouched.
			if(menuHawk) {
				other.GetComponentInParent<PlayerMenu>().HP = 0;
				Instantiate(Explode, transform.position, transform.rotation);
				Instantiate(Explode2, transform.position, transform.rotation);
				Destroy(gameObject);

			}else if (!menuHawk) {
				other.collider.gameObject.SendMessage("TakeDamageEnemySpell", Damage);
				Instantiate(Explode, transform.position, transform.rotation);
				Instantiate(Explode2, transform.position, transform.rotation);
				Player.GetComponent<CastingSpells>().hawkout = false;
				Destroy(gameObject);
			}

		}
	}

	void Check () {
		// Takes whichever object FindGameObjectWithTag returns first for "Enemy", not the nearest
		// one; with no enemy the target stays as it was.
		GameObject enemy = GameObject.FindGameObjectWithTag("Enemy");
		if (enemy != null) {
			AttackTarget = enemy.transform;
		}
	}
}
