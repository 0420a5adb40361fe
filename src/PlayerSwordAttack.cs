/*
 * Sends "TakeDamageEnemy" with the player's current TotalDamageFinal to any Enemy- or
 * Animal-tagged collider entering this trigger.
 */
using UnityEngine;

public class PlayerSwordAttack : MonoBehaviour {
	
	public PlayerStats Stats;
	
	public int Damage;
	
	void Awake () {
	
		Stats = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerStats>();
		
	}
	
	void OnTriggerEnter(Collider other){
		
		if(other.collider.tag == "Enemy"){
			
			// Damage is read at hit time, so strength or equipment changes apply at once.
			Damage = Stats.TotalDamageFinal;
			
			other.collider.gameObject.SendMessage("TakeDamageEnemy", Damage);
		
		}
		
		if(other.collider.tag == "Animal"){
			
			Damage = Stats.TotalDamageFinal;
			
			other.collider.gameObject.SendMessage("TakeDamageEnemy", Damage);
		
		}
	}
}
