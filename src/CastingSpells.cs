/*
 * Checks whether the selected spell slot is unlocked and affordable, raises a magic flag for half
 * a second, and later spawns that spell's prefab while charging its mana. Cast reads the slot from
 * SpellManager and the mana from PlayerHPandMana, then stores the chosen slot in num. ShootSpell
 * is a separate step that deducts mana and instantiates, and it relies on num from an earlier
 * successful Cast. FixedUpdate copies the flag into the Animator's "Magic" bool and, while hawkout
 * is set, messages the spawned hawk once per checkRate.
 */
using UnityEngine;
using System.Collections;

public class CastingSpells : MonoBehaviour {
	public SpellManager ManagerScript;
	public PlayerHPandMana ManaCheck;
	
	public Animator anim;
	public bool magic;
	private float checkRate = 1.0f; //in seconds
	/// <summary>
	/// Next Time.time at which the hawk may be messaged; it starts at 0, so the first check runs on
	/// the first FixedUpdate with hawkout set.
	/// </summary>
	private float checkTime;
	/// <summary>
	/// Slot picked by the last successful Cast and read by ShootSpell; while it is still 0,
	/// ShootSpell matches no branch and does nothing.
	/// </summary>
	private int num;
	
	public Transform CenterOfPlayer;
	public Transform FrontOfPlayer;
	public Transform FootOfPlayer;
	public GameObject fireball;
	public GameObject firewave;
	public GameObject heal;
	public GameObject magelight;
	public GameObject hammeroflight;
	
	public GameObject hawk; 
	/// <summary>
	/// Blocks casting slot 6 again and turns on hawk polling in FixedUpdate; this class reads it
	/// but never sets it.
	/// </summary>
	public bool hawkout;
	
	public GameObject bloodArea;
	public GameObject bubble;
	public GameObject icebolt;
	
	void Awake () {
		// These components are fetched from this same GameObject, so Animator, SpellManager and
		// PlayerHPandMana must all sit on it.
		anim = this.gameObject.GetComponent<Animator>();
		ManagerScript = this.gameObject.GetComponent<SpellManager>();
		ManaCheck = this.gameObject.GetComponent<PlayerHPandMana>();
	
	}
	/// <summary>
	/// Mana is only compared here, not spent, so each threshold must match the cost ShootSpell
	/// deducts for that num. For example, slot 5 needs 25 mana, and with 24 nothing happens. Each
	/// cast starts its own Delay, so an earlier coroutine can clear magic before a later one ends.
	/// </summary>
	public void Cast () {
		if(ManagerScript.CurrentSpellNumber == 1){
			if(ManagerScript.FireballUnlocked == true){
				if (ManaCheck.Mana >= 2) {
					magic = true;
					num = 1;
					CallMagicDelay();
				}
			}	
		}
		if (ManagerScript.CurrentSpellNumber == 2){
			if(ManagerScript.FirewaveUnlocked == true){
				if (ManaCheck.Mana >= 5){
					magic = true;
					num = 2;
					CallMagicDelay();
				}	
			}	
		}
		if (ManagerScript.CurrentSpellNumber == 3){
			if (ManagerScript.HealUnlocked == true){
				if(ManaCheck.Mana >= 10){
					magic = true;
					num = 3;
					CallMagicDelay();
				}
			}		
		}
		if(ManagerScript.CurrentSpellNumber == 4){
			if(ManagerScript.MageLightUnlocked == true){
				if(ManaCheck.Mana >= 5){
					magic = true;
					num = 4;
					CallMagicDelay();
				}
			}	
		}		
		if(ManagerScript.CurrentSpellNumber == 5){
			if(ManagerScript.HammerOfLightUnlocked == true){
				if(ManaCheck.Mana >= 25 ){
					magic = true;
					num = 5;
					CallMagicDelay();
				}
			}
			
		}
		if(ManagerScript.CurrentSpellNumber == 6){
			if(ManagerScript.HawkUnlocked == true){
				// The hawk slot also needs hawkout false, so only one hawk can be summoned until
				// something clears it.
				if(ManaCheck.Mana >= 15 && hawkout == false){
					magic = true;
					num = 6;
					CallMagicDelay();
				}
			}
		}
		if(ManagerScript.CurrentSpellNumber == 7){
			if(ManagerScript.BloodAreaUnlocked == true){
				if(ManaCheck.Mana >= 30){
					magic = true;
					num = 7;
					CallMagicDelay();
				}	
			
			}
		}
		if (ManagerScript.CurrentSpellNumber == 8){
			
			if(ManagerScript.BubbleUnlocked == true){
				if(ManaCheck.Mana >= 20){
					magic = true;
					num = 8;
					CallMagicDelay();
				}	
			}
		}
		if (ManagerScript.CurrentSpellNumber == 9){
			if (ManagerScript.IceBoltUnlocked == true){
				if(ManaCheck.Mana >= 8){
					magic = true;
					num = 9;
					CallMagicDelay();
				}
			
			}
		}
		
	}
	public void CallMagicDelay(){
		StartCoroutine(Delay());
	}
	/// <summary>
	/// Charges and spawns by num with no mana check of its own, so Cast's check is the only one.
	/// Projectile-like spells spawn at FrontOfPlayer and the rest at CenterOfPlayer; magelight
	/// takes the front position but the center rotation.
	/// </summary>
	public void ShootSpell(){
		if(num == 1){ManaCheck.Mana -= 2; Instantiate(fireball, FrontOfPlayer.position, FrontOfPlayer.rotation);}
		if(num == 2){ManaCheck.Mana -= 5; Instantiate(firewave, FrontOfPlayer.position, FrontOfPlayer.rotation);}
		if(num == 3){ManaCheck.Mana -= 10; Instantiate(heal, CenterOfPlayer.position, CenterOfPlayer.rotation);}
		if(num == 4){ManaCheck.Mana -= 5; Instantiate(magelight, FrontOfPlayer.position, CenterOfPlayer.rotation);}
		if(num == 5){ManaCheck.Mana -= 25; Instantiate(hammeroflight, CenterOfPlayer.position, CenterOfPlayer.rotation);}
		if(num == 6){ManaCheck.Mana -= 15; Instantiate(hawk, FrontOfPlayer.position, FrontOfPlayer.rotation);}
		if(num == 7){ManaCheck.Mana -= 30; Instantiate(bloodArea, CenterOfPlayer.position, CenterOfPlayer.rotation);}
		if(num == 8){ManaCheck.Mana -= 20; Instantiate(bubble, CenterOfPlayer.position, CenterOfPlayer.rotation);}
		if(num == 9){ManaCheck.Mana -= 8; Instantiate(icebolt,FrontOfPlayer.position,FrontOfPlayer.rotation);}
	}
	/// <summary>
	/// Keeps the Animator's Magic bool true for 0.5 s after a cast, then clears it.
	/// </summary>
	IEnumerator Delay(){
		yield return new WaitForSeconds(.5f);
		magic = false;
	}
	void FixedUpdate(){
		anim.SetBool("Magic", magic);
		if (hawkout == true) {
			if(Time.time > checkTime){
				// Finds the hawk by the "(Clone)" name Unity gives an instance of a prefab named
				// hawk.
				GameObject.Find("hawk(Clone)").SendMessage("Check");
				// Pushes the next check checkRate seconds ahead, so Check is sent at most about
				// once a second.
				checkTime = Time.time + checkRate;
			}
		}
	}
}
