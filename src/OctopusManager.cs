/*
 * Runs the octopus boss fight over eight tentacles, T1 to T8, each with an EnemyStats_Tentacle in
 * its children. Start numbers them and sets their HP, then roll randomly picks which living
 * tentacles attack. Update sends "Switch" to Rotator at random intervals and rerolls when no
 * tentacle was chosen. Once OverallHealth, lowered by the tentacles' "Damage" messages, reaches 0,
 * Update replaces the boss with Ragdoll. Each tentacle's death arrives through TenticleLost, which
 * speeds up the rotator and rerolls.
 */
using UnityEngine;

public class OctopusManager : MonoBehaviour
{
	public GameObject T1, T2,T3,T4,T5,T6,T7,T8;
	public bool T1dead, T2dead, T3dead, T4dead, T5dead, T6dead, T7dead, T8dead;
	public GameObject Rotator;
	/// <summary>
	/// Counts the tentacles that roll set to attack; roll only adds to it, so callers reset it when
	/// they need a fresh count.
	/// </summary>
	public int numberAttacking;
	/// <summary>
	/// Set by roll when no tentacle ended up attacking, which makes Update roll again on the next
	/// frame.
	/// </summary>
	bool rollfailed;
	
	/// <summary>
	/// Shared pool lowered by Damage; reaching 0 or below ends the fight in Update.
	/// </summary>
	public int OverallHealth = 300;
	
	public GameObject Ragdoll;
	public GameObject Wall;
	
	/// <summary>
	/// Time.time at which the next Switch is sent; since it starts at 0, a Switch goes out as soon
	/// as Time.time passes 0.
	/// </summary>
	public float changeTime;
	
	public int tentHP = 50;
	/// <summary>
	/// Interval before the next switch; it is redrawn between minRate and maxRate after each use.
	/// </summary>
	public float changeRate = 3.5f;
	public float minRate = 3.5f;
	public float maxRate = 10f;

	// Use this for initialization
	void Start () 
	{
		// Numbers 1 to 8 must match the cases in TenticleLost, which each tentacle calls with its
		// own number when it dies.
		T1.GetComponentInChildren<EnemyStats_Tentacle>().tenticleNumber = 1;
		T2.GetComponentInChildren<EnemyStats_Tentacle>().tenticleNumber = 2;
		T3.GetComponentInChildren<EnemyStats_Tentacle>().tenticleNumber = 3;
		T4.GetComponentInChildren<EnemyStats_Tentacle>().tenticleNumber = 4;
		T5.GetComponentInChildren<EnemyStats_Tentacle>().tenticleNumber = 5;
		T6.GetComponentInChildren<EnemyStats_Tentacle>().tenticleNumber = 6;
		T7.GetComponentInChildren<EnemyStats_Tentacle>().tenticleNumber = 7;
		T8.GetComponentInChildren<EnemyStats_Tentacle>().tenticleNumber = 8;
		
		// Every tentacle starts with tentHP, 50 by default.
		T1.GetComponentInChildren<EnemyStats_Tentacle>().HP = tentHP;
		T2.GetComponentInChildren<EnemyStats_Tentacle>().HP = tentHP;
		T3.GetComponentInChildren<EnemyStats_Tentacle>().HP = tentHP;
		T4.GetComponentInChildren<EnemyStats_Tentacle>().HP = tentHP;
		T5.GetComponentInChildren<EnemyStats_Tentacle>().HP = tentHP;
		T6.GetComponentInChildren<EnemyStats_Tentacle>().HP = tentHP;
		T7.GetComponentInChildren<EnemyStats_Tentacle>().HP = tentHP;
		T8.GetComponentInChildren<EnemyStats_Tentacle>().HP = tentHP;
		
		roll();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Time.time > changeTime)
		{
			Rotator.SendMessage("Switch");	
			// The wait just scheduled uses the old changeRate. With changeRate 3.5 at time 10, the
			// next Switch comes at 13.5, and a freshly drawn rate such as 7.2 sets the wait after
			// that.
			changeTime = Time.time + changeRate;
			changeRate = Random.Range(minRate,maxRate);
		}
		
		// No reset of numberAttacking is needed here, because rollfailed is only true when the
		// count is 0.
		if(rollfailed)
		{
			roll();
		}
		
		// Destroying Wall and this object leaves the Ragdoll copy in their place.
		if(OverallHealth <= 0)
		{
			Instantiate(Ragdoll,transform.position,transform.rotation);	
			Destroy(Wall);
			Destroy(gameObject);
		}
	}
	
	/// <summary>
	/// Marks tentacle num as dead, sends Switch, adds 5 to RotateOcto.rotateSpeed, then rerolls the
	/// attackers. Numbers outside 1 to 8 set no flag but still do the rest.
	/// </summary>
	public void TenticleLost(int num)
	{
		if(num == 1)
		{
			T1dead = true;
		}
		
		if(num == 2)
		{
			T2dead = true;
		}
		
		if(num == 3)
		{
			T3dead = true;
		}
		
		if(num == 4)
		{
			T4dead = true;
		}
		
		if(num == 5)
		{
			T5dead = true;	
		}
		
		if(num == 6)
		{
			T6dead = true;	
		}
		
		if(num == 7)
		{
			T7dead = true;	
		}
		
		if(num == 8)
		{
			T8dead = true;	
		}
		
		Rotator.SendMessage("Switch");
		Rotator.GetComponent <RotateOcto>().rotateSpeed = Rotator.GetComponent <RotateOcto>().rotateSpeed + 5f;
		// Cleared before roll because roll adds to the count rather than resetting it.
		numberAttacking = 0;
		roll();
	}
	
	void Damage(int num)
	{
		OverallHealth = OverallHealth - num;	
	}
	
	/// <summary>
	/// For each tentacle, a living one attacks or idles on a coin flip, and a dead one is forced
	/// into the dead state with idle and attack off. For example, if T2 and T5 roll 1 and the rest
	/// roll 0, numberAttacking becomes 2 and rollfailed is false.
	/// </summary>
	void roll()
	{
		if(!T1dead)
		{
			int rolling; 
			// Integer Random.Range excludes its upper bound, so rolling is 0 or 1, each about half
			// the time.
			rolling= Random.Range(0,2);
			if(rolling == 1)
			{
				T1.GetComponentInChildren<EnemyStats_Tentacle>().attack = true;
				T1.GetComponentInChildren<EnemyStats_Tentacle>().idle = false;
				numberAttacking = numberAttacking + 1;
			}
			else
			{
				T1.GetComponentInChildren<EnemyStats_Tentacle>().idle = true;
				T1.GetComponentInChildren<EnemyStats_Tentacle>().attack = false;
			}
		}
		else
		if(T1dead)
		{
			// Reasserted on every roll, so a killed tentacle keeps dead on and idle and attack
			// off.
			T1.GetComponentInChildren<EnemyStats_Tentacle>().dead = true;
			T1.GetComponentInChildren<EnemyStats_Tentacle>().idle = false;
			T1.GetComponentInChildren<EnemyStats_Tentacle>().attack = false;
		}
		
		// T2 to T8 repeat the same pattern as T1.
		if(!T2dead)
		{
			int rolling; 
			rolling= Random.Range(0,2);
			if(rolling == 1)
			{
				T2.GetComponentInChildren<EnemyStats_Tentacle>().attack = true;
				T2.GetComponentInChildren<EnemyStats_Tentacle>().idle = false;
				numberAttacking = numberAttacking + 1;
			}
			else
			{
				T2.GetComponentInChildren<EnemyStats_Tentacle>().idle = true;
				T2.GetComponentInChildren<EnemyStats_Tentacle>().attack = false;
			}
		}
		else
		if(T2dead)
		{
			T2.GetComponentInChildren<EnemyStats_Tentacle>().dead = true;
			T2.GetComponentInChildren<EnemyStats_Tentacle>().idle = false;
			T2.GetComponentInChildren<EnemyStats_Tentacle>().attack = false;
		}
		
		if(!T3dead)
		{
			int rolling; 
			rolling= Random.Range(0,2);
			if(rolling == 1)
			{
				T3.GetComponentInChildren<EnemyStats_Tentacle>().attack = true;
				T3.GetComponentInChildren<EnemyStats_Tentacle>().idle = false;
				numberAttacking = numberAttacking + 1;
			}
			else
			{
				T3.GetComponentInChildren<EnemyStats_Tentacle>().idle = true;
				T3.GetComponentInChildren<EnemyStats_Tentacle>().attack = false;
			}
		}
		else
		if(T3dead)
		{
			T3.GetComponentInChildren<EnemyStats_Tentacle>().dead = true;
			T3.GetComponentInChildren<EnemyStats_Tentacle>().idle = false;
			T3.GetComponentInChildren<EnemyStats_Tentacle>().attack = false;
		}
		
		if(!T4dead)
		{
			int rolling; 
			rolling= Random.Range(0,2);
			if(rolling == 1)
			{
				T4.GetComponentInChildren<EnemyStats_Tentacle>().attack = true;
				T4.GetComponentInChildren<EnemyStats_Tentacle>().idle = false;
				numberAttacking = numberAttacking + 1;
			}
			else
			{
				T4.GetComponentInChildren<EnemyStats_Tentacle>().idle = true;
				T4.GetComponentInChildren<EnemyStats_Tentacle>().attack = false;
			}
		}
		else
		if(T4dead)
		{
			T4.GetComponentInChildren<EnemyStats_Tentacle>().dead = true;
			T4.GetComponentInChildren<EnemyStats_Tentacle>().idle = false;
			T4.GetComponentInChildren<EnemyStats_Tentacle>().attack = false;
		}
		
		if(!T5dead)
		{
			int rolling; 
			rolling= Random.Range(0,2);
			if(rolling == 1)
			{
				T5.GetComponentInChildren<EnemyStats_Tentacle>().attack = true;
				T5.GetComponentInChildren<EnemyStats_Tentacle>().idle = false;
				numberAttacking = numberAttacking + 1;
			}
			else
			{
				T5.GetComponentInChildren<EnemyStats_Tentacle>().idle = true;
				T5.GetComponentInChildren<EnemyStats_Tentacle>().attack = false;
			}
		}
		else
		if(T5dead)
		{
			T5.GetComponentInChildren<EnemyStats_Tentacle>().dead = true;
			T5.GetComponentInChildren<EnemyStats_Tentacle>().idle = false;
			T5.GetComponentInChildren<EnemyStats_Tentacle>().attack = false;
		}
		
		if(!T6dead)
		{
			int rolling; 
			rolling= Random.Range(0,2);
			if(rolling == 1)
			{
				T6.GetComponentInChildren<EnemyStats_Tentacle>().attack = true;
				T6.GetComponentInChildren<EnemyStats_Tentacle>().idle = false;
				numberAttacking = numberAttacking + 1;
			}
			else
			{
				T6.GetComponentInChildren<EnemyStats_Tentacle>().idle = true;
				T6.GetComponentInChildren<EnemyStats_Tentacle>().attack = false;
			}
		}
		else
		if(T6dead)
		{
			T6.GetComponentInChildren<EnemyStats_Tentacle>().dead = true;
			T6.GetComponentInChildren<EnemyStats_Tentacle>().idle = false;
			T6.GetComponentInChildren<EnemyStats_Tentacle>().attack = false;
		}
		
		if(!T7dead)
		{
			int rolling; 
			rolling= Random.Range(0,2);
			if(rolling == 1)
			{
				T7.GetComponentInChildren<EnemyStats_Tentacle>().attack = true;
				T7.GetComponentInChildren<EnemyStats_Tentacle>().idle = false;
				numberAttacking = numberAttacking + 1;
			}
			else
			{
				T7.GetComponentInChildren<EnemyStats_Tentacle>().idle = true;
				T7.GetComponentInChildren<EnemyStats_Tentacle>().attack = false;
			}
		}
		else
		if(T7dead)
		{
			T7.GetComponentInChildren<EnemyStats_Tentacle>().dead = true;
			T7.GetComponentInChildren<EnemyStats_Tentacle>().idle = false;
			T7.GetComponentInChildren<EnemyStats_Tentacle>().attack = false;
		}
		
		if(!T8dead)
		{
			int rolling; 
			rolling= Random.Range(0,2);
			if(rolling == 1)
			{
				T8.GetComponentInChildren<EnemyStats_Tentacle>().attack = true;
				T8.GetComponentInChildren<EnemyStats_Tentacle>().idle = false;
				numberAttacking = numberAttacking + 1;
			}
			else
			{
				T8.GetComponentInChildren<EnemyStats_Tentacle>().idle = true;
				T8.GetComponentInChildren<EnemyStats_Tentacle>().attack = false;
			}
		}
		else
		if(T8dead)
		{
			T8.GetComponentInChildren<EnemyStats_Tentacle>().dead = true;
			T8.GetComponentInChildren<EnemyStats_Tentacle>().idle = false;
			T8.GetComponentInChildren<EnemyStats_Tentacle>().attack = false;
		}
		// With no attackers chosen, rollfailed makes Update call roll again on each following
		// frame until at least one living tentacle attacks.
		if(numberAttacking == 0)
		{
			rollfailed = true;
		}
		else
		if(numberAttacking > 0)
		{
			rollfailed = false;
		}
	}
}
