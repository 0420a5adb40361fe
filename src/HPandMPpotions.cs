using UnityEngine;

public class HPandMPpotions : MonoBehaviour {
	public bool IsAHealthPotion;
	private GameObject Player;
	private int ammount; // is random and used both in the manapotion script and the hp
	public AudioClip HPsound; //uses one sound that was added to this prefab
	void Awake () {
		Player = GameObject.FindGameObjectWithTag("Player");
		// Restores 5 to 20 points, capped at the maximum.
		ammount = Random.Range(5, 21); // random is not a typo here
	}
	void OnTriggerEnter(Collider other){
		if(other.collider.tag == "Player"){
			if(IsAHealthPotion){
				int current = Player.GetComponent<PlayerHPandMana>().Health;
				int Max = Player.GetComponent<PlayerHPandMana>().MaxHealth;
				// Clamping means a potion picked up at full health or mana is still consumed.
				if((ammount + current) >= Max){
					Player.GetComponent<PlayerHPandMana>().Health = Max;
				}
				else if ((ammount + current)<Max){
					Player.GetComponent<PlayerHPandMana>().Health += ammount;
				}
				AudioSource.PlayClipAtPoint(HPsound, this.transform.position);
				// The health potion destroys itself directly, while the mana potion removes its
				// parent pickup.
				Destroy(this.gameObject);
			}
			else if(!IsAHealthPotion){
				int current2 = Player.GetComponent<PlayerHPandMana>().Mana;
				int Max2 = Player.GetComponent<PlayerHPandMana>().MaxMana;
				if((ammount + current2) >= Max2){
					Player.GetComponent<PlayerHPandMana>().Mana = Max2;
				}
				else if ((ammount + current2)<Max2){
					Player.GetComponent<PlayerHPandMana>().Mana += ammount;
				}	
				this.gameObject.transform.parent.GetComponent<PickupTerrainCollide>().die = true;
			}
		}
	}
}
