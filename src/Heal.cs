/*
 * One-shot heal: on start it adds HealPower to the player's Health, then removes itself after two
 * seconds. HealPower is 13 if ShieldID is 24 and otherwise keeps its inspector value.
 */
using UnityEngine;

public class Heal : MonoBehaviour {

	private GameObject Player;
	public int HealPower;

	// Use this for initialization
	void Start () {
		int ShieldEquiped = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerEquipment>().ShieldID;
		if(ShieldEquiped == 24) {
			HealPower = 13;
		}
		Destroy(gameObject, 2f);
		Player = GameObject.FindGameObjectWithTag("Player");
		Player.GetComponent<PlayerHPandMana>().Health += HealPower;
	}
}
