using UnityEngine;

public class LevelingUpPlayerPref : MonoBehaviour {
	public GUIText EXPtxt;
	public GUIText LVLtxt;
	public GUIText DEBUG;
	public int EXP; // do not change, this is for exp use only
	public float EXPmod =1f; // do not change, this in for mod use only
	public int LVL = 1; // do not change, this is for lvl use only
	void Start () {
		
		if(PlayerPrefs.HasKey("exp")){ // this first if statment checks to see if the computer has an exp file existing, if so it sets the game's exp to the pref. if not then it creates one and sets it to 0.
			EXP = PlayerPrefs.GetInt("exp");
		}else{
			PlayerPrefs.SetInt("exp", EXP);
		}
		if(PlayerPrefs.HasKey("lvl")){ // the same thing happens with the lvl, if there isn't one then it create one set at level 1
			LVL = PlayerPrefs.GetInt("lvl");
		}else{
			PlayerPrefs.SetInt("lvl",1);
		}
		EXPmod = 1f + .2f * (LVL - 1); // the multiple isn't saved, so it is worked out again from the lvl: 20% more for each level past 1
	}
	void Update(){
		if(Input.GetKey(KeyCode.UpArrow)){ // for easier testing you can just hold up arrow to gain exp
			// Adds 1 to 45 EXP per frame while held.
			EXP += Random.Range(1,46);
			PlayerPrefs.SetInt("exp",EXP);
		}
		if (Input.GetKeyDown(KeyCode.S)){ // this should always be present so in case of power outage or game crash / freez the exp value will have saved. 
			DEBUG.text = "Saving";
			PlayerPrefs.Save();
		}
		if (Input.GetKeyDown(KeyCode.D)){ // the playerpref deleteall will erase the exp, lvl, and other aspects stored in the computer
			Delete();			
		}
		EXPtxt.text = "Exp = " + PlayerPrefs.GetInt("exp");
		LVLtxt.text = "LV = " + PlayerPrefs.GetInt("lvl");
		// Threshold is 100 times level times EXPmod, e.g. level 2 with mod 1.2 needs 240 EXP; EXP
		// is never reset, so it keeps rising.
		if (PlayerPrefs.GetInt ("exp") >= (100 * PlayerPrefs.GetInt("lvl")*EXPmod)) { //every time you level the multiple will increase by 20%
			LVL++; // once they have enough EXP the LVL increases
			EXPmod +=.2f; // the EXP will need to increase by 20%
			PlayerPrefs.SetInt("lvl", LVL); // sets the replacement for the old lvl which is there helping as part of the higher number
			DEBUG.text = "level up"; // shows a leveling up debug so that the player can see it occur
		}
	
	}
	void Delete(){
		EXP = 0;
		// PlayerPrefs are cleared, then the scene reloads, and Start writes fresh defaults.
		LVL = 0;
		PlayerPrefs.DeleteAll();
		Application.LoadLevel(Application.loadedLevel);
		DEBUG.text = "Delete";
	}
}
