/*
 * Area spell that sticks to the LPCenter-tagged object for three seconds. It damages enemies
 * inside it and logs a refusal message for animals.
 */
using UnityEngine;

public class Bloodboil : MonoBehaviour {

	public int Damage;
	private GameObject Follow;

	// Use this for initialization
	void Start () {
		// Damage keeps its inspector value unless the player's ShieldID is 24, which sets it to 2.
		int ShieldEquiped = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerEquipment>().ShieldID;
		if(ShieldEquiped == 24) {
			Damage = 2;
		}

		Destroy(gameObject, 3f);
		Follow = GameObject.FindGameObjectWithTag("LPCenter");
	}
	
	void FixedUpdate () {
		gameObject.transform.position = Follow.transform.position;
	}

	/// <summary>
	/// This runs on every physics step while a collider overlaps, so an enemy inside takes Damage
	/// repeatedly, not once.
	/// </summary>
	void OnTriggerStay (Collider other) {
		if (other.collider.tag == "Enemy") {
			other.collider.gameObject.SendMessage("TakeDamageEnemySpell", Damage);
		}

		if (other.collider.tag == "Animal") {
			GameObject AddLog = GameObject.FindGameObjectWithTag("Log");
			AddLog.SendMessage("AddLog", "Your magic cannot harm me!");
		}
	}
}
