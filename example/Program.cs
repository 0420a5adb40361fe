// The example: plays the host's part for one fight in a level. It builds in code the objects a
// level scene holds, then plays frames as a player would (walk to the rat, swing, take its bites)
// until the rat dies and drops its loot, and clicks the button that saves and goes to the Map.
// PlayerPrefs are kept in the file PLAYERPREFS_FILE names (by default beside the program).
using System;
using System.Collections.Generic;
using UnityEngine;

static class Program
{
	/// <summary>
	/// The last text printed for each tag, so Frame writes a HUD value or log line only when it
	/// differs from what was shown before.
	/// </summary>
	static readonly Dictionary<string, string> shown = new Dictionary<string, string>();

	/// <summary>
	/// Every new GameObject is registered in the scene as it is constructed, so whatever Make
	/// builds is live until MakePrefab takes it out.
	/// </summary>
	static GameObject Make(string name, string tag, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	static T Add<T>(string name, string tag, GameObject parent = null) where T : Component
	{
		return Make(name, tag, parent).AddComponent<T>();
	}

	/// <summary>
	/// Builds the object and then moves it out of the scene as a prefab. It is then neither woken
	/// nor found by name or tag, and the script that holds it gets a template to Instantiate.
	/// </summary>
	static T Prefab<T>(string name, string tag) where T : Component
	{
		T c = Add<T>(name, tag);
		Host.MakePrefab(c.gameObject);
		return c;
	}

	static AudioClip[] Clips(string name)
	{
		return new[] { new AudioClip { name = name } };
	}

	static void Main()
	{
		// The order sets the level indices, so Level1 is index 2. Stepping once right after the
		// load request lets any level switch done at the end of that frame happen while the scene
		// is still empty, so it destroys none of the objects built below.
		Host.Levels = new[] { "MainMenu", "Map", "Level1" };
		Application.LoadLevel("Level1");
		Host.Step();

		GameObject gm = Make("GameManager", "GameManager");
		gm.AddComponent<MasterEquipment>();
		gm.AddComponent<StoryCompletion>();
		gm.AddComponent<MasterSave>();

		LevelManager lm = Add<LevelManager>("LevelManager", "LevelManager");
		lm.AcceptButton = Prefab<GUITexture>("Accept", "ABUTTON");
		lm.AcceptDeleteText = Prefab<GUIText>("AcceptText", "ADTXT");
		lm.Backdrop = Prefab<GUITexture>("Backdrop", "ADBACK");
		lm.CurrentSpell = Prefab<GUITexture>("CurrentSpell", "CurrentSpell");
		lm.DeclineButton = Prefab<GUITexture>("Decline", "DBUTTON");
		lm.ExpBar = Prefab<GUITexture>("ExpBar", "EXPBAR");
		lm.HelmPickupGUI = Prefab<GUITexture>("HelmPickup", "?H");
		lm.ShieldPickupGUI = Prefab<GUITexture>("ShieldPickup", "?Sh");
		lm.SwordPickupGUI = Prefab<GUITexture>("SwordPickup", "?S");
		lm.Paused = Prefab<GUITexture>("Paused", "Pause");
		lm.DeathQuit = Prefab<GUITexture>("DeathQuit", "DeathQuit");
		// This component is added after the object became a prefab. Instantiate copies every
		// component, so each clone of DeathQuit still carries QuitLevel with QuitWithoutSave set.
		lm.DeathQuit.gameObject.AddComponent<QuitLevel>().QuitWithoutSave = true;
		lm.Log = Add<GUIText>("Log", "Log");
		lm.Log.gameObject.AddComponent<PlayerLog>();
		Host.MakePrefab(lm.Log.gameObject);
		lm.PlayerGold = Add<GUIText>("Gold", "GTXT");
		// The six HUD texts and GoldGUI are children of Gold, so the MakePrefab below takes the
		// whole tree, and one clone of Gold brings all of them along.
		foreach (string tag in new[] { "HPTXT", "MPTXT", "LVTXT", "EXPTXT", "CurrentSpellText", "ManaCostText" })
			Add<GUIText>(tag, tag, lm.PlayerGold.gameObject);
		Add<GUITexture>("GoldGUI", "GoldGUI", lm.PlayerGold.gameObject);
		Host.MakePrefab(lm.PlayerGold.gameObject);
		lm.LevelComplete = Add<GUITexture>("LevelComplete", "LevelComplete");
		// BonusExp points at a child of LevelComplete. When the prefab is cloned, the clone's
		// BonusExp is remapped to the clone's own child, not the prefab's.
		lm.LevelComplete.gameObject.AddComponent<LevelComplete>().BonusExp = Add<GUIText>("Bonus", "Untagged", lm.LevelComplete.gameObject);
		Host.MakePrefab(lm.LevelComplete.gameObject);
		lm.BaseBonus = 5;

		GameObject player = Make("Player", "Player");
		player.AddComponent<CharacterController>();
		player.AddComponent<Animator>();
		player.AddComponent<AudioSource>();
		player.AddComponent<PlayerMovementLayered>();
		PlayerStats stats = player.AddComponent<PlayerStats>();
		stats.expvalues = new Texture2D[11];
		stats.GoldGUITextures = new Texture2D[5];
		PlayerEquipment equipment = player.AddComponent<PlayerEquipment>();
		PlayerHPandMana hp = player.AddComponent<PlayerHPandMana>();
		hp.Hit = Clips("hit");
		hp.Death = Clips("death");
		hp.CharRend = Make("Model", "Untagged", player);
		hp.rig = Make("Rig", "Untagged", player);
		player.AddComponent<SpellManager>();
		CastingSpells casting = player.AddComponent<CastingSpells>();
		casting.CenterOfPlayer = Make("Center", "LPCenter", player).transform;
		casting.FrontOfPlayer = Make("Front", "Untagged", player).transform;
		player.AddComponent<PlayerCollision>();
		Make("AttackPoint", "PlayerAttack", player);
		// One trigger box serves as both the movement script's AttackBox and the equipment's
		// PlayerHitBox, so whatever either script does to it, the other sees.
		BoxCollider swordBox = Add<BoxCollider>("SwordBox", "PlayerSword", player);
		swordBox.isTrigger = true;
		swordBox.gameObject.AddComponent<PlayerSwordAttack>();
		player.GetComponent<PlayerMovementLayered>().AttackBox = swordBox;
		equipment.PlayerHitBox = swordBox;
		equipment.SwordModels = new[] { Make("NoSword", "Untagged", player), Make("WoodenSword", "Untagged", player) };
		equipment.ShieldModels = new[] { Make("NoShield", "Untagged", player), Make("Shield", "Untagged", player), Make("WorstShield", "Untagged", player) };
		equipment.HelmetModels = new[] { Make("NoHelmet", "Untagged", player), Make("Helmet", "Untagged", player), Make("DentedHelmet", "Untagged", player) };

		GameObject potion = Make("Potion", "Untagged");
		potion.AddComponent<PickupTerrainCollide>().speed = 1;
		Add<HPandMPpotions>("HealthPotion", "Untagged", potion).IsAHealthPotion = true;
		// Potion and its HealthPotion child become one prefab, and every drop list below points at
		// it.
		Host.MakePrefab(potion);
		GameObject agent = Make("RatAgent", "Untagged");
		PathAgentComponent path = agent.AddComponent<PathAgentComponent>();
		agent.AddComponent<SteeringAgentComponent>();
		// The rat is a child of the agent, so moving the agent to z = 6 moves the rat too. The
		// player starts at the origin, 6 units away.
		GameObject rat = Make("Rat", "Enemy", agent);
		BoxCollider ratBody = rat.AddComponent<BoxCollider>();
		rat.AddComponent<Animator>();
		rat.AddComponent<AudioSource>();
		EnemyStats ratStats = rat.AddComponent<EnemyStats>();
		ratStats.Name = "Rat";
		ratStats.HP = 6;
		ratStats.DAM = 5;
		ratStats.EXPvalue = 25;
		ratStats.hitFX = Clips("squeak");
		ratStats.Ragdoll = Prefab<Rigidbody>("RatRagdoll", "Untagged").gameObject;
		Transform[] drops = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			EnemyDrops d = Add<EnemyDrops>("Drop" + (i + 1), "Untagged", rat);
			// All three lists share one one-element array, so whichever rarity is rolled, the drop
			// is a potion.
			d.CommonDrops = d.UncommonDrops = d.RareDrops = new[] { potion };
			drops[i] = d.transform;
		}
		ratStats.dLp1 = drops[0];
		ratStats.dLp2 = drops[1];
		ratStats.dLp3 = drops[2];
		EnemyScript_Rat ratScript = rat.AddComponent<EnemyScript_Rat>();
		ratScript.firerate = 1f;
		ratScript.AttackBox = Add<BoxCollider>("Bite", "EnemyBox", rat);
		// The bite box starts off. The loop below delivers a bite only when it finds the box
		// turned on.
		ratScript.AttackBox.enabled = false;
		agent.transform.position = new Vector3(0, 0, 6);

		QuitLevel quit = Add<QuitLevel>("SaveAndQuit", "Untagged");
		quit.LevelCompleteSave = true;

		Console.WriteLine("Level1: the player walks up to a rat and fights it.");
		// The first Frame wakes and starts every live script before any key is pressed.
		Frame();
		Host.Press(KeyCode.W);
		while (Vector3.Distance(player.transform.position, rat.transform.position) > 1.5f) Frame();
		Host.Release(KeyCode.W);
		bool biting = false;
		// At most 20 swings. Once the engine has destroyed the rat, rat compares equal to null,
		// which ends the loop early.
		for (int swing = 0; rat != null && swing < 20; swing++)
		{
			Host.Press(KeyCode.Mouse0);
			Frame();
			// Nothing here plays animation events or detects contacts, so the swing's events and
			// the sword's trigger contact are sent by hand, the contact only while the box is
			// enabled.
			player.SendMessage("playSwing");
			player.SendMessage("turnOnBox");
			if (swordBox.enabled) swordBox.SendMessage("OnTriggerEnter", ratBody);
			Console.WriteLine(string.Format("  {0,5:F2}s  sword hits the rat: rat HP {1}", Time.time, ratStats.HP));
			for (int f = 0; f < 20; f++)
			{
				Frame();
				// biting holds the previous frame's state, so a bite is sent once when the rat's
				// box turns on, not on every frame it stays on. For example, off, on, on, off, on
				// gives two bites.
				if (rat != null && ratScript.AttackBox.enabled && !biting) player.SendMessage("OnTriggerEnter", ratScript.AttackBox);
				biting = rat != null && ratScript.AttackBox.enabled;
			}
			player.SendMessage("turnOffBox");
			Host.Release(KeyCode.Mouse0);
			Frame();
		}
		// One more frame lets any destruction queued during the last swing fall due and happen.
		Frame();
		Console.WriteLine("The rat is gone: ragdoll " + (GameObject.Find("RatRagdoll(Clone)") != null) + ", "
			+ CountClones("Potion(Clone)") + " potions dropped, path request aborted " + path.requestAborted + ", kills " + lm.kills + ".");
		// Clicks the save button as a mouse press would. The Frame after it lets any level load
		// the click asked for take effect, which the last line reports.
		quit.SendMessage("OnMouseDown");
		Frame();
		Console.WriteLine("Saved: PlayerLevel " + PlayerPrefs.GetInt("PlayerLevel") + ", PlayerEXP " + PlayerPrefs.GetInt("PlayerEXP")
			+ ", Gold " + PlayerPrefs.GetInt("Gold") + ", SwordID " + PlayerPrefs.GetInt("SwordID"));
		Console.WriteLine("Loaded level: " + Application.loadedLevelName + " (index " + Application.loadedLevel + ")");
		Application.Quit();
	}

	/// <summary>
	/// Find gives only the first match, so each clone it finds is renamed to drop it from the next
	/// search. The count thus covers every active clone, and those clones keep the new name
	/// afterwards.
	/// </summary>
	static int CountClones(string name)
	{
		int n = 0;
		for (GameObject go = GameObject.Find(name); go != null; go = GameObject.Find(name))
		{
			go.name = "counted";
			n++;
		}
		return n;
	}

	/// <summary>
	/// Plays one 0.05 s frame, then prints each HUD text and the log whose text changed. A tag with
	/// no active object is skipped, and only the first line of the log is shown.
	/// </summary>
	static void Frame()
	{
		Host.Step(0.05f);
		foreach (string tag in new[] { "HPTXT", "MPTXT", "LVTXT", "EXPTXT", "GTXT", "Log" })
		{
			GameObject go = GameObject.FindGameObjectWithTag(tag);
			if (go == null) continue;
			string text = go.guiText.text.Trim();
			if (shown.TryGetValue(tag, out string old) && old == text) continue;
			shown[tag] = text;
			if (tag == "Log") Console.WriteLine(string.Format("  {0,5:F2}s  log: {1}", Time.time, text.Split('\n')[0]));
			else Console.WriteLine(string.Format("  {0,5:F2}s  {1}: {2}", Time.time, tag, text));
		}
	}
}
