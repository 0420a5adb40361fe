/*
 * Picks a shield id from one of three rarity arrays when spawned, and on ShieldPickedup equips it
 * on the player and flags the parent pickup for removal.
 */
using UnityEngine;

public class ShieldPickup : MonoBehaviour {
	public GameObject Player;
	public int shieldnumber;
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
		// The roll is 0 to 100. 0–60 picks common (61 of 101 values), 61–90 uncommon (30) and
		// 91–100 rare (10).
		num = Random.Range(chancemin, chancemax);
		if(num <=60){
			num2 = Random.Range (0, CommonDrops.Length);
			shieldnumber = CommonDrops[num2];
		}
		if(num >= 61 && num <= 90){
			num2 = Random.Range (0, UncommonDrops.Length);
			shieldnumber = UncommonDrops[num2];
		}
		if(num >= 91 && num <= 100){
			num2 = Random.Range (0, RareDrops.Length);
			shieldnumber = RareDrops[num2];	
		}
	}
	
	public void ShieldPickedup(){
		Player.GetComponent<PlayerEquipment>().EquipShield(shieldnumber);
		this.gameObject.transform.parent.GetComponent<PickupTerrainCollide>().die = true;
		}
}
