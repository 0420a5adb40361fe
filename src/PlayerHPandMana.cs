using UnityEngine;

/// <summary>
/// Tracks health and mana, applies incoming damage, updates the on-screen text and handles death.
/// </summary>
public class PlayerHPandMana : MonoBehaviour {
	PlayerMovementLayered playermove;
public GameObject LevelManager; //as always... the level manager has been here all along
	//GUItexts for UI components

	public GUIText HealthTXT;
	public GUIText ManaTXT;

	public int Health; //current player health
	public int MaxHealth; //maxhealth shall be taken from a prefs file. health max can increase in game so we will overwrite the prefs file with any changes in max health
	public int Mana; //mana max will stay static (it seems) in game so we will save this to a prefs file at the end of each level
	public int MaxMana;


	public bool blocking; //if the player is blocking or not
	public int TotalDef; //our total player defense
	public GameObject PlayerRagdoll; //The ragdoll we get on death
	public GameObject CharRend; //player model
	public GameObject rig; //player rig
	public bool Died; //if the player has died or not

	//sound elements
	//for getting damaged
	public AudioClip[] Hit;
	public AudioClip[] Death;
	public AudioClip ShieldHit;
	float wizhatrate = 3;
	float wizhattime = 1;
	// Use this for initialization
	void Start () {
		LevelManager = GameObject.FindGameObjectWithTag("LevelManager");
		playermove = gameObject.GetComponent<PlayerMovementLayered>();
		HealthTXT = GameObject.FindGameObjectWithTag("HPTXT").guiText;
		ManaTXT = GameObject.FindGameObjectWithTag("MPTXT").guiText;
		// GetInt returns 0 when the key is absent, so a missing save starts the player at 0
		// health. Update then kills the character on the first frame.
		MaxHealth = PlayerPrefs.GetInt("MaxHP");
		MaxMana = PlayerPrefs.GetInt("MaxMana");

		Health = MaxHealth;
		Mana = MaxMana;
	}
	
	// Update is called once per frame
	void Update () {
		//when the player has wizard hat on and mana is not full, regenerate 2 mana every 3 seconds
		int headgear = gameObject.GetComponent<PlayerEquipment>().HelmetID;
		// Time.time is scaled time, so regeneration stops while the prompt has time frozen.
		if(headgear == 310 && Time.time > wizhattime && Mana != MaxMana)
		{
			Mana+=2;
		wizhattime = Time.time + wizhatrate;
			// This caps mana when the 2-point gain would go past the maximum, for example 9 out of
			// 10 becomes 10.
			if(Mana > MaxMana){Mana = MaxMana;}
		}

		//check if blocking or not, pretty straight forward
		if(playermove.melee1 == false){
					blocking = playermove.melee2;
				}
		//health text color changing
		if(Health>MaxHealth)
		{
		Health = MaxHealth;
		}
		// Integer division sets the color bands. With MaxHealth 10, green is 5 and up, yellow is 2
		// to 4 and red is below 2.
		if(Health >= MaxHealth/2){HealthTXT.guiText.color = Color.green;}
		if(Health <MaxHealth/2 && Health >= MaxHealth/4){ HealthTXT.guiText.color = Color.yellow;}
		if(Health < MaxHealth/4){HealthTXT.guiText.color = Color.red; }
		// KillCharacter runs every frame once health is 0. The Died flag limits the sound and
		// ragdoll to a single time.
		if(Health <=0)
		{	Health = 0;
			KillCharacter();
		}
	}
	public void takeDamage(int dam)
	{
		// Hits on a dead player are ignored.
		if(Health > 0)
		{
		int DamageTook2 = dam; //temp damater to check for damage after blocking
		/*we start off with the "raw" damage that was sent to us in the form of the DAM variable
		 * then we check if we are blocking. If we are then the damage taken should equal the damage minus the total defense times 2
		 * if we arent block we take the damage minus the total defense*/
		TotalDef = gameObject.GetComponent<PlayerStats>().TotalDef; //get the current total defense

				if(blocking == true)
				{
		audio.PlayOneShot(ShieldHit); //play shield clank for blocking
					// Blocking doubles defense. For example, 10 damage against 3 defense is 4 when
					// blocking and 7 when not.
					DamageTook2 = dam - (TotalDef * 2); 
				}
				else if(blocking == false)
				{
			DamageTook2 = dam - TotalDef;
				}
		//check if the final amount of damage we take is lower than 0, then no damage is taken
		if(DamageTook2 < 0)
		{
			DamageTook2 = 0;
		}
		else if (DamageTook2 == 0)//if the raw damage - total defense is exactly 0, make it so the player takes 1 damage instead
			{
				int n = UnityEngine.Random.Range(0,Hit.Length); //random hit sound plays when player is hit
				audio.PlayOneShot(Hit[n]);
				DamageTook2 = 1;
				Health-=DamageTook2; //apply the damage taken
			}
		else if(DamageTook2 > 0)
		{
			int n = UnityEngine.Random.Range(0,Hit.Length);
						audio.PlayOneShot(Hit[n]);
			Health-=DamageTook2; //apply the damage taken
		}
		}
	}
	void FixedUpdate () 
	{
		//update our GUItexts
		HealthTXT.guiText.text = ""+Health+"/"+MaxHealth;
		ManaTXT.guiText.text = ""+Mana+"/"+MaxMana;
		
	}
	public void KillCharacter()
	{
		//turn off the matching avatar
		Health = 0;
		CharRend.SetActive(false);
		rig.SetActive(false);
		if(Died == false)//constantly instantiating objects would be bad. You only die once... or atleast right now in the demo
			{
		int n = UnityEngine.Random.Range(0,Death.Length);
		audio.PlayOneShot(Death[n]);
				Instantiate(PlayerRagdoll,transform.position,transform.rotation);
		Died = true;
			}
		/*when the character dies, disable a lot of things, so keep on eye on this
		 * disabling movement:CharacterController,PlayerMovement,PlayerStats
		 * disabling player cast script*/
		LevelManager.GetComponent<LevelManager>().pauseallowed = false;
				LevelManager.SendMessage("deathGUI");
		// Movement, stats and casting are turned off so the dead player can no longer act.
		gameObject.GetComponent<CharacterController>().enabled = false;
		gameObject.GetComponent<PlayerMovementLayered>().enabled = false;
		gameObject.GetComponent<PlayerStats>().enabled = false;
		gameObject.GetComponent<CastingSpells>().enabled = false;
	}

}
