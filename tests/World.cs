/*
 * Builds a level scene in code for the tests: the GameManager, the LevelManager with HUD objects
 * tagged as the scripts look them up, the player with its scripts and child points, and enemies on
 * path agents. Tests advance time and input through Host, which the constructor and Dispose reset
 * around every test, and read results back by tag and name. Test parallelism is turned off for the
 * assembly because every test shares Host and the scene. Random is seeded to 7 so that random
 * ranges repeat from run to run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds, in code, the objects that the game's scenes hold, with the inspector values and tags
/// the scripts read, and plays the host's part (frames, keys, messages). Each test starts anew.
/// </summary>
public abstract class World : IDisposable
{
	/// <summary>
	/// player and lm are set only by Player() and Level(), so tests that skip those calls leave
	/// them null.
	/// </summary>
	protected GameObject gm, player;
	protected LevelManager lm;

	protected World()
	{
		Host.Reset();
		UnityEngine.Random.seed = 7;
	}

	public void Dispose() { Host.Reset(); }

	/// <summary>
	/// The parent is set first, then the world position, which is the parent's position plus z
	/// along world z; a child of the player made at z 1 therefore sits one unit ahead of it.
	/// </summary>
	protected static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, float z = 0f)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.position = (parent == null ? Vector3.zero : parent.transform.position) + new Vector3(0, 0, z);
		return go;
	}

	protected static T Add<T>(string name, string tag = "Untagged", GameObject parent = null) where T : Component
	{
		return Make(name, tag, parent).AddComponent<T>();
	}

	/// <summary>
	/// The object is made like any other and then registered with Host.MakePrefab; copies spawned
	/// from it get (Clone) in their names, which tests find and count.
	/// </summary>
	protected static GameObject Prefab(string name, string tag = "Untagged")
	{
		GameObject go = Make(name, tag);
		Host.MakePrefab(go);
		return go;
	}

	/// <summary>
	/// Each step is 0.02 s by default, so 50 frames make one second.
	/// </summary>
	protected static void Frames(int n = 1, float dt = 0.02f)
	{
		for (int i = 0; i < n; i++) Host.Step(dt);
	}

	/// <summary>
	/// The key is held for one frame and released for one, so every Tap advances time by two
	/// frames.
	/// </summary>
	protected static void Tap(KeyCode key)
	{
		Host.Press(key);
		Frames();
		Host.Release(key);
		Frames();
	}

	protected static AudioClip[] Clips(params string[] names)
	{
		return Array.ConvertAll(names, n => new AudioClip { name = n });
	}

	protected static Texture2D[] Textures(int n)
	{
		Texture2D[] t = new Texture2D[n];
		// The textures are named t0 to t(n-1), so a test can tell from its name which texture a
		// script picked.
		for (int i = 0; i < n; i++) t[i] = new Texture2D { name = "t" + i };
		return t;
	}

	protected static string Log { get { return GameObject.FindGameObjectWithTag("Log").guiText.text; } }

	protected static string Text(string tag) { return GameObject.FindGameObjectWithTag(tag).guiText.text; }

	/// <summary>How many active scene objects have this name.</summary>
	protected static int Count(string name)
	{
		// GameObject.Find returns one match at a time, so each match is renamed to empty to let
		// the next search pass over it, and all names are restored afterwards.
		List<GameObject> found = new List<GameObject>();
		for (GameObject go = GameObject.Find(name); go != null; go = GameObject.Find(name))
		{
			go.name = "";
			found.Add(go);
		}
		foreach (GameObject go in found) go.name = name;
		return found.Count;
	}

	protected static GameObject Log_()
	{
		GameObject log = Make("Log", "Log");
		log.AddComponent<GUIText>();
		log.AddComponent<PlayerLog>();
		return log;
	}

	/// <summary>The GameManager and the LevelManager with its HUD prefabs, as a level scene holds them.</summary>
	protected void Level()
	{
		gm = Make("GameManager", "GameManager");
		gm.AddComponent<MasterEquipment>();
		gm.AddComponent<StoryCompletion>();
		gm.AddComponent<MasterSave>();
		lm = Add<LevelManager>("LevelManager", "LevelManager");
		// Each HUD piece uses its own name as its tag, so tests can look it up with Text or
		// FindGameObjectWithTag.
		lm.AcceptButton = Gui("ABUTTON");
		lm.Backdrop = Gui("ADBACK");
		lm.CurrentSpell = Gui("CurrentSpell");
		lm.DeclineButton = Gui("DBUTTON");
		lm.ExpBar = Gui("EXPBAR");
		lm.HelmPickupGUI = Gui("?H");
		lm.ShieldPickupGUI = Gui("?Sh");
		lm.SwordPickupGUI = Gui("?S");
		lm.Paused = Gui("Pause");
		lm.DeathQuit = Gui("DeathQuit");
		lm.DeathQuit.gameObject.AddComponent<QuitLevel>().QuitWithoutSave = true;
		lm.AcceptDeleteText = Add<GUIText>("ADTXT", "ADTXT");
		// The prompt text, the log, the gold text with its child HUD texts, and the level-complete
		// screen are each registered as a prefab after their children are added.
		Host.MakePrefab(lm.AcceptDeleteText.gameObject);
		lm.Log = Log_().guiText;
		Host.MakePrefab(lm.Log.gameObject);
		lm.PlayerGold = Add<GUIText>("GTXT", "GTXT");
		// These texts are made as children of the gold text.
		foreach (string tag in new[] { "HPTXT", "MPTXT", "LVTXT", "EXPTXT", "CurrentSpellText", "ManaCostText" })
			Add<GUIText>(tag, tag, lm.PlayerGold.gameObject);
		Add<GUITexture>("GoldGUI", "GoldGUI", lm.PlayerGold.gameObject);
		Host.MakePrefab(lm.PlayerGold.gameObject);
		lm.LevelComplete = Add<GUITexture>("LevelComplete", "LevelComplete");
		LevelComplete complete = lm.LevelComplete.gameObject.AddComponent<LevelComplete>();
		complete.BonusExp = Add<GUIText>("Bonus", "Untagged", complete.gameObject);
		Add<QuitLevel>("Continue", "Untagged", complete.gameObject).LevelCompleteSave = true;
		Host.MakePrefab(complete.gameObject);
	}

	static GUITexture Gui(string tag)
	{
		GUITexture t = Add<GUITexture>(tag, tag);
		Host.MakePrefab(t.gameObject);
		return t;
	}

	/// <summary>A level with the player: movement, stats, equipment, health, spells and collisions.</summary>
	protected GameObject Player()
	{
		// Level runs first so that the managers and HUD exist before the player's components are
		// added.
		Level();
		player = Make("Player", "Player");
		player.AddComponent<CharacterController>();
		player.AddComponent<Animator>();
		player.AddComponent<AudioSource>();
		PlayerMovementLayered move = player.AddComponent<PlayerMovementLayered>();
		move.WeaponNoise = new AudioClip { name = "swing" };
		move.chicken = Clips("bwak");
		PlayerStats stats = player.AddComponent<PlayerStats>();
		stats.expvalues = Textures(11);
		stats.GoldGUITextures = Textures(5);
		PlayerEquipment eq = player.AddComponent<PlayerEquipment>();
		PlayerHPandMana hp = player.AddComponent<PlayerHPandMana>();
		hp.Hit = Clips("hit");
		hp.Death = Clips("death");
		hp.ShieldHit = new AudioClip { name = "clank" };
		hp.CharRend = Make("Model", "Untagged", player);
		hp.rig = Make("Rig", "Untagged", player);
		hp.PlayerRagdoll = Prefab("PlayerRagdoll");
		player.AddComponent<SpellManager>();
		CastingSpells cast = player.AddComponent<CastingSpells>();
		cast.CenterOfPlayer = Make("Center", "LPCenter", player).transform;
		// Front sits 1 unit ahead of the player, which is where the casting test finds the
		// fireball.
		cast.FrontOfPlayer = Make("Front", "Untagged", player, 1f).transform;
		player.AddComponent<PlayerCollision>();
		Make("AttackPoint", "PlayerAttack", player);
		// The sword box is a trigger child tagged PlayerSword; both movement and equipment hold
		// it, so equipping a sword resizes the same box that movement opens.
		BoxCollider box = Add<BoxCollider>("SwordBox", "PlayerSword", player);
		box.isTrigger = true;
		box.gameObject.AddComponent<PlayerSwordAttack>();
		move.AttackBox = box;
		eq.PlayerHitBox = box;
		// The model lists are fixed at 14 swords, 13 shields and 11 helmets, indexed from 0.
		eq.SwordModels = Models("Sword", 14);
		eq.ShieldModels = Models("Shield", 13);
		eq.HelmetModels = Models("Helmet", 11);
		return player;
	}

	GameObject[] Models(string name, int n)
	{
		GameObject[] m = new GameObject[n];
		// Makes n children of the player, named name0 to name(n-1).
		for (int i = 0; i < n; i++) m[i] = Make(name + i, "Untagged", player);
		return m;
	}

	/// <summary>An enemy as a level holds it: EnemyStats on a child of its path and steering agent.</summary>
	protected static EnemyStats Enemy(string name, int hp, float z, GameObject drop = null)
	{
		// The agent carries the path, steering and physics components, and EnemyStats sits on a
		// child so that the body moves with it.
		GameObject agent = Make(name + "Agent");
		agent.AddComponent<PathAgentComponent>();
		agent.AddComponent<SteeringAgentComponent>();
		agent.AddComponent<Rigidbody>();
		GameObject body = Make(name, "Enemy", agent);
		body.AddComponent<BoxCollider>();
		body.AddComponent<Animator>();
		body.AddComponent<AudioSource>();
		EnemyStats stats = body.AddComponent<EnemyStats>();
		stats.Name = name;
		stats.HP = hp;
		stats.EXPvalue = 25;
		stats.hitFX = Clips("squeak");
		stats.Ragdoll = Prefab(name + "Ragdoll");
		Transform[] points = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			EnemyDrops d = Add<EnemyDrops>("Drop" + i, "Untagged", body);
			// When no drop is given, drop ?? Prefab is evaluated once per point, so each of the
			// three points gets its own Loot prefab, shared by all three tiers.
			d.CommonDrops = d.UncommonDrops = d.RareDrops = new[] { drop ?? Prefab("Loot") };
			points[i] = d.transform;
		}
		stats.dLp1 = points[0];
		stats.dLp2 = points[1];
		stats.dLp3 = points[2];
		// The agent is moved last; the body and drop points were made at the origin as its
		// children and follow it to z.
		agent.transform.position = new Vector3(0, 0, z);
		return stats;
	}
}
