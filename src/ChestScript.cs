/*
 * Rolls three loot prefabs and an optional special item when the chest starts, then spawns them
 * once when the player presses E inside its trigger while allowed is set. Check sets allowed and
 * shows Eplane from the chest's lock flags and the player's key counts; this class never calls it
 * itself. SpawnLoot spends keys for every lock flag that is set, marks the chest looted, plays the
 * open animation and particles, and removes its BoxCollider.
 */
using UnityEngine;

public class ChestScript : MonoBehaviour {
	private GameObject Player;
	private Animator anim;
	public bool Open;
	public GameObject Particles;
	public bool Looted;
	public bool allowed;
	public GameObject Eplane;
	public bool Locked;
	public bool BossLocked;
	public bool BossLockedx3;
	public GameObject[] CommonDrops;
	public GameObject[] UncommonDrops;
	public GameObject[] RareDrops;
	public Transform dLp1;
	public Transform dLp2;
	public Transform dLp3;
	public GameObject Loot1;
	public GameObject Loot2;
	public GameObject Loot3;
	public int num;
	public int num2;
	public int drop;
	public int drop2;
	public int numdrop;
	public int numdrop2;
	private int chancemin; // this is the minimum number the automatic number picker can randomly pick
	private int chancemax = 101; // this is the maxiumun number it can pick
	public bool hasSpecialDrop;
	public bool dropspecialitem;
	public GameObject SpecialDropItem;
	public Transform SpecialLP;
	public AudioClip OpenBox;
	public AudioClip Unlock;
	public AudioClip BossChest;
	
	
	void Awake () {
		Player = GameObject.FindGameObjectWithTag("Player");
		anim = this.gameObject.GetComponent<Animator>();
		Looted = false;
		dropspecialitem = false;
	}
	
	void Start () {
		// Random.Range with ints excludes the maximum, so each roll is 0 to 100, giving 101
		// values. For Loot1 the bands are 0–60 common (61 values), 61–98 uncommon (38) and 99–100
		// rare (2). Each drop array must be non-empty whenever its band can be rolled.
		num = Random.Range(chancemin, chancemax);
	if(num <=60){
			num2 = Random.Range (0, CommonDrops.Length);
			Loot1 = CommonDrops[num2];
		}
	if(num >= 61 && num <= 98){
			num2 = Random.Range (0, UncommonDrops.Length);
			Loot1 = UncommonDrops[num2];
	}
	if(num >= 99){
			num2 = Random.Range (0, RareDrops.Length);
			Loot1 = RareDrops[num2];	
	}
	// Loot2 and Loot3 use wider rare odds: 0–50 common (51 of 101), 51–90 uncommon (40) and 91–100
	// rare (10).
	drop = Random.Range(chancemin, chancemax);
	if(drop <=50){
		drop2 = Random.Range (0, CommonDrops.Length);
		Loot2 = CommonDrops[drop2];
	}
	if(drop >= 51 && drop <= 90){
		drop2 = Random.Range (0, UncommonDrops.Length);
		Loot2 = UncommonDrops[drop2];
	}
	if(drop >= 91){
		drop2 = Random.Range (0, RareDrops.Length);
		Loot2 = RareDrops[drop2];	
	}
		numdrop = Random.Range(chancemin, chancemax);
	if(numdrop <=50){
		numdrop2 = Random.Range (0, CommonDrops.Length);
		Loot3 = CommonDrops[numdrop2];
	}
	if(numdrop >= 51 && numdrop <= 90){
		numdrop2 = Random.Range (0, UncommonDrops.Length);
		Loot3 = UncommonDrops[numdrop2];
	}
	if(numdrop >= 91){
		numdrop2 = Random.Range (0, RareDrops.Length);
		Loot3 = RareDrops[numdrop2];	
	}
		// The special item needs a roll of 95 to 100, which is 6 values out of 101.
		if (hasSpecialDrop) {
			int sp = Random.Range(chancemin, chancemax);
			if(sp >= 95){
				dropspecialitem = true;
			}
		}
	}
	/// <summary>
	/// Check clears allowed, then sets it again if the player can open; several lock flags may be
	/// set at once and any satisfied one unlocks.
	/// </summary>
	public void Check(){
		// Resetting first means the prompt is hidden once keys run out. For example, a
		// BossLockedx3 chest with 2 boss keys and no other flag ends with allowed false.
		allowed = false;
		Eplane.renderer.enabled = false;
		if (Locked && Player.GetComponent<PlayerStats>().Keys >= 1) {
			allowed = true;
			Eplane.renderer.enabled = true;
		}
		if (BossLocked && Player.GetComponent<PlayerStats>().BossKeys >= 1) {
			allowed = true;
			Eplane.renderer.enabled = true;
		}
		if (BossLockedx3 && Player.GetComponent<PlayerStats>().BossKeys >= 3) {
			allowed = true;
			Eplane.renderer.enabled = true;
		}
		// A chest with no lock flag is always openable.
		if (Locked == false && BossLocked == false && BossLockedx3 == false) {
			allowed = true;
			Eplane.renderer.enabled = true;
		}
	}
	void OnTriggerStay(Collider other){
		if (other.collider.tag == "Player") {
			if(Input.GetKeyDown(KeyCode.E)){
				if(allowed == true){
					SpawnLoot();
				}
			}
		}
	}
	public void OpenSound(){
		
	}
	public void SpawnLoot(){
		// Looted makes later E presses do nothing, even while the trigger still reports the
		// player.
		if(!Looted){
			// These checks are independent, so a chest with both Locked and BossLocked charges one
			// key and one boss key and plays both sounds.
			if(Locked){
				Player.GetComponent<PlayerStats>().Keys--;
				AudioSource.PlayClipAtPoint(Unlock, this.transform.position);
				audio.PlayOneShot(OpenBox);
			}
			if (BossLocked) {
				Player.GetComponent<PlayerStats>().BossKeys--;
				AudioSource.PlayClipAtPoint(Unlock,this.transform.position);
				audio.PlayOneShot(BossChest);
			}
			if (BossLockedx3) {
				Player.GetComponent<PlayerStats>().BossKeys -= 3;
				AudioSource.PlayClipAtPoint(Unlock, this.transform.position);
				audio.PlayOneShot(BossChest);
			}
			Looted = true;
			Open = true;
			anim.SetBool ("Open", Open);
			Destroy (Eplane);
			Particles.SetActive(true);
			// The three loot prefabs were fixed in Start and spawn with no rotation at their drop
			// points.
			Instantiate (Loot1, dLp1.position, Quaternion.identity);
			Instantiate (Loot2, dLp2.position, Quaternion.identity);
			Instantiate (Loot3, dLp3.position, Quaternion.identity);
			if (dropspecialitem) {
				Instantiate (SpecialDropItem, SpecialLP.position, SpecialLP.rotation);
			}
			// Removing the collider stops collisions with the opened chest.
			Destroy(this.gameObject.GetComponent<BoxCollider>());
		}
	}
}
