/*
 * Projectile that flies along its own forward axis at speed units per second for up to three
 * seconds. It explodes on the first Enemy, TUTtarget or Animal trigger it enters.
 */
using UnityEngine;

public class Fireball : MonoBehaviour {
	
	public GameObject Explode;
	public int Damage;
	public float speed = 10f;

	// Use this for initialization
	void Start () {
		Destroy(gameObject, 3f);
		// This overwrites any inspector value: 5 normally, 7 when ShieldID is 24.
		Damage = 5;
		int ShieldEquiped = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerEquipment>().ShieldID;
		if(ShieldEquiped == 24) {
			Damage = 7;
		}
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.transform.Translate(Vector3.forward * speed * Time.deltaTime);
	}

	void OnTriggerEnter (Collider other) {
		if (other.collider.tag == "Enemy") {
			other.collider.gameObject.SendMessage("TakeDamageEnemySpell", Damage);
			Instantiate(Explode, transform.position, transform.rotation);
			Destroy(gameObject);
		}

		// Tutorial targets take no damage; the fireball just explodes.
		if (other.collider.tag == "TUTtarget") {
			Instantiate(Explode, transform.position, transform.rotation);
			Destroy(gameObject);
		}

		// Animals are not damaged; they log a message and still consume the fireball.
		if (other.collider.tag == "Animal") {
			GameObject AddLog = GameObject.FindGameObjectWithTag("Log");
			AddLog.SendMessage("AddLog", "Your magic cannot harm me!");

			Instantiate(Explode, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}
}
