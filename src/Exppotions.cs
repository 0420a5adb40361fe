/*
 * Grants experience scaled by the player's level on contact, then flags its parent pickup for
 * removal.
 */
using UnityEngine;

public class Exppotions : MonoBehaviour {
	private GameObject Player;
	private int ammount;

	void Awake () {
		Player = GameObject.FindGameObjectWithTag("Player");
		// Base amount of 10 to 20, since the upper bound 21 is excluded.
		ammount = Random.Range(10, 21);
	}
	void OnTriggerEnter(Collider other){
		if (other.collider.tag == "Player") {
			int current = Player.GetComponent<PlayerStats>().PlayerLevel;
			
			// For example, a base of 15 at level 3 gives 45 EXP.
			int final = ammount * current;
			Player.GetComponent<PlayerStats>().AddEXP(final);
			this.gameObject.transform.parent.GetComponent<PickupTerrainCollide>().die = true;
		}
	}
	
}
