/*
 * Holds the player's level, experience, gold, keys and base stats. Start loads them from
 * PlayerPrefs and savegame writes them back, also calling PlayerEquipment.save. Start finds the
 * HUD elements by tag, so those tagged objects must exist. Each Update recomputes damage and
 * defence from equipment, refreshes the HUD, picks the experience bar and gold textures, levels up
 * and caps gold. The AddEXP methods only add experience; any level-up happens on the next Update.
 */
using UnityEngine;

public class PlayerStats : MonoBehaviour {

	
	public GameObject GameManager;
	public PlayerEquipment PlayerStuff;

	public int PlayerLevel;
	public int PlayerEXP;

	/// <summary>
	/// Multiplier in the level threshold 100 × PlayerLevel × EXPmod; it grows by 0.1 per level.
	/// </summary>
	private float EXPmod;

	private GUITexture EXPBar;
	public Texture2D[] expvalues;

	public int Health;
	public int MaxHP;
	
	public int TotalDamageFinal;
	public int TotalDef;
	
	public int Mana;
	public int MaxMana;
	
	public int StrengthMod = 1;

	public int UpgradePoints;
	
	public int Keys;
	public int BossKeys;
	public int Gold;
	
	private GUITexture GoldGUI;
	
	public Texture2D[] GoldGUITextures;
	
	private GUIText LVLTXT;
	private GUIText EXPTXT;
	private GUIText GoldTXT;
	
	public bool doubleexp;
	
	void Start(){
	
		PlayerLevel = PlayerPrefs.GetInt("PlayerLevel");
		PlayerEXP = PlayerPrefs.GetInt ("PlayerEXP");
		EXPmod = PlayerPrefs.GetFloat ("EXPmod");
		MaxHP = PlayerPrefs.GetInt ("MaxHP");
		StrengthMod = PlayerPrefs.GetInt ("StrengthMod");
		MaxMana = PlayerPrefs.GetInt ("MaxMana");
		UpgradePoints = PlayerPrefs.GetInt ("UpgradePoints");
		Keys = PlayerPrefs.GetInt ("Keys");
		BossKeys = PlayerPrefs.GetInt ("BossKeys");
		Gold = PlayerPrefs.GetInt ("Gold");
		
		LVLTXT = GameObject.FindGameObjectWithTag ("LVTXT").guiText;
		EXPTXT = GameObject.FindGameObjectWithTag ("EXPTXT").guiText;
		GoldTXT = GameObject.FindGameObjectWithTag ("GTXT").guiText;
		EXPBar = GameObject.FindGameObjectWithTag ("EXPBAR").guiTexture;
		GoldGUI = GameObject.FindGameObjectWithTag ("GoldGUI").guiTexture;
		
		GameManager = GameObject.FindGameObjectWithTag("GameManager");
		PlayerStuff = gameObject.GetComponent<PlayerEquipment>();
		
		// Health and mana start full from the loaded maxima; savegame does not store them.
		Health = MaxHP;
		Mana = MaxMana;
	}
	
	void Update(){
		
		// Recomputed each frame from StrengthMod plus equipment TotalDamage, so PlayerSwordAttack
		// always reads the current value.
		TotalDamageFinal = StrengthMod + PlayerStuff.TotalDamage;
		
		TotalDef = PlayerStuff.TotalDefense;
		
		
	
		LVLTXT.text = "" + PlayerLevel;
		EXPTXT.text = "" + PlayerEXP;
		GoldTXT.text = "" + Gold;
		
		// Example: level 2 with EXPmod 1.1 gives a threshold of 220. At 120 experience the 110
		// check passes and the 132 check fails, so expvalues[5] shows. Later checks overwrite
		// earlier ones, and the array needs 11 entries.
		if(PlayerEXP <  (0.1f) * (100 * PlayerLevel * EXPmod)){EXPBar.texture=expvalues[0];}
		if(PlayerEXP >= (0.1f) * (100 * PlayerLevel * EXPmod)){EXPBar.texture=expvalues[1];}
		if(PlayerEXP >= (0.2f) * (100 * PlayerLevel * EXPmod)){EXPBar.texture=expvalues[2];}
		if(PlayerEXP >= (0.3f) * (100 * PlayerLevel * EXPmod)){EXPBar.texture=expvalues[3];}
		if(PlayerEXP >= (0.4f) * (100 * PlayerLevel * EXPmod)){EXPBar.texture=expvalues[4];}
		if(PlayerEXP >= (0.5f) * (100 * PlayerLevel * EXPmod)){EXPBar.texture=expvalues[5];}
		if(PlayerEXP >= (0.6f) * (100 * PlayerLevel * EXPmod)){EXPBar.texture=expvalues[6];}
		if(PlayerEXP >= (0.7f) * (100 * PlayerLevel * EXPmod)){EXPBar.texture=expvalues[7];}
		if(PlayerEXP >= (0.8f) * (100 * PlayerLevel * EXPmod)){EXPBar.texture=expvalues[8];}
		if(PlayerEXP >= (0.9f) * (100 * PlayerLevel * EXPmod)){EXPBar.texture=expvalues[9];}
		if(PlayerEXP >= (0.99f) * (100 * PlayerLevel * EXPmod)){EXPBar.texture=expvalues[10];}
		
		// Example: reaching 220 resets experience to 0, discarding any excess, and raises the
		// level to 3, EXPmod to 1.2 and UpgradePoints by one. The next threshold is 360, and at
		// most one level is gained per frame.
		if(PlayerEXP >= (100 * PlayerLevel * EXPmod)){PlayerEXP = 0; PlayerLevel += 1; EXPmod += .1f; UpgradePoints +=1;}
		
		// The largest matching tier wins; for example, 250 gold shows GoldGUITextures[2].
		if(Gold < 10){GoldGUI.texture = GoldGUITextures[0];}
		if(Gold > 10){GoldGUI.texture = GoldGUITextures[1];}
		if(Gold > 100){GoldGUI.texture = GoldGUITextures[2];}
		if(Gold > 1000){GoldGUI.texture = GoldGUITextures[3];}
		if(Gold > 5000){GoldGUI.texture = GoldGUITextures[4];}
		
		if(Gold > 99999){Gold = 99999;}
	}
	
	public void AddEXPDirect(int number){
	
		PlayerEXP += number;
	
	}
	
	public void AddEXP(int number){
	
		// With doubleexp the amount doubles before adding, so 15 adds 30.
		if(doubleexp == true){number *= 2; PlayerEXP += number;}
		else if (doubleexp == false){PlayerEXP += number;}
	}
	
	public void savegame(){
	
		PlayerPrefs.SetInt("PlayerLevel",PlayerLevel);
		PlayerPrefs.SetInt("PlayerEXP",PlayerEXP);
		PlayerPrefs.SetFloat("EXPmod",EXPmod);
		PlayerPrefs.SetInt("MaxHP",MaxHP);
		PlayerPrefs.SetInt("StrengthMod",StrengthMod);
		PlayerPrefs.SetInt("MaxMana",MaxMana);
		PlayerPrefs.SetInt ("UpgradePoints", UpgradePoints);
		PlayerPrefs.SetInt ("Keys", Keys);
		PlayerPrefs.SetInt ("BossKeys", BossKeys);
		PlayerPrefs.SetInt ("Gold", Gold);
		
		PlayerStuff.save();
	}
	
	void deletegame(){
	
		GameManager.SendMessage("DeleteGame");
	}
}
