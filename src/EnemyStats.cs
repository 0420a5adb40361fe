using UnityEngine;

/// <summary>
/// Health, damage and reward for an enemy; when HP hits 0 it drops loot, gives EXP, logs the kill
/// and destroys itself.
/// </summary>
public class EnemyStats : MonoBehaviour {
	private GameObject Player;
    private GameObject LevelManager;
	private PathAgentComponent pathagent;

	public string Name;
	public int HP;
    private int HPmax;
    private int awardpoint = 1;
	public int DAM; //How much damage the enemy does to player
	public int DEF; //How much damage is reduced when player hits the enemy
	public Transform dLp1;
	public Transform dLp2;
	public Transform dLp3;
	public int EXPvalue;
	public GameObject Ragdoll; //The dead body left behind when the enemy dies
	public bool UsingExtraGore; //Can the enemy explode when killed?
	public GameObject ExtraGore; //The explotion gore
	public Transform ExtraLP; //The place in which the explosion should appear
	public bool KnockBack; //Will there be knockback when the player hits the enemy?
	public float KnockBackPower; //How fast the knockback is?

    public bool IsABoss;
    public bool IsAColBoss;
    public bool RecieveDAMmod;
    public int BossDAMmod;
    public GameObject Wall;

    public AudioClip[] hitFX;

	// Use this for initialization
	void Awake () 
	{
        LevelManager = GameObject.FindGameObjectWithTag("LevelManager");
		Player = GameObject.FindGameObjectWithTag("Player"); 
		// Expects this object to have a parent with a PathAgentComponent, and TakeDamageEnemy also
		// uses that parent's rigidbody.
		pathagent = this.gameObject.transform.parent.GetComponent<PathAgentComponent>();
		// Runs in Awake, so the player's level at spawn decides the reward; it needs the Player
		// object found just above.
		DetermineEXPvalue ();
        // HPmax records the inspector HP before any damage, for the one-hit check in
        // TakeDamageEnemy.
        HPmax = HP;
		
	}
	
	// Update is called once per frame
	void Update () 
	{
			
		
		if(HP <= 0)
		{
			Instantiate(Ragdoll, this.gameObject.transform.position, this.gameObject.transform.rotation);
			if(UsingExtraGore == true)
			{
				Instantiate(ExtraGore, ExtraLP.position, ExtraLP.rotation);
			}
			
			// All three drop points must be set and must handle Spawn, or SendMessage reports an
			// error.
			dLp1.SendMessage("Spawn");
			dLp2.SendMessage("Spawn");
			dLp3.SendMessage("Spawn");
			Player.SendMessage("AddEXP", EXPvalue);

			pathagent.AbortRequest();
			GameObject log = GameObject.FindGameObjectWithTag("Log");
			log.SendMessage("AddLog", "Enemy Killed! +" + EXPvalue + " EXP");
            if (IsABoss == true)
            {
                Destroy(Wall);
            }
            if (IsAColBoss == true)
            {
                Destroy(GameObject.Find("cage"));
            }

            // awardpoint stops the kill from counting twice, and it is already 0 if one hit did at
            // least full health, so one-hit kills never count.
            if (awardpoint == 1)
            {
                awardpoint = 0;
                LevelManager.GetComponent<LevelManager>().kills++;
            }
			// Destroy takes effect at the end of the frame, so the damage scaling below still runs
			// once more.
			Destroy(this.gameObject);
          
		}

        // Bosses and flagged enemies keep their damage above the player's defence; for example DEF
        // 10 and BossDAMmod 3 turns DAM 8 into 13.
        if (IsABoss == true || IsAColBoss == true|| RecieveDAMmod == true)
        {
            
            int playerDef = Player.GetComponent<PlayerStats>().TotalDef;
            if (DAM <= playerDef)
            {
                DAM = playerDef + BossDAMmod;
            }
        }

      

	}
	/// <summary>
	/// Rats stop giving full EXP from player level 5 and crabs from level 10; both then give 1.
	/// </summary>
	void DetermineEXPvalue()
	{
		if (Name == "Rat" && Player.GetComponent<PlayerStats>().PlayerLevel >= 5)
		{
			EXPvalue = 1;
		}
		
		if (Name == "Crab" && Player.GetComponent<PlayerStats>().PlayerLevel >= 10)
		{
			EXPvalue = 1;
		}
	
	}
	public void TakeDamageEnemy (int DAMrecieved)
	{
        if (KnockBack == true)
        {
            // Knockback pushes the parent's rigidbody backwards relative to its own facing, not
            // away from the attacker.
            gameObject.transform.parent.rigidbody.AddRelativeForce(Vector3.back * KnockBackPower);
        }
        if (DAMrecieved >= HPmax)
        {
            this.awardpoint = 0;
        }

		// Defence is subtracted flat, for example 12 damage against DEF 5 removes 7 HP; anything
		// at or below DEF removes nothing.
		int DAMactual = DAMrecieved - DEF;
	
		if(DAMactual <= 0)
		{
		
		GameObject log = GameObject.FindGameObjectWithTag("Log");
		log.SendMessage("AddLog", "You cannot hurt this enemy!!!");
		DAMactual = 0;
		}
		HP -= DAMactual;
        int n = Random.Range(0, hitFX.Length);
        // Picks a random hit sound; an empty hitFX array makes this index out of range.
        audio.PlayOneShot(hitFX[n]);
	}
	/// <summary>
	/// Spell damage ignores DEF and knockback, and never clears awardpoint.
	/// </summary>
	public void TakeDamageEnemySpell (int DAMrecievedSpell)
	{
		int DAMactualSpell = DAMrecievedSpell;

		GameObject log = GameObject.FindGameObjectWithTag("Log");
		log.SendMessage("AddLog", "Your spell did " + DAMactualSpell + " damage");
		HP -= DAMactualSpell;
	}
}
