/*
 * Spell object that spins until it meets Terrain, then stops, spawns dust at LP and plays the
 * impact sound once. It damages enemies it touches and lives three seconds.
 */
using UnityEngine;

public class HammerOfLight : MonoBehaviour {

	public bool Hitbox;
	private bool rotatestop;
	public GameObject dust;
	public Transform LP;
	public float rotateSpeed;
	public int Damage;
	public bool soundplayed;
	public AudioClip groundhit;

	// Use this for initialization
	void Start () {
		// Damage stays at its inspector value unless ShieldID is 24, which sets it to 30.
		int ShieldEquiped = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerEquipment>().ShieldID;
		if(ShieldEquiped == 24) {
			Damage = 30;
		}

		Destroy(gameObject, 3f);
	}
	
	// Update is called once per frame
	void Update () {
		if (!Hitbox && !rotatestop) {
		// Rotation is applied per frame and not scaled by deltaTime, so rotateSpeed is in degrees
		// per frame.
		transform.Rotate(Vector3.right * rotateSpeed);
		}
	}

	void OnTriggerEnter (Collider other) {
		// Instances flagged Hitbox skip both the spin and the terrain impact, and only deal the
		// damage below.
		if (!Hitbox && other.collider.tag == "Terrain") {
			// soundplayed keeps later terrain contacts silent, while dust is still spawned on
			// every one.
			if(!soundplayed){
				soundplayed = true;		
				audio.PlayOneShot(groundhit);
			}
		Instantiate(dust, LP.position, LP.rotation);
		rotatestop = true;
		}

		if (other.collider.tag == "Enemy") {
			other.collider.gameObject.SendMessage("TakeDamageEnemySpell", Damage);
		}
		if (other.collider.tag == "Animal") {
			GameObject AddLog = GameObject.FindGameObjectWithTag("Log");
			AddLog.SendMessage("AddLog", "Your magic cannot harm me!");
		}
	}
}
