/*
 * Picks a spell number from one of three rarity arrays when spawned and sets a display name for
 * it. Pickedup then sends it to the player as an UnlockSpell message and flags the parent pickup
 * for removal.
 */
using UnityEngine;

public class SpellPickup : MonoBehaviour {
	public GameObject Player;
	public int spellnumber;
	public string spellname;
	public int[] CommonDrops;
	public int[] UncommonDrops;
	public int[] RareDrops;
	public int num;
	public int num2;
	private int chancemin;
	private int chancemax = 101;
	void Awake () {
		Player = GameObject.FindGameObjectWithTag("Player");
	}
	
	void Start () {
		// The roll is 0 to 100. 0–50 picks common (51 of 101 values), 51–90 uncommon (40) and
		// 91–100 rare (10).
		num = Random.Range(chancemin, chancemax);
		if(num <=50){
			num2 = Random.Range (0, CommonDrops.Length);
			spellnumber = CommonDrops[num2];
		}
		if(num >= 51 && num <= 90){
			num2 = Random.Range (0, UncommonDrops.Length);
			spellnumber = UncommonDrops[num2];
		}
		if(num >= 91){
			num2 = Random.Range (0, RareDrops.Length);
			spellnumber = RareDrops[num2];
		}
		// Only numbers 1 to 4 get a name here; any other number keeps whatever spellname already
		// holds.
		if (spellnumber == 1){spellname = "fireball";}
		if (spellnumber == 2){spellname = "firewave";}
		if (spellnumber == 3){spellname = "heal";}
		if (spellnumber == 4){spellname = "mage light";}
	}
	void Update () {
	
	}
	
	public void Pickedup(){
		// SendMessage calls UnlockSpell on any component of the Player object that defines it.
		Player.SendMessage("UnlockSpell",spellnumber);
		this.gameObject.transform.parent.GetComponent<PickupTerrainCollide>().die = true;
	}
}
