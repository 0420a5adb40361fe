/*
 * Shield that follows the LPCenter-tagged object. While it is alive, any EnemyProjectile touching
 * it is replaced by an Explode effect at the projectile's position and rotation.
 */
using UnityEngine;

public class BubbleShield : MonoBehaviour {

	private int duration = 10;

	public GameObject Explode;

	private GameObject Follow;

	// Use this for initialization
	void Start () {
		// Lifetime is 10 seconds, or 2 when ShieldID is 24. Destroy reads duration just below, so
		// it has to be set first.
		int ShieldEquiped = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerEquipment>().ShieldID;
		if(ShieldEquiped == 24) {
			duration = 2;
		}
		Destroy(gameObject, duration);
		Follow = GameObject.FindGameObjectWithTag("LPCenter");
	}
	
	void FixedUpdate () {
		gameObject.transform.position = Follow.transform.position;
	}

	void OnTriggerStay (Collider other) {
		if (other.collider.tag == "EnemyProjectile") {
		Instantiate(Explode, other.transform.position, other.transform.rotation);
		Destroy(other.gameObject);
		}
	}
}
