/*
 * Destructible tree with random HP that melee and spell hits lower. At 0, Update spawns a stump, a
 * leaf burst and every DropItem, then removes the tree.
 */
using UnityEngine;

public class TreeScript : MonoBehaviour
{
	public int HP;
	public GameObject treeStump;
	public GameObject leafExplode;
	public Transform leafLP;
	public AudioClip[] hitFX;
	public Transform[] DropLoc;
	public GameObject[] DropItem;
	
	private int Def = 2;
		
	// Use this for initialization
	void Start () 
	{
		// Integer Random.Range excludes 51, so HP is 20 to 50.
		HP = Random.Range(20, 51);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(HP <= 0)
		{
			Instantiate(treeStump,transform.position,leafLP.rotation);
			Instantiate(leafExplode,leafLP.position,Quaternion.identity);
			
			for(int i = 0; i < DropItem.Length; i++)
			{
				// DropItem[i] spawns at DropLoc[i], so DropLoc needs at least as many entries.
				Instantiate(DropItem[i],DropLoc[i].position,DropLoc[i].rotation);
			}
			
			Destroy(gameObject);
		}
	}
	
	public void TakeDamageEnemy(int DAMrecieved)
	{
		// Def 2 absorbs part of each melee hit: 10 damage removes 8 HP, while 2 or less removes
		// none and is logged.
		int finalDAM = DAMrecieved - Def;
		if(finalDAM <= 0)
		{	
			GameObject LogManager = GameObject.FindGameObjectWithTag("Log");
			LogManager.SendMessage("AddLog", "The tree laughs at you");
			finalDAM = 0;
		}
		HP = HP - finalDAM;
		int randomFX = Random.Range(0,hitFX.Length);
		audio.PlayOneShot(hitFX[randomFX]);
	}
	
	public void TakeDamageEnemySpell(int DAMrecievedSpell)
	{
				
		// Spell hits skip Def and play no hit sound.
		int finalDAM = DAMrecievedSpell;
		
		GameObject LogManager = GameObject.FindGameObjectWithTag("Log");
		LogManager.SendMessage("AddLog", "Your spell hit a poor tree");
		HP = HP - finalDAM;
	}
}
