/*
 * Projectile that moves forward at speed units per second for up to three seconds. It explodes on
 * the first Enemy or Animal trigger it enters.
 */
using UnityEngine;

public class IceBolt : MonoBehaviour {
	
	public GameObject Explode;
	public int Damage;
	public float speed = 10f;

	// Use this for initialization
	void Start () {
		// Unlike Fireball, Damage keeps its inspector value unless ShieldID is 24, which sets it
		// to 15.
		int ShieldEquiped = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerEquipment>().ShieldID;
		if(ShieldEquiped == 24) {
			Damage = 15;
		}
		
		Destroy(gameObject, 3f);
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.transform.Translate(Vector3.forward * speed * Time.deltaTime);
	}
	
	void OnTriggerEnter (Collider other) {
		// An enemy receives Damage through SendMessage, then the bolt spawns its explosion and
		// removes itself.
		if (other.collider.tag == "Enemy") {
			other.collider.gameObject.SendMessage("TakeDamageEnemySpell", Damage);
			Instantiate(Explode, transform.position, transform.rotation);
			Destroy(gameObject);
		}
		// Animals take no damage; they log a message and still destroy the bolt.
		if (other.collider.tag == "Animal") {
			GameObject AddLog = GameObject.FindGameObjectWithTag("Log");
			AddLog.SendMessage("AddLog", "Your magic cannot harm me!");
			
			Instantiate(Explode, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}
}
