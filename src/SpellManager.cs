/*
 * Spell selector HUD and unlock store. Start finds the HUD text, icon and mana-cost objects by tag
 * and restores each spell's unlocked flag from PlayerPrefs. Update cycles CurrentSpellNumber with
 * the arrow keys or Z and C, and shows the matching icon and cost. UnlockSpell records a first
 * pickup in both the flag and PlayerPrefs, and turns a repeat pickup into gold. Slot numbers 1 to
 * 9 tie the three parts together, and the Num fields hold the same numbers.
 */
using UnityEngine;

public class SpellManager : MonoBehaviour {
	
    public GameObject Player;
	public GUITexture CurrentSpell;
	public GUIText CurrentNumberText;
	/// <summary>
	/// Selected slot: 0 means no spell, and 1 to 9 select the spells in the order of the fields
	/// below.
	/// </summary>
	public int CurrentSpellNumber;
    /// <summary>
    /// Upper bound of the cycle. With the default 3, only slots 0 to 3 can be reached, so later
    /// slots need a larger value set in the inspector.
    /// </summary>
    public int MaxSpells = 3;
	public Texture2D NoSpell;
	/// <summary>
	/// Icon shown when the selected slot's spell is still locked.
	/// </summary>
	public Texture2D lockedSpell;

	public GUIText ManaCost;

	public Texture2D Fireball;
	public int FireballNum = 1;
    public bool FireballUnlocked;

	public Texture2D Firewave;
	public int FirewaveNum = 2;
    public bool FirewaveUnlocked;

	public Texture2D Heal;
	public int HealNum = 3;
	public bool HealUnlocked;

	public Texture2D MageLight;
	public int MageLightNum = 4;
	public bool MageLightUnlocked;

	public Texture2D HammerOfLight;
	public int HammerOfLightNum = 5;
	public bool HammerOfLightUnlocked;

	public Texture2D Hawk;
	public int HawkNum = 6;
	public bool HawkUnlocked;

	public Texture2D BloodArea;
	public int BloodAreaNum = 7;
	public bool BloodAreaUnlocked;

	public Texture2D Bubble;
	public int BubbleNum = 8;
	public bool BubbleUnlocked;

	public Texture2D IceBolt;
	public int IceBolteNum = 9;
	public bool IceBoltUnlocked;

	void Start () {
		CurrentNumberText = GameObject.FindGameObjectWithTag("CurrentSpellText").guiText;
		CurrentSpell = GameObject.FindGameObjectWithTag("CurrentSpell").guiTexture;
		ManaCost = GameObject.FindGameObjectWithTag("ManaCostText").guiText;
		Player = GameObject.FindGameObjectWithTag("Player");


		// Selection always starts empty, whatever was chosen before.
		CurrentSpellNumber = 0;
		CurrentSpell.texture = NoSpell;

        // A PlayerPrefs key holding 1 marks the spell as unlocked; a missing key reads as 0 and
        // leaves the flag at its inspector value. These keys must match the ones UnlockSpell
        // writes, including MinorHeal for Heal.
        if(PlayerPrefs.GetInt("Fireball") == 1) {
           FireballUnlocked = true; 
        }
        if(PlayerPrefs.GetInt("Firewave") == 1) {
           FirewaveUnlocked = true; 
        }
		if(PlayerPrefs.GetInt("MinorHeal") == 1) {
			HealUnlocked = true;
		}
		if(PlayerPrefs.GetInt("MageLight") == 1) {
			MageLightUnlocked = true;
		}
		if(PlayerPrefs.GetInt("HammerOfLight") == 1) {
			HammerOfLightUnlocked = true;
		}
		if(PlayerPrefs.GetInt("Hawk") == 1) {
			HawkUnlocked = true;
		}
		if(PlayerPrefs.GetInt("BloodArea") == 1) {
			BloodAreaUnlocked = true;
		}
		if(PlayerPrefs.GetInt("Bubble") == 1) {
			BubbleUnlocked = true;
		}
		if(PlayerPrefs.GetInt("IceBolt") == 1) {
			IceBoltUnlocked = true;
		}
	}
	
	void Update () {

		// The text is written before this frame's key handling, so a change shows up one frame
		// later.
		CurrentNumberText.text = "" + CurrentSpellNumber;

		if(Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.C)) {

			CurrentSpellNumber++;

			// Wraps forward: with MaxSpells at 3, pressing right at 3 gives 4, which resets to 0.
			if(CurrentSpellNumber > MaxSpells) {
				CurrentSpellNumber = 0;
			}
		}

		if(Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.Z)) {
		
			CurrentSpellNumber--;
		
			// Wraps backward: pressing left at 0 gives -1, which jumps to MaxSpells.
			if(CurrentSpellNumber < 0) {
				CurrentSpellNumber = MaxSpells;
			}
		}

		// Each slot branch sets both the icon and the cost text every frame. A number outside 0 to
		// 9 matches no branch and leaves the last shown values in place.
		if(CurrentSpellNumber == 0) {
			CurrentSpell.texture = NoSpell;
			ManaCost.text = "";
		}

		if(CurrentSpellNumber == 1) {
			if (FireballUnlocked) {
				// Cost strings are display text only; nothing in this class charges mana.
				ManaCost.text = "Cost 2 Mana";
				CurrentSpell.texture = Fireball;
			}else {
				CurrentSpell.texture = lockedSpell;
				ManaCost.text = "";
			}
		}

		if(CurrentSpellNumber == 2) {
			if(FirewaveUnlocked) {
				CurrentSpell.texture = Firewave;
				ManaCost.text = "Cost 5 Mana";
			}else {
				CurrentSpell.texture = lockedSpell;
				ManaCost.text = "";
			}
		}

		if(CurrentSpellNumber == 3) {
			if(HealUnlocked) {
				CurrentSpell.texture = Heal;
				ManaCost.text = "Cost 10 Mana";
			}else {
				CurrentSpell.texture = lockedSpell;
				ManaCost.text = "";
			}
		}

		if(CurrentSpellNumber == 4) {
			if(MageLightUnlocked) {
				CurrentSpell.texture = MageLight;
				ManaCost.text = "Cost 5 Mana";
			}else {
				CurrentSpell.texture = lockedSpell;
				ManaCost.text = "";
			}
		}

		if(CurrentSpellNumber == 5) {
			if(HammerOfLightUnlocked) {
				CurrentSpell.texture = HammerOfLight;
				ManaCost.text = "Cost 25 Mana";
			}else {
				CurrentSpell.texture = lockedSpell;
				ManaCost.text = "";
			}
		}

		if(CurrentSpellNumber == 6) {
			if (HawkUnlocked) {
				CurrentSpell.texture = Hawk;
				ManaCost.text = "Cost 15 Mana";
			}else {
				CurrentSpell.texture = lockedSpell;
				ManaCost.text = "";
			}
		}

		if(CurrentSpellNumber == 7) {
			if (BloodAreaUnlocked) {
				CurrentSpell.texture = BloodArea;
				ManaCost.text = "Cost 30 Mana";
			}else {
				CurrentSpell.texture = lockedSpell;
				ManaCost.text = "";
			}
		}

		if(CurrentSpellNumber == 8) {
			if (BubbleUnlocked) {
				CurrentSpell.texture = Bubble;
				ManaCost.text = "Cost 20 Mana";
			}else {
				CurrentSpell.texture = lockedSpell;
				ManaCost.text = "";
			}
		}

		if(CurrentSpellNumber == 9) {
			if (IceBoltUnlocked) {
				CurrentSpell.texture = IceBolt;
				ManaCost.text = "Cost 8 Mana";
			}else {
				CurrentSpell.texture = lockedSpell;
				ManaCost.text = "";
			}
		}
	}

	/// <summary>
	/// Handles a spell pickup for slot number spnum. A first pickup sets the PlayerPrefs key to 1
	/// and the unlocked flag, so Start restores the spell on the next load, and logs the pickup. A
	/// repeat pickup adds one gold to PlayerStats and logs a sale. Numbers outside 1 to 9 do
	/// nothing.
	/// </summary>
	void UnlockSpell(int spnum) {
		

		// The checks form one else-if chain, so exactly one branch runs for a given spnum.
		if(spnum == 1 && !FireballUnlocked) {
			PlayerPrefs.SetInt("Fireball", 1);
            FireballUnlocked = true;

			GameObject AddLog = GameObject.FindGameObjectWithTag("Log");
			AddLog.SendMessage("AddLog", "Picked up Fireball spell!");
        }else if(spnum == 1 && FireballUnlocked) {
        	// Gold goes to the Player found in Start, so Start must have run before a repeat
        	// pickup arrives.
        	Player.GetComponent<PlayerStats>().Gold++;
			GameObject AddLog = GameObject.FindGameObjectWithTag("Log");
			AddLog.SendMessage("AddLog", "Sold Fireball +1 gold.");
        }else if(spnum == 2 && !FirewaveUnlocked) {
			PlayerPrefs.SetInt("Firewave", 1);
            FirewaveUnlocked = true;

			GameObject AddLog = GameObject.FindGameObjectWithTag("Log");
			AddLog.SendMessage("AddLog", "Picked up Firewave spell!");

        }else if(spnum == 2 && FirewaveUnlocked) {
        	Player.GetComponent<PlayerStats>().Gold++;
			GameObject AddLog = GameObject.FindGameObjectWithTag("Log");
			AddLog.SendMessage("AddLog", "Sold Firewave +1 gold.");
        }else if(spnum == 3 && !HealUnlocked) {
			PlayerPrefs.SetInt("MinorHeal", 1);
            HealUnlocked = true;

			GameObject AddLog = GameObject.FindGameObjectWithTag("Log");
			AddLog.SendMessage("AddLog", "Picked up Minor Heal spell!");
        }else if(spnum == 3 && HealUnlocked) {
        	Player.GetComponent<PlayerStats>().Gold++;
			GameObject AddLog = GameObject.FindGameObjectWithTag("Log");
			AddLog.SendMessage("AddLog", "Sold Minor Heal +1 gold.");
        }else if(spnum == 4 && !MageLightUnlocked) {
			PlayerPrefs.SetInt("MageLight", 1);
            MageLightUnlocked = true;

			GameObject AddLog = GameObject.FindGameObjectWithTag("Log");
			AddLog.SendMessage("AddLog", "Picked up Mage Light spell!");
        }else if(spnum == 4 && MageLightUnlocked) {
        	Player.GetComponent<PlayerStats>().Gold++;
			GameObject AddLog = GameObject.FindGameObjectWithTag("Log");
			AddLog.SendMessage("AddLog", "Sold Mage Light +1 gold.");
        }else if(spnum == 5 && !HammerOfLightUnlocked) {
			PlayerPrefs.SetInt("HammerOfLight", 1);
            HammerOfLightUnlocked = true;

			GameObject AddLog = GameObject.FindGameObjectWithTag("Log");
			AddLog.SendMessage("AddLog", "Picked up Hammer of Light spell!");
        }else if(spnum == 5 && HammerOfLightUnlocked) {
        	Player.GetComponent<PlayerStats>().Gold++;
			GameObject AddLog = GameObject.FindGameObjectWithTag("Log");
			AddLog.SendMessage("AddLog", "Sold Hammer of Light +1 gold.");
        }else if(spnum == 6 && !HawkUnlocked) {
			PlayerPrefs.SetInt("Hawk", 1);
            HawkUnlocked = true;

			GameObject AddLog = GameObject.FindGameObjectWithTag("Log");
			AddLog.SendMessage("AddLog", "Picked up Hawk spell!");
        }else if(spnum == 6 && HawkUnlocked) {
        	Player.GetComponent<PlayerStats>().Gold++;
			GameObject AddLog = GameObject.FindGameObjectWithTag("Log");
			AddLog.SendMessage("AddLog", "Sold Hawk +1 gold.");
        }else if(spnum == 7 && !BloodAreaUnlocked) {
			PlayerPrefs.SetInt("BloodArea", 1);
            BloodAreaUnlocked = true;

			GameObject AddLog = GameObject.FindGameObjectWithTag("Log");
			AddLog.SendMessage("AddLog", "Picked up Blood spell!");
        }else if(spnum == 7 && BloodAreaUnlocked) {
			// Slot 7 is the exception: a repeat Blood pickup only logs a message and gives no
			// gold.
			GameObject AddLog = GameObject.FindGameObjectWithTag("Log");
			AddLog.SendMessage("AddLog", "Gave blood +0 gold.");
        }else if(spnum == 8 && !BubbleUnlocked) {
			PlayerPrefs.SetInt("Bubble", 1);
            BubbleUnlocked = true;

			GameObject AddLog = GameObject.FindGameObjectWithTag("Log");
			AddLog.SendMessage("AddLog", "Picked up Bubble spell!");
        }else if(spnum == 8 && BubbleUnlocked) {
        	Player.GetComponent<PlayerStats>().Gold++;
			GameObject AddLog = GameObject.FindGameObjectWithTag("Log");
			AddLog.SendMessage("AddLog", "Sold Bubble +1 gold.");
        }else if(spnum == 9 && !IceBoltUnlocked) {
			PlayerPrefs.SetInt("IceBolt", 1);
            IceBoltUnlocked = true;

			GameObject AddLog = GameObject.FindGameObjectWithTag("Log");
			AddLog.SendMessage("AddLog", "Picked up Ice Bolt spell!");
        }else if(spnum == 9 && IceBoltUnlocked) {
        	Player.GetComponent<PlayerStats>().Gold++;
			GameObject AddLog = GameObject.FindGameObjectWithTag("Log");
			AddLog.SendMessage("AddLog", "Sold Ice Bolt +1 gold.");
        }

	}
}
