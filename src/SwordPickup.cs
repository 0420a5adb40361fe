/*
 * Picks a sword id from one of three rarity arrays when spawned, and on SwordPickedup equips it on
 * the player and flags the parent pickup for removal.
 */
using UnityEngine;

public class SwordPickup : MonoBehaviour {
	public GameObject Player;
	public int swordnumber;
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
			swordnumber = CommonDrops[num2];
		}
		if(num >= 51 && num <= 90){
			num2 = Random.Range (0, UncommonDrops.Length);
			swordnumber = UncommonDrops[num2];
		}
		if(num >= 91){
			num2 = Random.Range (0, RareDrops.Length);
			swordnumber = RareDrops[num2];
		}
	}
	
	public void SwordPickedup(){
		Player.GetComponent<PlayerEquipment>().EquipSword(swordnumber);
		this.gameObject.transform.parent.GetComponent<PickupTerrainCollide>().die = true;
	}
}
