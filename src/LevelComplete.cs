/*
 * On EndLevel, reads the LevelManager's bonus experience, shows it with negatives clamped to zero,
 * disables pausing and sends it to the Player by message; both objects are found by tag and looked
 * up again each frame while missing.
 */
using UnityEngine;

public class LevelComplete : MonoBehaviour {


	public GameObject Player;
	public GameObject LevelManager;
	
	public GUIText BonusExp;
	private int bonus;
	// Use this for initialization
	void Awake () {
		Player = GameObject.FindGameObjectWithTag ("Player");
		LevelManager 	= GameObject.FindGameObjectWithTag ("LevelManager");
	}
	
	void Update () {
		if (LevelManager == null) {
			LevelManager = GameObject.FindGameObjectWithTag ("LevelManager");
		}
		if (Player == null) {
			Player = GameObject.FindGameObjectWithTag ("Player");
		}
		
	}
	
	public void  EndLevel ( bool boss  ){
		
	
		if (boss)
		{
	     // Only boss levels set GoToBook on the child QuitLevel.
	     gameObject.GetComponentInChildren <QuitLevel > ().GoToBook = true;		
		}
		
		bonus = (LevelManager.GetComponent <LevelManager > ().BonusEXP );
		
		// A bonus of -5 is shown and awarded as 0.
		if (bonus >= 0)
		{
		BonusExp.text = ""+bonus;
		}
		else if (bonus < 0)
		{
			bonus = 0;
			BonusExp.text = ""+bonus;
		}
		
		LevelManager.GetComponent <LevelManager >().pauseallowed = false;
		 
		
		Player.SendMessage ("AddEXPDirect",bonus );
	}
	
}
