/*
 * Holds new-game defaults for the player's saved progress and writes them to PlayerPrefs. Awake
 * resets every field to its starting value, then seeds only the six stat keys that are missing, so
 * an existing save keeps its stats. DeleteGame overwrites the full set of keys with these
 * defaults, clears story progress, and reloads the current scene so everything reads the fresh
 * values.
 */
using UnityEngine;
using System.Collections.Generic; // Required when Using Dictionaries.
using System.Xml; // Required when using XML.

public class MasterSave : MonoBehaviour {


    public int PlayerEXP;
    public int PlayerLevel = 1;
    public float EXPmod = 1;
    public int MaxHP = 100;
    public int StrengthMod = 1;
    public int MaxMana = 10;
    public int UpgradePoints =0;
    public int PointCost = 50;
    public int HighestLevelCompleted;
    public int Keys;
    public int BossKeys;
    public int Gold;
    /// <summary>
    /// The starting gear IDs are the first entry of each MasterEquipment category: 11 for the
    /// sword, 31 for the helmet and 21 for the shield.
    /// </summary>
    public int SwordID = 11;
    public int HelmetID = 31;
    public int ShieldID = 21;
    public int Fireball;
    public int Firewave;
    public int Heal;
    public int MageLight;
    public int HammerOfLight;
    public int Hawk;
    public int BloodBoil;
    public int Bubble;
    public int IceBolt;
	// Use this for initialization
	void Awake () {
        PlayerLevel = 1;
        PlayerEXP = 0;
        EXPmod = 1;
        MaxHP = 100;
        StrengthMod = 1;
        MaxMana = 10;
        UpgradePoints = 0;
        // Awake sets 25, replacing the initializer of 50 and any inspector value, so 25 is the
        // cost that gets saved.
        PointCost = 25;
        HighestLevelCompleted = 0;
        Keys = 0;
        BossKeys = 0;
        Gold = 0;
        SwordID = 11;
        HelmetID = 31;
        ShieldID = 21;
        Fireball = 0;
        Firewave = 0;
        Heal = 0;
        MageLight = 0;
        HammerOfLight = 0;
        Hawk = 0;
        BloodBoil = 0;
        Bubble = 0;
        IceBolt = 0;
        // Each key is seeded only when absent; values already stored are never overwritten here.
        if (!PlayerPrefs.HasKey("MaxHP"))
        {
            PlayerPrefs.SetInt("MaxHP", MaxHP);
        }
        if (!PlayerPrefs.HasKey("MaxMana"))
        {
            PlayerPrefs.SetInt("MaxMana", MaxMana);
        }
        if (!PlayerPrefs.HasKey("PointCost"))
        {
            PlayerPrefs.SetInt("PointCost", PointCost);
        }
        if (!PlayerPrefs.HasKey("PlayerLevel"))
        {
            PlayerPrefs.SetInt("PlayerLevel", PlayerLevel);
        }
        if (!PlayerPrefs.HasKey("EXPmod"))
        {
            PlayerPrefs.SetFloat("EXPmod", EXPmod);
        }
        if (!PlayerPrefs.HasKey("StrengthMod"))
        {
            PlayerPrefs.SetInt("StrengthMod", StrengthMod);
        }
	}
    public void DeleteGame()
    {
        // SendMessage reaches DeleteHighest on components of this same object, such as
        // StoryCompletion, so its in-memory value is zeroed before the reload. The saved key is
        // zeroed further down.
        gameObject.SendMessage("DeleteHighest");
        PlayerPrefs.SetInt("PlayerLevel", PlayerLevel);
        PlayerPrefs.SetInt("PlayerEXP", PlayerEXP);
        PlayerPrefs.SetFloat("EXPmod", EXPmod);
        PlayerPrefs.SetInt("MaxHP", MaxHP);
        PlayerPrefs.SetInt("StrengthMod", StrengthMod);
        PlayerPrefs.SetInt("MaxMana", MaxMana);
        PlayerPrefs.SetInt("UpgradePoints", UpgradePoints);
        PlayerPrefs.SetInt("PointCost", PointCost);
        PlayerPrefs.SetInt("HighestLevelCompleted", 0);
        PlayerPrefs.SetInt("Keys", Keys);
        PlayerPrefs.SetInt("BossKeys", BossKeys);
        PlayerPrefs.SetInt("Gold", Gold);
        PlayerPrefs.SetInt("SwordID", SwordID);
        PlayerPrefs.SetInt("HelmetID", HelmetID);
        PlayerPrefs.SetInt("ShieldID", ShieldID);
        PlayerPrefs.SetInt("Fireball", Fireball);
        PlayerPrefs.SetInt("Firewave", Firewave);
        // The stored key names for these spells are MinorHeal and BloodArea, not the field names,
        // so code that reads them must use those strings.
        PlayerPrefs.SetInt("MinorHeal", Heal);
        PlayerPrefs.SetInt("MageLight", MageLight);
        PlayerPrefs.SetInt("HammerOfLight", HammerOfLight);
        PlayerPrefs.SetInt("BloodArea", BloodBoil);
        PlayerPrefs.SetInt("Hawk", Hawk);
        PlayerPrefs.SetInt("Bubble", Bubble);
        PlayerPrefs.SetInt("IceBolt", IceBolt);
        // Reloading the current scene makes every component start again from the defaults just
        // written.
        Application.LoadLevel(Application.loadedLevel);
    }
}
