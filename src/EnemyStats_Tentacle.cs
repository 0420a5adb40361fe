/*
 * Holds one boss tentacle's stats and damage handling, and passes the idle, attack and dead flags
 * to the Animator every frame. Damage lowers HP and is also sent to the Octopus object as
 * "Damage", so the boss's OverallHealth drops with it. At HP 0, Update grants experience, logs,
 * reports tenticleNumber to OctopusManager once and counts a kill.
 */
using UnityEngine;

public class EnemyStats_Tentacle : MonoBehaviour
{
	private GameObject Player, LevelManager;
	public Animator anim;
	public GameObject Octopus;
	public GameObject Dust, DustLP;
	//stats
	public int tenticleNumber;
	public int HP, DAM, DEF, EXPvalue;
	/// <summary>
	/// Copied from HP during Awake; OctopusManager writes HP in its Start, which Unity runs after
	/// Awake for objects loaded together.
	/// </summary>
	int HPmax;
	public AudioClip[] hitFX;

	public bool idle, attack, dead;
	bool sentmessage;
	/// <summary>
	/// Drops to 0 either when the kill is counted or when a single hit of at least HPmax lands, so
	/// that kill never adds to kills.
	/// </summary>
	int awardpoint = 1;
	public int BossDAMmod = 5;
	public GameObject blood;

	// Use this for initialization
	void Awake () 
	{
		LevelManager = GameObject.FindGameObjectWithTag("LevelManager");
		Player = GameObject.FindGameObjectWithTag("Player");
		Octopus = GameObject.FindGameObjectWithTag("Octopus");
		DetermineEXPvalue();
		HPmax = HP;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		if(HP <= 0)
		{
			gameObject.tag = "Untagged";
			dead = true;
			idle = false;
			attack = false;
			
			if(!sentmessage)
			{
				Player.SendMessage("AddEXP", EXPvalue);
				GameObject LogManager = GameObject.FindGameObjectWithTag("Log");
				LogManager.SendMessage("AddLog", "Tentacle Killed! +"+ EXPvalue +" EXP");
				
				Octopus.GetComponent <OctopusManager>().TenticleLost(tenticleNumber);
				
				blood.SetActive(true);
				
				sentmessage = true;
			}
			
			if (awardpoint == 1)
			{
				awardpoint = 0;
				LevelManager.GetComponent<LevelManager>().kills += 1;
			}
		}
		
		int DEFtest = Player.GetComponent<PlayerStats>().TotalDef;
		// Keeps DAM above the player's defense: with TotalDef 12 and DAM 10, DAM becomes 12 +
		// BossDAMmod 5 = 17.
		if(DAM <= DEFtest)
		{
			DAM = DEFtest + BossDAMmod;
		}
		
		anim.SetBool("Idle",idle);
		anim.SetBool("Attack",attack);
		anim.SetBool("Dead",dead);
	}
	
	void DetermineEXPvalue()
	{
		int temp;
		
		temp = 75;
		
		EXPvalue = temp;
	}
	
	public void TakeDamageEnemy(int DAMrecieved)
	{
		if (DAMrecieved >= HPmax)
		{
			awardpoint = 0;
		}
		
		// Melee damage is reduced by DEF and floored at 0 with a log line; 20 damage against DEF 5
		// removes 15 HP.
		int finalDAM = DAMrecieved - DEF;
		
		if(finalDAM <= 0)
		{
			GameObject LogManager = GameObject.FindGameObjectWithTag("Log");
			LogManager.SendMessage("AddLog", "You cannot hurt this enemy!!!");
			finalDAM = 0;
		}
		HP = HP - finalDAM;
		int randomFX = Random.Range(0,hitFX.Length);
		audio.PlayOneShot(hitFX[randomFX]);
		
		Octopus.SendMessage("Damage",finalDAM);
	}
	
	public void TakeDamageEnemySpell(int DAMrecievedSpell)
	{
				
		// Spell damage ignores DEF.
		int finalDAM = DAMrecievedSpell;
		
		GameObject LogManager = GameObject.FindGameObjectWithTag("Log");
		LogManager.SendMessage("AddLog", "Your spell did " + DAMrecievedSpell + " damage");
			
		if (DAMrecievedSpell >= HPmax)
		{
			awardpoint = 0;
		}
		
		HP = HP - finalDAM;
		int randomFX = Random.Range(0,hitFX.Length);
		audio.PlayOneShot(hitFX[randomFX]);
		
		Octopus.SendMessage("Damage",finalDAM);
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.collider.tag == "Terrain")
		{
			Instantiate(Dust, DustLP.transform.position, Quaternion.identity);
		}
	}
}
