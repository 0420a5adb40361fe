/*
 * Picks a helmet id from one of three rarity arrays when spawned, and on HelmetPickedup equips it
 * on the player and sets die on its parent PickupTerrainCollide so the pickup is removed.
 */
using UnityEngine;

public class HelmetPickup : MonoBehaviour {
	private GameObject Player;
	public GameObject LevelManager;
	public int helmetnumber;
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
		// 91–100 rare (10). Each array must be non-empty for its band.
		num = Random.Range(chancemin, chancemax);
		if(num <=50){
			num2 = Random.Range (0, CommonDrops.Length);
			helmetnumber = CommonDrops[num2];
		}
		if(num >= 51 && num <= 90){
			num2 = Random.Range (0, UncommonDrops.Length);
			helmetnumber = UncommonDrops[num2];
		}
		if(num >= 91){
			num2 = Random.Range (0, RareDrops.Length);
			helmetnumber = RareDrops[num2];
		}
	}
	
	public void HelmetPickedup(){
		Player.GetComponent<PlayerEquipment>().EquipHelmet(helmetnumber);
		this.gameObject.transform.parent.GetComponent<PickupTerrainCollide>().die = true;
	}
}
