/*
 * Holds the player's equipped sword, shield and helmet as numeric IDs. Each ID is turned into
 * stats copied from the MasterEquipment component, an index into a model array and, for swords, a
 * hit box size, and the matching model is shown. Start loads the IDs from PlayerPrefs (with
 * defaults) and builds all three slots, and save writes the IDs back. Equipping into a filled slot
 * pauses the game and opens an accept/decline prompt. The choice arrives through the public accept
 * and decline flags, which Update polls every frame while it also recomputes TotalDamage and
 * TotalDefense.
 */
using UnityEngine;

public class PlayerEquipment : MonoBehaviour {
	/// <summary>
	/// Found in Start; CreateSwordStats writes its doubleexp flag, so Start must assign it before
	/// the first Create call.
	/// </summary>
	public PlayerStats Pstat;
	/// <summary>
	/// Source of every item stat copied below, found through the GameManager tag in Start.
	/// </summary>
	public MasterEquipment Master;
	public GameObject LevelManager;
	/// <summary>
	/// Not looked up in Start, so it must be assigned in the inspector before CreateSwordStats
	/// resizes it.
	/// </summary>
	public BoxCollider PlayerHitBox;
	/// <summary>
	/// The three hit box sizes differ only in depth (2.2, 2.7, 3.2); they are set in Start before
	/// the first CreateSwordStats call reads them.
	/// </summary>
	Vector3 NormalRange;
	Vector3 MidRange;
	Vector3 ExtendedRange;

	//Equipment overview
	public int SwordID;
	/// <summary>
	/// The code below groups IDs by leading digit: swords 11 to 113, shields 21 to 212, helmets 31
	/// to 310. The Equip methods treat 0 as an empty slot.
	/// </summary>
	public int HelmetID;
	public int ShieldID;

	//temp item names
	public string SwordName;
	public string HelmetName;
	public string ShieldName;

	//item model nunbers
	public int ModelNumberS;
	/// <summary>
	/// These are indexes into the model arrays below, not item IDs; each Equip*Model method
	/// activates only the object at that index.
	/// </summary>
	public int ModelNumberH;
	public int ModelNumberSh;

	//item model objects arrays
	public GameObject[] SwordModels;
	public GameObject[] HelmetModels;
	public GameObject[] ShieldModels;

	//item stats
	public int BaseDamage;
	public string ElementS;
	public int BoostS;
	public int BaseDefH;
	public string ElementH;
	public int BoostH;
	public int BaseDefS;
	
	/// <summary>
	/// Both totals are rewritten in every Update from the item stats, so a value written from
	/// elsewhere lasts at most one frame.
	/// </summary>
	public int TotalDamage;
	public int TotalDefense;

	//accept/decline things

	public GUITexture Accept;

	public GUITexture Decline;
	public GUITexture Background;
	public GUITexture MysterySword;
	public GUITexture MysteryShield;
	public GUITexture MysteryHelmet;
	public GUIText Text;
	public bool madedecision;
	/// <summary>
	/// Set from outside this class; Update acts on them only while one of the accepting flags is
	/// also true.
	/// </summary>
	public bool accept;
	public bool decline;
	/// <summary>
	/// IDs offered by the open prompt, held until an accept copies the matching one into its slot.
	/// </summary>
	public int tempsword;
	public int tempshield;
	public int temphelm;
	/// <summary>
	/// The Accept* methods set exactly one of these three, telling Update which slot the pending
	/// choice applies to.
	/// </summary>
	public bool acceptingsword;
	public bool acceptingshield;
	public bool acceptinghelmet;

	/// <summary>
	/// This class reads these names into prompt and log text but never assigns them itself.
	/// </summary>
	public string Swordname;
	public string Shieldname;
	public string Helmetname;
	
	// Use this for initialization
	void Start () {
		// If no object carries one of these tags, the lookup yields null and the chained member
		// access throws.
		Master = GameObject.FindGameObjectWithTag("GameManager").GetComponent<MasterEquipment>();
		Pstat = gameObject.GetComponent<PlayerStats>();


		// These GUI pieces are found once here; the Accept* methods show them and Update hides
		// them again.
		Accept =  GameObject.FindGameObjectWithTag("ABUTTON").guiTexture;
		Decline =  GameObject.FindGameObjectWithTag("DBUTTON").guiTexture;
		Background =  GameObject.FindGameObjectWithTag("ADBACK").guiTexture;
		Text = GameObject.FindGameObjectWithTag("ADTXT").guiText;
		MysterySword = GameObject.FindGameObjectWithTag("?S").guiTexture;
		MysteryShield  = GameObject.FindGameObjectWithTag("?Sh").guiTexture;
		MysteryHelmet  = GameObject.FindGameObjectWithTag("?H").guiTexture;
		// These must be set before the Create calls below, since CreateSwordStats copies one of
		// them into the hit box.
		NormalRange = new Vector3(1,4,2.2f);
		ExtendedRange = new Vector3(1,4,3.2f);
		MidRange = new Vector3(1,4,2.7f);
		LevelManager = GameObject.FindGameObjectWithTag("LevelManager");

		//prefs
		if(!PlayerPrefs.HasKey("SwordID")){
			PlayerPrefs.SetInt("SwordID",11);
			SwordID = PlayerPrefs.GetInt("SwordID");
		}
		if(PlayerPrefs.HasKey("SwordID")){
			SwordID = PlayerPrefs.GetInt("SwordID");
		}
		// Same pattern for the helmet slot, with a default of 31.
		if(!PlayerPrefs.HasKey("HelmetID")){
			PlayerPrefs.SetInt("HelmetID",31);
			HelmetID = PlayerPrefs.GetInt("HelmetID");
		}
		if(PlayerPrefs.HasKey("HelmetID")){
			HelmetID = PlayerPrefs.GetInt("HelmetID");
		}
		// Same pattern for the shield slot, with a default of 21.
		if(!PlayerPrefs.HasKey("ShieldID")){
			PlayerPrefs.SetInt("ShieldID",21);
			ShieldID = PlayerPrefs.GetInt("ShieldID");
		}
		if(PlayerPrefs.HasKey("ShieldID")){
			ShieldID = PlayerPrefs.GetInt("ShieldID");
		}
		// Runs after Master, Pstat and the ranges are set, because each Create method reads them.
		CreateSwordStats();
		CreateShieldStats();
		CreateHelmetStats();
	}
	/// <summary>
	/// Compares SwordID with each known ID in turn. For example, 13 gives model 3, the LongSword
	/// stats and the 2.7-deep hit box. An unmatched ID leaves every sword field and the hit box as
	/// they were.
	/// </summary>
	public void CreateSwordStats(){
			if(SwordID == 11)
			{
				ModelNumberS = 1;
			// Only ID 11 turns doubleexp on; every other listed sword turns it off, so swapping
			// away from 11 clears it.
			Pstat.doubleexp = true;
				BaseDamage = Master.WoodenSwordDam;
				ElementS = Master.WoodenSwordElement;
				BoostS = Master.WoodenSwordBoost;
			PlayerHitBox.size = NormalRange;
			}
			if(SwordID == 12)
			{
				ModelNumberS = 2;
			Pstat.doubleexp = false;
				BaseDamage = Master.ShortSwordDam; 
				ElementS = Master.ShortSwordElement;
				BoostS = Master.ShortSwordBoost;
			PlayerHitBox.size = NormalRange;
			}
			if(SwordID == 13)
			{
				ModelNumberS = 3;
			Pstat.doubleexp = false;
				BaseDamage = Master.LongSwordDam;
				ElementS = Master.LongSwordElement;
				BoostS = Master.LongSwordBoost;
			// IDs 13 to 16 use the mid hit box; 17, 111 and 112 use the extended one; the rest use
			// the normal one.
			PlayerHitBox.size = MidRange;
			}
			if(SwordID == 14)
			{
				ModelNumberS = 4;
			Pstat.doubleexp = false;
				BaseDamage = Master.KatanaDam; 
				ElementS = Master.KatanaElement;
				BoostS = Master.KatanaBoost;
			PlayerHitBox.size = MidRange;
			}
			if(SwordID == 15)
			{
				ModelNumberS = 5;
			Pstat.doubleexp = false;
				BaseDamage = Master.KuzKatanaDam; 
				ElementS = Master.KuzKatanaElement;
				BoostS = Master.KuzKatanaBoost;
			PlayerHitBox.size = MidRange;
			}
			if(SwordID == 16)
			{
				ModelNumberS = 6;
			Pstat.doubleexp = false;
				BaseDamage = Master.CleaverDam; 
				ElementS = Master.CleaverElement;
				BoostS = Master.CleaverBoost;
			PlayerHitBox.size = MidRange;
			}
			if(SwordID == 17)
			{
				ModelNumberS = 7;
			Pstat.doubleexp = false;
				BaseDamage = Master.ChickenDam;
				ElementS = Master.ChickenElement;
				BoostS = Master.ChickenBoost;
			PlayerHitBox.size = ExtendedRange;
			}
			if(SwordID == 18)
			{
				ModelNumberS = 8;
			Pstat.doubleexp = false;
				BaseDamage = Master.MaceDam;
				ElementS = Master.MaceElement;
				BoostS = Master.MaceBoost;
			PlayerHitBox.size = NormalRange;
			}
			if(SwordID == 19)
			{
				ModelNumberS = 9;
			Pstat.doubleexp = false;
				BaseDamage = Master.BallofBCDam; 
				ElementS = Master.BallofBCElement;
				BoostS = Master.BallofBCBoost;
			PlayerHitBox.size = NormalRange;
			}
			if(SwordID == 110)
			{
				ModelNumberS = 10;
			Pstat.doubleexp = false;
				BaseDamage = Master.AxeDam;
				ElementS = Master.AxeElement;
				BoostS = Master.AxeBoost;
			PlayerHitBox.size = NormalRange;
			}
			if(SwordID == 111)
			{
				ModelNumberS = 11;
			Pstat.doubleexp = false;
				BaseDamage = Master.MaulDam;
				ElementS = Master.MaulElement;
				BoostS = Master.MaulBoost;
			PlayerHitBox.size = ExtendedRange;
			}
			if(SwordID == 112)
			{
				ModelNumberS = 12;
			Pstat.doubleexp = false;
				BaseDamage = Master.KittenKillerDam;
				ElementS = Master.KittenKillerElement;
				BoostS = Master.KittenKillerBoost;
			PlayerHitBox.size = ExtendedRange;
			}
			if(SwordID == 113)
			{
				ModelNumberS = 13;
			Pstat.doubleexp = false;
				BaseDamage = Master.FireStaffDam;
				ElementS = Master.FireStaffElement;
				BoostS = Master.FireStaffBoost;
			PlayerHitBox.size = NormalRange;
			}
		// Runs even when no ID matched, re-showing the model for whatever ModelNumberS already
		// held.
		EquipSwordModel();
	}
	/// <summary>
	/// Shields set only base defense and a model index. The indexes do not follow ID order: 21 maps
	/// to 2, 22 to 1, 210 to 11 and 211 to 10.
	/// </summary>
	public void CreateShieldStats(){
		if(ShieldID == 21)
		{
			ModelNumberSh = 2;
			BaseDefS = Master.WSEdef;
		}
		if(ShieldID == 22)
		{
			ModelNumberSh = 1;
			BaseDefS = Master.BasicShielddef;
		}
		if(ShieldID == 23)
		{
			ModelNumberSh = 3;
			BaseDefS = Master.DecentShielddef;
		}
		if(ShieldID == 24)
		{
			ModelNumberSh = 4;
			BaseDefS = Master.MagicShielddef;
		}
		if(ShieldID == 25)
		{
			ModelNumberSh = 5;
			BaseDefS = Master.ConeShielddef;
		}
		if(ShieldID == 26)
		{
			ModelNumberSh = 6;
			BaseDefS = Master.ChocoShielddef;
		}
		if(ShieldID == 27)
		{
			ModelNumberSh = 7;
			BaseDefS = Master.GoldenTroydef;
		}
		if(ShieldID == 28)
		{
			ModelNumberSh = 8;
			BaseDefS = Master.Sundef;
		}
		if(ShieldID == 29)
		{
			ModelNumberSh = 9;
			BaseDefS = Master.BlueKitedef;
		}
		if(ShieldID == 210)
		{
			ModelNumberSh = 11;
			BaseDefS = Master.RedKitedef;
		}
		if(ShieldID == 211)
		{
			ModelNumberSh = 10;
			BaseDefS = Master.BlackKitedef;
		}
		if(ShieldID == 212)
		{
			ModelNumberSh = 12;
			BaseDefS = Master.Spartandef;
		}
		EquipShieldModel();
	}
	/// <summary>
	/// Helmets set defense, element and a boost that feeds TotalDamage. 31 maps to model 2 and 32
	/// to model 1. ID 310 is also the value PlayerHPandMana.Update checks for its mana
	/// regeneration.
	/// </summary>
	public void CreateHelmetStats(){
		if(HelmetID == 31)
		{
			ModelNumberH = 2;
			BaseDefH = Master.DentedPOCdef;
			ElementH = Master.DentedPOCElement;
			BoostH = Master.DentedPOCboost;
		}
		if(HelmetID == 32)
		{
			ModelNumberH = 1;
			BaseDefH = Master.KnightTdef;
			ElementH = Master.KnightTElement;
			BoostH = Master.KnightTboost;
		}
		if(HelmetID == 33)
		{
			ModelNumberH = 3;
			BaseDefH = Master.AHelmentdef;
			ElementH =  Master.AHelmentElement;
			BoostH = Master.AHelmentboost;
		}
		if(HelmetID == 34)
		{
			ModelNumberH = 4;
			BaseDefH =  Master.HoIPdef;
			ElementH = Master.HoIPElement;
			BoostH = Master.HoIPboost;
		}
		if(HelmetID == 35)
		{
			ModelNumberH = 5;
			BaseDefH =  Master.OctoHelmdef;
			ElementH =  Master.OctoHelmElement;
			BoostH = Master.OctoHelmboost;
		}
		if(HelmetID == 36)
		{
			ModelNumberH = 6;
			BaseDefH =  Master.Bandanadef;
			ElementH =  Master.BandanaElement;
			BoostH =  Master.Bandanaboost;
		}
		if(HelmetID == 37)
		{
			ModelNumberH = 7;
			BaseDefH =  Master.ConeHelmdef;
			ElementH =  Master.ConeHelmElement;
			BoostH =  Master.ConeHelmboost;
		}
		if(HelmetID == 38)
		{
			ModelNumberH = 8;
			BaseDefH =  Master.Gogglesdef;
			ElementH =  Master.GogglesElement;
			BoostH =  Master.Gogglesboost;
		}
		if(HelmetID == 39)
		{
			ModelNumberH = 9;
			BaseDefH =  Master.spikeHelmdef;
			ElementH =  Master.spikeHelmElement;
			BoostH =  Master.spikeHelmboost;
		}
		if(HelmetID == 310)
		{
			ModelNumberH = 10;
			BaseDefH =  Master.wizardhatdef;
			ElementH =  Master.wizardhatElement;
			BoostH =  Master.wizardhatboost;
		}
		EquipHelmetModel();
	}

	//model related things
	void EquipSwordModel()
	{
		// Enables only the entry at ModelNumberS and disables all others. With 14 models and index
		// 3, one model is shown and 13 are hidden. An index at or past Length hides every model. A
		// null entry throws partway through.
		for(int i = 0;i<SwordModels.Length;i++)
		{
			if(i != ModelNumberS)
			{
				SwordModels[i].SetActive(false);
			}
			else if(i == ModelNumberS)
			{
				SwordModels[i].SetActive(true);
			}
		}
	}
	void EquipShieldModel()
	{
		for(int i = 0;i<ShieldModels.Length;i++)
		{
			if(i != ModelNumberSh)
			{
				ShieldModels[i].SetActive(false);
			}
			else if(i == ModelNumberSh)
			{
				ShieldModels[i].SetActive(true);
			}
		}
	}
	void EquipHelmetModel()
	{
		for(int i = 0;i<HelmetModels.Length;i++)
		{
			if(i != ModelNumberH)
			{
				HelmetModels[i].SetActive(false);
			}
			else if(i == ModelNumberH)
			{
				HelmetModels[i].SetActive(true);
			}
		}
	}

	//equipping itmes
	public void EquipSword(int num)
	{
		// An empty slot is filled at once with no prompt. Because Start defaults to 11, SwordID is
		// 0 here only if 0 was saved.
		if(SwordID == 0)
		{
			SwordID = num;
			CreateSwordStats();
		}
		else if(SwordID != 0) 
		{
			AcceptSword(num);
		}
	}
	/// <summary>
	/// Same rule as EquipSword, for the shield slot.
	/// </summary>
	public void EquipShield(int num2)
	{
		if(ShieldID == 0)
		{
			ShieldID = num2;
			CreateShieldStats();
		}
		else if (ShieldID != 0)
		{
			AcceptShield(num2);
		}
	}
	/// <summary>
	/// Same rule as EquipSword, for the helmet slot.
	/// </summary>
	public void EquipHelmet(int num3)
	{
		if(HelmetID == 0)
		{
			HelmetID = num3;
			CreateHelmetStats();
		}
		else if(HelmetID != 0)
		{
			AcceptHelmet(num3);
		}
	}




	//attemts to accept

	void AcceptSword (int sID)
	{
		// Clears both flags so a choice left from an earlier prompt is not applied to this one.
		accept = false;
		decline = false;
		// Time.timeScale 0 freezes time-based play but Update still runs, so the poll there can
		// still pick up the player's choice.
		Time.timeScale = 0;
		// Blocks the pause menu while the prompt is open; Update re-allows it when the prompt
		// closes.
		LevelManager.GetComponent<LevelManager>().pauseallowed = false;
		Background.GetComponent<GUITexture>().enabled = true;
		Accept.GetComponent<GUITexture>().enabled = true;
		Decline.GetComponent<GUITexture>().enabled = true;
		Text.GetComponent<GUIText>().enabled = true;
		// Only the sword's image is shown here, but Update hides all three images when it closes
		// the prompt.
		MysterySword.GetComponent<GUITexture>().enabled = true;

		// Any return value is discarded; the prompt text reads the Swordname field instead.
		Master.GetSwordName(sID);

		tempsword = sID;
		Text.GetComponent<GUIText>().text = "This weapon is called \n"+Swordname+"\n will you equip it?";
		acceptingsword = true;
		acceptingshield = false;
		acceptinghelmet = false;
	}
	void AcceptShield(int shID)
	{
		accept = false;
		decline = false;
		Time.timeScale = 0;
		LevelManager.GetComponent<LevelManager>().pauseallowed = false;
		Background.GetComponent<GUITexture>().enabled = true;
		Accept.GetComponent<GUITexture>().enabled = true;
		Decline.GetComponent<GUITexture>().enabled = true;
		Text.GetComponent<GUIText>().enabled = true;
		MysteryShield.GetComponent<GUITexture>().enabled = true;

		Master.GetShieldName(shID);

		// Same steps as AcceptSword, with the shield image, name and pending ID.
		tempshield = shID;
		Text.GetComponent<GUIText>().text = "This shield is called \n"+Shieldname+"\n will you equip it?";
		acceptingsword = false;
		acceptingshield = true;
		acceptinghelmet = false;
	}
	void AcceptHelmet(int hID)
	{
		accept = false;
		decline = false;
		Time.timeScale = 0;
		LevelManager.GetComponent<LevelManager>().pauseallowed = false;
		Background.GetComponent<GUITexture>().enabled = true;
		Accept.GetComponent<GUITexture>().enabled = true;
		Decline.GetComponent<GUITexture>().enabled = true;
		Text.GetComponent<GUIText>().enabled = true;
		MysteryHelmet.GetComponent<GUITexture>().enabled = true;

		Master.GetHelmetName(hID);

		// Same steps as AcceptSword, with the helmet image, name and pending ID.
		temphelm = hID;
		Text.GetComponent<GUIText>().text = "This helmet is called \n"+Helmetname+"\n will you equip it?";
		acceptingsword = false;
		acceptingshield = false;
		acceptinghelmet = true;
	}


	public void save()
	{
		// Writes to the same keys Start reads, so the next Start restores these items.
		PlayerPrefs.SetInt("SwordID",SwordID);
		PlayerPrefs.SetInt("HelmetID",HelmetID);
		PlayerPrefs.SetInt("ShieldID",ShieldID);
	}


	
	// Update is called once per frame
	void Update () {
		//figure out the total damage recieved from weapon atlhough the actual attacking is done in the player attack script
		TotalDamage = BaseDamage + BoostS + BoostH;
		// TotalDamage adds both boosts to the sword's base, for example 5 + 2 + 1 = 8. Defense
		// sums only the two base values, so the helmet boost counts only toward damage.
		TotalDefense = BaseDefS + BaseDefH;

		//figure out what the player chose from new item buttons
		if(accept == true)
		{
			// Accepting copies the pending ID into the slot and rebuilds its stats and model. It
			// then logs the change, adds 1 gold, unpauses and hides the prompt.
			if(acceptingsword == true)
			{
				SwordID = tempsword;
				CreateSwordStats();
				// If no object has the Log tag, temp is null and the next call throws before the
				// prompt is closed.
				GameObject temp = GameObject.FindGameObjectWithTag("Log");
				temp.SendMessage("AddLog","Sold a weapon +1 gold.");
				gameObject.GetComponent<PlayerStats>().Gold+=1;

				accept = false;
				decline = false;
				// Restores normal time and re-allows pausing, undoing what the Accept* method set.
				Time.timeScale = 1;
				LevelManager.GetComponent<LevelManager>().pauseallowed = true;
				Background.GetComponent<GUITexture>().enabled = false;
				Accept.GetComponent<GUITexture>().enabled = false;
				Decline.GetComponent<GUITexture>().enabled = false;
				MysterySword.GetComponent<GUITexture>().enabled = false;
				MysteryShield.GetComponent<GUITexture>().enabled = false;
				MysteryHelmet.GetComponent<GUITexture>().enabled = false;
				Text.GetComponent<GUIText>().enabled = false;
				// Clearing all three flags also stops the shield and helmet branches below from
				// running in this same frame.
				acceptingsword = false;
				acceptingshield = false;
				acceptinghelmet = false;
			}
			if(acceptingshield == true)
			{
				ShieldID = tempshield;
				CreateShieldStats();
				GameObject temp = GameObject.FindGameObjectWithTag("Log");
				temp.SendMessage("AddLog","Sold a shield +1 gold.");
				gameObject.GetComponent<PlayerStats>().Gold+=1;

				accept = false;
				decline = false;
				Time.timeScale = 1;
				LevelManager.GetComponent<LevelManager>().pauseallowed = true;
				Background.GetComponent<GUITexture>().enabled = false;
				Accept.GetComponent<GUITexture>().enabled = false;
				Decline.GetComponent<GUITexture>().enabled = false;
				MysterySword.GetComponent<GUITexture>().enabled = false;
				MysteryShield.GetComponent<GUITexture>().enabled = false;
				MysteryHelmet.GetComponent<GUITexture>().enabled = false;
				Text.GetComponent<GUIText>().enabled = false;
				acceptingsword = false;
				acceptingshield = false;
				acceptinghelmet = false;
			}
			if(acceptinghelmet == true)
			{
				HelmetID = temphelm;
				CreateHelmetStats();
				GameObject temp = GameObject.FindGameObjectWithTag("Log");
				temp.SendMessage("AddLog","Sold a helmet +1 gold.");
				gameObject.GetComponent<PlayerStats>().Gold+=1;

				accept = false;
				decline = false;
				Time.timeScale = 1;
				LevelManager.GetComponent<LevelManager>().pauseallowed = true;
				Background.GetComponent<GUITexture>().enabled = false;
				Accept.GetComponent<GUITexture>().enabled = false;
				Decline.GetComponent<GUITexture>().enabled = false;
				MysterySword.GetComponent<GUITexture>().enabled = false;
				MysteryShield.GetComponent<GUITexture>().enabled = false;
				MysteryHelmet.GetComponent<GUITexture>().enabled = false;
				Text.GetComponent<GUIText>().enabled = false;
				acceptingsword = false;
				acceptingshield = false;
				acceptinghelmet = false;
			}
		}
		// Declining keeps the current item and drops the pending ID. It adds 1 gold, logs the
		// declined item's name and closes the prompt the same way as accepting.
		if(decline == true)
		{
				if(acceptingsword == true)
				{
					gameObject.GetComponent<PlayerStats>().Gold+=1; 
					GameObject temp = GameObject.FindGameObjectWithTag("Log");
					// Uses the same Swordname value the prompt showed.
					temp.SendMessage("AddLog","Sold "+Swordname+" +1 gold.");
					accept = false;
					decline = false;
					Time.timeScale = 1;
					LevelManager.GetComponent<LevelManager>().pauseallowed = true;
				Background.GetComponent<GUITexture>().enabled = false;
				Accept.GetComponent<GUITexture>().enabled = false;
				Decline.GetComponent<GUITexture>().enabled = false;
				MysterySword.GetComponent<GUITexture>().enabled = false;
				MysteryShield.GetComponent<GUITexture>().enabled = false;
				MysteryHelmet.GetComponent<GUITexture>().enabled = false;
					Text.GetComponent<GUIText>().enabled = false;
					acceptingsword = false;
					acceptingshield = false;
					acceptinghelmet = false;
				}
				if(acceptingshield == true)
				{
					gameObject.GetComponent<PlayerStats>().Gold+=1; 
					GameObject temp = GameObject.FindGameObjectWithTag("Log");
					// Same close-down as the sword branch, logging the declined shield's name.
					temp.SendMessage("AddLog","Sold "+Shieldname+" +1 gold.");
					accept = false;
					decline = false;
					Time.timeScale = 1;
					LevelManager.GetComponent<LevelManager>().pauseallowed = true;
				Background.GetComponent<GUITexture>().enabled = false;
				Accept.GetComponent<GUITexture>().enabled = false;
				Decline.GetComponent<GUITexture>().enabled = false;
				MysterySword.GetComponent<GUITexture>().enabled = false;
				MysteryShield.GetComponent<GUITexture>().enabled = false;
				MysteryHelmet.GetComponent<GUITexture>().enabled = false;
					Text.GetComponent<GUIText>().enabled = false;
					acceptingsword = false;
					acceptingshield = false;
					acceptinghelmet = false;
				}
				if(acceptinghelmet == true)
				{
					gameObject.GetComponent<PlayerStats>().Gold+=1; 
					GameObject temp = GameObject.FindGameObjectWithTag("Log");
					// Same close-down as the sword branch, logging the declined helmet's name.
					temp.SendMessage("AddLog","Sold "+Helmetname+" +1 gold.");
					accept = false;
					decline = false;
					Time.timeScale = 1;
					LevelManager.GetComponent<LevelManager>().pauseallowed = true;
				Background.GetComponent<GUITexture>().enabled = false;
				Accept.GetComponent<GUITexture>().enabled = false;
				Decline.GetComponent<GUITexture>().enabled = false;
				MysterySword.GetComponent<GUITexture>().enabled = false;
				MysteryShield.GetComponent<GUITexture>().enabled = false;
				MysteryHelmet.GetComponent<GUITexture>().enabled = false;
					Text.GetComponent<GUIText>().enabled = false;
					acceptingsword = false;
					acceptingshield = false;
					acceptinghelmet = false;
				}


		}
	}
}
