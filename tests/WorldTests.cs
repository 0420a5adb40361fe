/*
 * Drives level gameplay components through the World base class: each test builds scene objects,
 * wires the fields a component reads, steps frames so start-up code runs, then fires triggers, key
 * presses or messages and asserts on fields, logs, saved PlayerPrefs and the count of objects
 * named after a prefab plus "(Clone)". PlayerPrefs that a test depends on are set before Player()
 * is called. Where a component rolls random numbers, the asserts check ranges, parities or tier
 * rules instead of exact values, and some tests use many copies so the rolls spread out.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Jobs in a level, the world's side.</summary>
public class WorldTests : World
{
	/// <summary>
	/// Looked up on every read, so asserts see the player's values at that moment rather than a
	/// copy taken at setup.
	/// </summary>
	PlayerHPandMana Hp { get { return player.GetComponent<PlayerHPandMana>(); } }
	PlayerStats Stats { get { return player.GetComponent<PlayerStats>(); } }

	/// <summary>
	/// Builds a chest with every reference ChestScript reads here; the lock flags are set before
	/// the first frame, so whatever start-up code the chest runs sees them.
	/// </summary>
	ChestScript Chest(bool locked = false, bool boss = false, bool boss3 = false)
	{
		GameObject chest = Make("Chest", "Chest");
		chest.AddComponent<Animator>();
		chest.AddComponent<AudioSource>();
		chest.AddComponent<BoxCollider>();
		ChestScript c = chest.AddComponent<ChestScript>();
		c.Locked = locked;
		c.BossLocked = boss;
		c.BossLockedx3 = boss3;
		c.Eplane = Make("Eplane", "Untagged", chest);
		// Starts hidden; the first chest test expects it to show once the player stands in the
		// chest's trigger.
		c.Eplane.AddComponent<Renderer>().enabled = false;
		c.Particles = Make("Particles", "Untagged", chest);
		// Starts inactive; opening the chest is expected to switch it on.
		c.Particles.SetActive(false);
		// One prefab per tier, named Common, Uncommon and Rare, so the tier tests can compare a
		// loot's name with the tier its roll should pick.
		c.CommonDrops = new[] { Prefab("Common") };
		c.UncommonDrops = new[] { Prefab("Uncommon") };
		c.RareDrops = new[] { Prefab("Rare") };
		// The last argument places each drop point at depth 1, 2 and 3; the open test checks that
		// the second loot lands at z 2.
		c.dLp1 = Make("P1", "Untagged", chest, 1f).transform;
		c.dLp2 = Make("P2", "Untagged", chest, 2f).transform;
		c.dLp3 = Make("P3", "Untagged", chest, 3f).transform;
		// Clip names are what the asserts read back from the played lists.
		c.OpenBox = new AudioClip { name = "creak" };
		c.Unlock = new AudioClip { name = "click" };
		c.BossChest = new AudioClip { name = "fanfare" };
		return c;
	}

	[Fact]
	public void Chest_opens_once_with_E_spending_its_key_and_spilling_its_loot()
	{
		// One key: enough to open exactly one of the two locked chests.
		PlayerPrefs.SetInt("Keys", 1);
		Player();
		ChestScript chest = Chest(locked: true);
		// The second locked chest shows that once the only key is spent, another chest stays shut
		// and the count does not go below zero.
		ChestScript other = Chest(locked: true);
		Frames(2);
		// Entering the second chest and then the first leaves the first one as the one the asserts
		// expect to be allowed.
		player.SendMessage("OnTriggerEnter", other.collider);
		player.SendMessage("OnTriggerEnter", chest.collider);
		Assert.True(chest.allowed && chest.Eplane.renderer.enabled);
		// E is held, then two trigger-stay messages with a frame after each give the chest the
		// frames it needs to finish opening.
		Host.Press(KeyCode.E);
		chest.SendMessage("OnTriggerStay", player.collider);
		Frames();
		chest.SendMessage("OnTriggerStay", player.collider);
		Frames();
		Assert.Equal(0, Stats.Keys);
		Assert.Equal("click", AudioSource.playedAtPoint[0].name);
		Assert.Equal("creak", chest.audio.played[0].name);
		Assert.True(chest.GetComponent<Animator>().GetBool("Open") && chest.Particles.activeSelf);
		// The collider is gone after opening, so the chest cannot be triggered again.
		Assert.Null(chest.GetComponent<BoxCollider>());
		Assert.True(chest.Eplane == null);
		// Three loot items in total, whatever tiers they came from.
		Assert.Equal(3, Count("Common(Clone)") + Count("Uncommon(Clone)") + Count("Rare(Clone)"));
		Assert.Equal(2f, GameObject.Find(chest.Loot2.name + "(Clone)").transform.position.z, 3);
		player.SendMessage("OnTriggerEnter", other.collider);
		Host.Press(KeyCode.E);
		other.SendMessage("OnTriggerStay", player.collider);
		Assert.False(other.Looted);
		Assert.Equal(0, Stats.Keys);
	}

	[Fact]
	public void Chest_locks_ask_for_a_key_a_boss_key_or_three_and_spend_them()
	{
		// Three boss keys, no plain keys: boss locks pass and the plain lock fails.
		PlayerPrefs.SetInt("BossKeys", 3);
		Player();
		ChestScript locked = Chest(locked: true);
		ChestScript boss = Chest(boss: true);
		ChestScript boss3 = Chest(boss3: true);
		boss3.hasSpecialDrop = true;
		Frames(2);
		foreach (ChestScript c in new[] { locked, boss, boss3 }) c.Check();
		// The plain-locked chest is refused because the player holds no plain key, while both boss
		// chests are allowed with three boss keys.
		Assert.Equal(new[] { false, true, true }, new[] { locked.allowed, boss.allowed, boss3.allowed });
		boss3.SpawnLoot();
		// Opening the triple boss chest spends all three boss keys, so the count goes from 3 to 0.
		Assert.Equal(0, Stats.BossKeys);
		Assert.Equal("fanfare", boss3.audio.played[0].name);
	}

	[Fact]
	public void Chest_loot_comes_from_the_tier_its_roll_falls_in()
	{
		Player();
		// 150 chests so that every tier is likely to be rolled at least once.
		ChestScript[] chests = new ChestScript[150];
		for (int i = 0; i < chests.Length; i++) chests[i] = Chest();
		Frames();
		int special = 0;
		foreach (ChestScript c in chests)
		{
			// The first loot uses its own thresholds: a roll up to 60 is Common, 61 to 98
			// Uncommon, above 98 Rare; for example num 75 must give Uncommon.
			Assert.Equal(c.num <= 60 ? "Common" : c.num <= 98 ? "Uncommon" : "Rare", c.Loot1.name);
			// The second and third loot share thresholds of 50 and 90, so drop 91 must give Rare
			// while drop 50 gives Common.
			Assert.Equal(c.drop <= 50 ? "Common" : c.drop <= 90 ? "Uncommon" : "Rare", c.Loot2.name);
			Assert.Equal(c.numdrop <= 50 ? "Common" : c.numdrop <= 90 ? "Uncommon" : "Rare", c.Loot3.name);
			if (c.dropspecialitem) special++;
		}
		// None of these chests set hasSpecialDrop, and none is expected to drop the special item.
		Assert.Equal(0, special);
	}

	/// <summary>
	/// Builds a steering agent with the enemy body as a tagged child, so one helper serves four
	/// enemy types through reflection on public fields of the same names; each T must declare
	/// public firerate and AttackBox fields or SetValue is called on null.
	/// </summary>
	static T Melee<T>(GameObject target, float z, BoxCollider box) where T : MonoBehaviour
	{
		GameObject agent = Make(typeof(T).Name + "Agent");
		agent.AddComponent<SteeringAgentComponent>().maxSpeed = 3.5f;
		GameObject body = Make(typeof(T).Name, "Enemy", agent);
		body.AddComponent<Animator>();
		T script = body.AddComponent<T>();
		typeof(T).GetField("firerate").SetValue(script, 1f);
		// A null box gives the body its own collider tagged EnemyBox.
		typeof(T).GetField("AttackBox").SetValue(script, box ?? Add<BoxCollider>("Box", "EnemyBox", body));
		// Types without an LP field return here, before the spit prefab and the agent's position
		// are set.
		if (typeof(T).GetField("LP") == null) return script;
		typeof(T).GetField("LP").SetValue(script, Make("LP", "Untagged", body, 0.5f).transform);
		typeof(T).GetField("spitRat").SetValue(script, Prefab("Spit"));
		agent.transform.position = new Vector3(0, 0, z);
		return script;
	}

	[Fact]
	public void Enemies_chase_until_in_reach_then_swing_their_box_once_per_firerate()
	{
		GameObject target = Make("Target", "PlayerAttack");
		// All four enemy types start one unit from the target.
		MonoBehaviour[] enemies = { Melee<EnemyScript_Rat>(target, 1f, null), Melee<EnemyScript_Crab>(target, 1f, null),
			Melee<EnemyScript_Animal>(target, 1f, null), Melee<EnemyScript_RatBoss>(target, 1f, null) };
		EnemyScript_RatBoss boss = (EnemyScript_RatBoss)enemies[3];
		boss.Rat = Prefab("SummonedRat");
		boss.SpawnRatParticle = Prefab("Smoke");
		// Both summon points reuse the boss's LP so it can summon while these enemies swing.
		boss.LP1 = boss.LP2 = boss.LP;
		int[] swings = new int[4];
		bool[] was = new bool[4];
		for (int f = 0; f < 125; f++)
		{
			Frames();
			for (int i = 0; i < 4; i++)
			{
				// Counts rising edges: a swing is a frame where the box turns on after being off,
				// so a box left on across several frames counts once.
				bool on = ((BoxCollider)enemies[i].GetType().GetField("AttackBox").GetValue(enemies[i])).enabled;
				if (on && !was[i]) swings[i]++;
				was[i] = on;
			}
		}
		// With firerate 1, each of the four is expected to swing exactly three times in 125
		// frames.
		Assert.Equal(new[] { 3, 3, 3, 3 }, swings);
		Assert.True(enemies[0].GetComponent<Animator>().GetBool("Attack") && !enemies[0].GetComponent<Animator>().GetBool("Run"));
		// Each summoned rat appears with one smoke clone.
		Assert.True(Count("SummonedRat(Clone)") == Count("Smoke(Clone)"));
		// Moving the target ten units behind puts every enemy out of reach, and within three
		// frames each is expected back in the "chase" state.
		target.transform.position = new Vector3(0, 0, -10);
		Frames(3);
		foreach (MonoBehaviour e in enemies) Assert.Equal("chase", e.GetType().GetField("state").GetValue(e));
		Assert.True(enemies[1].GetComponent<Animator>().GetBool("Run"));
	}

	[Fact]
	public void Rat_boss_summons_two_rats_with_their_smoke_at_its_odds()
	{
		GameObject target = Make("Target", "PlayerAttack");
		EnemyScript_RatBoss boss = Melee<EnemyScript_RatBoss>(target, 1f, null);
		boss.Rat = Prefab("SummonedRat");
		boss.SpawnRatParticle = Prefab("Smoke");
		// Distinct summon points at depths 1 and 2.
		boss.LP1 = Make("LP1", "Untagged", boss.gameObject, 1f).transform;
		boss.LP2 = Make("LP2", "Untagged", boss.gameObject, 2f).transform;
		// 2000 frames of 0.05 seconds each give 100 seconds of game time.
		Frames(2000, 0.05f);
		int rats = Count("SummonedRat(Clone)");
		Assert.Equal(rats, Count("Smoke(Clone)"));
		// Rats come in pairs, so 5 to 20 summons give 10 to 40 rats, and the count must stay even.
		Assert.InRange(rats, 2 * 5, 2 * 20);
		Assert.Equal(0, rats % 2);
	}

	[Fact]
	public void Spitters_stop_face_the_player_and_spit_once_per_firerate()
	{
		GameObject target = Make("Target", "PlayerAttack");
		// The target sits one unit along +x from both spitters at the origin.
		target.transform.position = new Vector3(1, 0, 0);
		EnemyScript_Rat rat = Melee<EnemyScript_Rat>(target, 0f, null);
		EnemyScript_Animal animal = Melee<EnemyScript_Animal>(target, 0f, null);
		rat.spitter = animal.spitter = true;
		Frames(100);
		// Four spits from two spitters in 100 frames.
		Assert.Equal(4, Count("Spit(Clone)"));
		// A spitter stops its agent while spitting and turns to face +x, where the target is.
		Assert.Equal(0f, rat.GetComponentInParent<SteeringAgentComponent>().maxSpeed);
		Assert.InRange(rat.transform.TransformDirection(Vector3.forward).x, 0.99f, 1.01f);
		Assert.True(rat.GetComponent<Animator>().GetBool("Attack"));
		target.transform.position = new Vector3(10, 0, 0);
		Frames(2);
		// Once the target is ten units off, both go back to a run speed of 6.5, not the 3.5 the
		// helper set.
		Assert.Equal(6.5f, rat.GetComponentInParent<SteeringAgentComponent>().maxSpeed);
		Assert.Equal(6.5f, animal.GetComponentInParent<SteeringAgentComponent>().maxSpeed);
		Assert.True(rat.GetComponent<Animator>().GetBool("Run") && rat.state == "chase");
	}

	[Fact]
	public void Ratspit_flies_hurts_the_player_is_cancelled_by_fireballs_and_expires()
	{
		Player();
		Frames(2);
		Ratspit[] spits = new Ratspit[3];
		for (int i = 0; i < 3; i++)
		{
			spits[i] = Add<Ratspit>("Spit" + i);
			spits[i].Explode = Prefab("Splash");
			spits[i].Damage = 12;
			// Each spit starts at z 5, turned to fly towards -z.
			spits[i].transform.position = new Vector3(0, 0, 5);
			spits[i].transform.rotation = Quaternion.LookRotation(Vector3.back);
		}
		Frames(10);
		// After ten frames the first spit should sit near z 2.6, about 2.4 units travelled.
		Assert.InRange(spits[0].transform.position.z, 2.5f, 2.7f);
		spits[0].SendMessage("OnTriggerEnter", player.collider);
		// A collider tagged Fireball cancels the second spit the way hitting the player ends the
		// first; each leaves one splash.
		spits[1].SendMessage("OnTriggerEnter", Add<BoxCollider>("Fire", "Fireball"));
		Frames();
		Assert.Equal(90, Hp.Health);
		Assert.Equal(2, Count("Splash(Clone)"));
		// The third spit, hit by nothing, is still alive here.
		Assert.True(spits[0] == null && spits[1] == null && spits[2] != null);
		// After 345 more frames the third spit is expected to have expired by itself.
		Frames(345);
		Assert.True(spits[2] == null);
	}

	[Fact]
	public void Coconuts_fall_at_their_odds_and_hurt_the_player_they_hit()
	{
		Player();
		coconut[] nuts = new coconut[100];
		for (int i = 0; i < nuts.Length; i++)
		{
			nuts[i] = Add<coconut>("Coconut");
			// Each nut starts as a trigger without gravity; falling is expected to turn the
			// trigger off and gravity on together.
			nuts[i].gameObject.AddComponent<BoxCollider>().isTrigger = true;
			nuts[i].gameObject.AddComponent<Rigidbody>().useGravity = false;
			nuts[i].Damage = 7;
			nuts[i].ExplodeParticle = Prefab("Shell");
		}
		Frames(2);
		// 121 frames of half a second each, about 60 seconds, for the fall rolls.
		Frames(121, 0.5f);
		int fallen = Array.FindAll(nuts, n => !n.GetComponent<BoxCollider>().isTrigger && n.rigidbody.useGravity).Length;
		// Between 1 and 15 of the 100 nuts are expected to fall in that time.
		Assert.InRange(fallen, 1, 15);
		// No nut has gravity on while still a trigger.
		Assert.Equal(fallen, Array.FindAll(nuts, n => n.rigidbody.useGravity).Length);
		nuts[0].SendMessage("OnTriggerEnter", player.collider);
		Frames();
		// A nut that hits the player hurts for its 7 damage, then is destroyed and leaves a shell.
		Assert.Equal(95, Hp.Health);
		Assert.True(nuts[0] == null && GameObject.Find("Shell(Clone)") != null);
	}

	[Fact]
	public void Enemy_takes_hits_less_defence_and_dies_with_drops_exp_log_and_one_kill()
	{
		// StrengthMod is saved before Player() so the sword's hits use it.
		PlayerPrefs.SetInt("StrengthMod", 4);
		Player();
		EnemyStats rat = Enemy("Rat", 8, 1f);
		rat.DEF = 1;
		rat.KnockBack = true;
		rat.KnockBackPower = 5;
		rat.UsingExtraGore = true;
		rat.ExtraGore = Prefab("Gore");
		rat.ExtraLP = rat.transform;
		PathAgentComponent agent = rat.GetComponentInParent<PathAgentComponent>();
		BoxCollider sword = player.GetComponent<PlayerMovementLayered>().AttackBox;
		Frames(2);
		sword.SendMessage("OnTriggerEnter", rat.collider);
		// One sword hit takes the rat from 8 to 4 HP, a loss of 4 with DEF 1.
		Assert.Equal(4, rat.HP);
		// Knockback power 5 pushes the rat's agent by -5 along z.
		Assert.Equal(-5f, agent.rigidbody.addedForce.z);
		sword.SendMessage("OnTriggerEnter", rat.collider);
		Frames(2);
		Assert.True(rat == null);
		// Death leaves one ragdoll, one gore, three loot drops and one kill.
		Assert.Equal(new[] { 1, 1, 3, 1 }, new[] { Count("RatRagdoll(Clone)"), Count("Gore(Clone)"), Count("Loot(Clone)"), lm.kills });
		Assert.Equal(50, Stats.PlayerEXP);
		Assert.StartsWith("Enemy Killed! +25 EXP", Log);
		// The rat's path request is aborted when it dies.
		Assert.True(agent.requestAborted);
	}

	[Fact]
	public void Enemy_defence_spells_and_one_hit_kills()
	{
		Player();
		EnemyStats rat = Enemy("Rat", 10, 5f);
		rat.DEF = 5;
		Frames(2);
		// 5 damage against DEF 5 does nothing and logs the refusal.
		rat.SendMessage("TakeDamageEnemy", 5);
		Assert.Equal(10, rat.HP);
		Assert.StartsWith("You cannot hurt this enemy!!!", Log);
		// Spells are not cut by DEF: 3 damage takes 10 down to 7.
		rat.SendMessage("TakeDamageEnemySpell", 3);
		Assert.Equal(7, rat.HP);
		Assert.StartsWith("Your spell did 3 damage", Log);
		// 15 more damage kills the rat; a kill dealt this way is expected to leave the kill
		// counter at 0.
		rat.SendMessage("TakeDamageEnemy", 15);
		Frames(2);
		Assert.True(rat == null);
		Assert.Equal(0, lm.kills);
	}

	[Fact]
	public void Enemy_rewards_shrink_with_player_level_and_bosses_outhit_defence()
	{
		// Player level 5 is saved first, so the EXP each enemy gives reflects it.
		PlayerPrefs.SetInt("PlayerLevel", 5);
		Player();
		EnemyStats ratPrefab = Enemy("Rat", 10, 5f);
		EnemyStats crabPrefab = Enemy("Crab", 10, 5f);
		// Rat and crab become prefabs; the copies made from them after start-up are the ones whose
		// EXP values are checked.
		Host.MakePrefab(ratPrefab.transform.parent.gameObject);
		Host.MakePrefab(crabPrefab.transform.parent.gameObject);
		EnemyStats boss = Enemy("Boss", 10, 5f);
		boss.IsABoss = true;
		boss.BossDAMmod = 3;
		boss.Wall = Make("Wall");
		EnemyStats colBoss = Enemy("ColBoss", 10, 5f);
		colBoss.IsAColBoss = true;
		Make("cage");
		Frames(3);
		EnemyStats rat = ((GameObject)UnityEngine.Object.Instantiate(ratPrefab.transform.parent.gameObject)).GetComponentInChildren<EnemyStats>();
		EnemyStats crab = ((GameObject)UnityEngine.Object.Instantiate(crabPrefab.transform.parent.gameObject)).GetComponentInChildren<EnemyStats>();
		// Boss damage is lowered to 1 after start-up; one frame later it is expected back at 5.
		boss.DAM = 1;
		Frames();
		// At level 5 a rat is worth 1 EXP and a crab 25.
		Assert.Equal(new[] { 1, 25, 5 }, new[] { rat.EXPvalue, crab.EXPvalue, boss.DAM });
		// Setting both bosses to 0 HP is expected to remove the boss's wall and the object named
		// "cage".
		boss.HP = colBoss.HP = 0;
		Frames(2);
		Assert.Null(GameObject.Find("Wall"));
		Assert.Null(GameObject.Find("cage"));
	}

	[Fact]
	public void Trees_shrug_off_weak_hits_take_spells_and_leave_a_stump_and_drops()
	{
		Player();
		TreeScript tree = Add<TreeScript>("Tree");
		tree.gameObject.AddComponent<AudioSource>();
		tree.hitFX = Clips("thock");
		tree.treeStump = Prefab("Stump");
		tree.leafExplode = Prefab("Leaves");
		tree.leafLP = tree.transform;
		tree.DropItem = new[] { Prefab("Apple"), Prefab("Apple") };
		tree.DropLoc = new[] { tree.transform, tree.transform };
		Frames(2);
		// Tree health is rolled between 20 and 50.
		Assert.InRange(tree.HP, 20, 50);
		int hp = tree.HP;
		player.GetComponent<PlayerMovementLayered>().AttackBox.SendMessage("OnTriggerEnter", tree.collider ?? tree.gameObject.AddComponent<BoxCollider>());
		// A hit of 2 is too weak and only logs a message.
		tree.SendMessage("TakeDamageEnemy", 2);
		Assert.StartsWith("The tree laughs at you", Log);
		tree.SendMessage("TakeDamageEnemy", 5);
		tree.SendMessage("TakeDamageEnemySpell", 4);
		// A hit of 5 takes 3 while a spell of 4 takes all 4; a tree starting at 30 would be left
		// at 23.
		Assert.Equal(hp - 3 - 4, tree.HP);
		Assert.StartsWith("Your spell hit a poor tree", Log);
		// 100 spell damage fells the tree: one stump, one leaf burst and one of each of the two
		// drop items.
		tree.TakeDamageEnemySpell(100);
		Frames();
		Assert.Equal(new[] { 1, 1, 2 }, new[] { Count("Stump(Clone)"), Count("Leaves(Clone)"), Count("Apple(Clone)") });
	}

	[Fact]
	public void Remains_sound_push_splat_and_clean_up()
	{
		RagdollNoise noise = Add<RagdollNoise>("Body");
		noise.gameObject.AddComponent<AudioSource>();
		noise.deathFX = Clips("thud");
		noise.deathFX2 = Clips("splat");
		// With a second noise enabled, the first clip plays on the body's source and the second at
		// a point.
		noise.useAnotherNoise = true;
		BossRatRagdollForce push = Add<BossRatRagdollForce>("BossBody");
		push.gameObject.AddComponent<Rigidbody>();
		push.force = 10;
		BloodSplat blood = Add<BloodSplat>("Blood");
		blood.splat = Prefab("Splat");
		blood.splat.transform.position = new Vector3(3, 0, 0);
		Add<Cleanup3sec>("Bits");
		Frames();
		push.SendMessage("OnTriggerEnter", Add<BoxCollider>("Sword", "PlayerSword"));
		Assert.Equal("thud", noise.audio.played[0].name);
		Assert.Equal("splat", AudioSource.playedAtPoint[0].name);
		// Force 10 is expected to push the body 30 along -z.
		Assert.Equal(-30f, push.rigidbody.addedForce.z);
		// The splat keeps the prefab's x of 3 when cloned.
		Assert.Equal(3f, GameObject.Find("Splat(Clone)").transform.position.x);
		// The bits are still there after 146 frames but gone within ten more.
		Frames(145);
		Assert.NotNull(GameObject.Find("Bits"));
		Frames(10);
		Assert.Null(GameObject.Find("Bits"));
	}

	[Fact]
	public void Spawners_release_enemies_near_the_player_and_traps_spawn_once()
	{
		GameObject p = Make("Player", "Player");
		p.AddComponent<BoxCollider>();
		SpawnerScript spawner = Add<SpawnerScript>("Spawner");
		spawner.Enemies = new[] { Prefab("Spawned") };
		spawner.SpawnPoint = spawner.transform;
		spawner.minEnemies = 2;
		spawner.maxEnemies = 4;
		spawner.DistanceToSpawn = 10;
		// The spawner sits 20 units from the player at the origin, twice its spawn distance of 10.
		spawner.transform.position = new Vector3(0, 0, 20);
		SpawnTrapReciever receiver = Add<SpawnTrapReciever>("Receiver");
		receiver.Enemies = new[] { Prefab("Trapped") };
		receiver.SpawnParticle = Prefab("Puff");
		receiver.SpawnPoint1 = receiver.SpawnPoint2 = receiver.SpawnPoint3 = receiver.transform;
		SpawnTrap trap = Add<SpawnTrap>("Trap");
		trap.Reciever = receiver.gameObject;
		Frames(100);
		int planned = spawner.numberOfEnemies;
		// The planned enemy count is rolled between the minimum 2 and the maximum 4.
		Assert.InRange(planned, 2, 4);
		Assert.Equal(0, Count("Spawned(Clone)"));
		// At z 15 the player is 5 units from the spawner, inside its reach, so spawning starts.
		p.transform.position = new Vector3(0, 0, 15);
		Frames(25);
		// One enemy comes out within 25 frames, and the full planned count after 250 more.
		Assert.Equal(1, Count("Spawned(Clone)"));
		Frames(250);
		Assert.Equal(planned, Count("Spawned(Clone)"));
		trap.SendMessage("OnTriggerEnter", p.collider);
		Frames();
		// The trap makes its receiver spawn one enemy with one puff at each of its three points,
		// then both trap and receiver are destroyed.
		Assert.Equal(new[] { 3, 3 }, new[] { Count("Trapped(Clone)"), Count("Puff(Clone)") });
		Assert.True(trap == null && receiver == null);
	}

	[Fact]
	public void Survival_spawns_its_waves_then_the_boss_once()
	{
		SurvivalGameScript survival = Add<SurvivalGameScript>("Survival");
		// Five wave enemies, released every 2 seconds across two spawners.
		survival.totalEnemies = 5;
		survival.numberOfTypes = 4;
		survival.Spawners = new[] { Make("S1"), Make("S2") };
		survival.FirstEnemy = survival.SecondEnemy = survival.ThirdEnemy = survival.ForthEnemy = Prefab("Wave");
		survival.Boss = Prefab("Boss");
		survival.BossLP = Make("BossLP", "Untagged", null, 9f).transform;
		survival.spawnrate = 2;
		Frames(49);
		// One wave enemy is out within 49 frames.
		Assert.Equal(1, Count("Wave(Clone)"));
		Frames(450);
		Assert.Equal(5, Count("Wave(Clone)"));
		// When all five are out, the boss appears at BossLP, z 9, and only once.
		Assert.Equal(9f, GameObject.Find("Boss(Clone)").transform.position.z);
		Assert.Equal(1, Count("Boss(Clone)"));
	}

	[Fact]
	public void Eggs_hatch_a_chicken_with_dust_after_two_to_fifteen_seconds()
	{
		EggScript egg = Add<EggScript>("Egg");
		EggScript golden = Add<EggScript>("GoldenEgg");
		golden.GoldenEgg = true;
		egg.ChickenSM = golden.ChickenSM = Prefab("Chick");
		egg.ChickenLG = golden.ChickenLG = Prefab("BigChicken");
		egg.DustParticle = egg.DustParticleLG = golden.DustParticle = golden.DustParticleLG = Prefab("Dust");
		// Nothing hatches within the first 99 frames.
		Frames(99);
		Assert.Equal(0, Count("Dust(Clone)"));
		Frames(650);
		// The plain egg hatches a Chick and the golden egg a BigChicken, each with one dust cloud,
		// and both eggs are destroyed.
		Assert.Equal(new[] { 1, 1, 2 }, new[] { Count("Chick(Clone)"), Count("BigChicken(Clone)"), Count("Dust(Clone)") });
		Assert.True(egg == null && golden == null);
	}

	/// <summary>
	/// Builds an octopus with a rotator turning at speed 10 and eight limbs named T1 to T8, each
	/// with a tentacle child on 50 HP whose blood starts hidden.
	/// </summary>
	OctopusManager Octopus()
	{
		Player();
		OctopusManager octo = Add<OctopusManager>("Octopus", "Octopus");
		octo.Rotator = Make("Rotator");
		octo.Rotator.AddComponent<RotateOcto>().rotateSpeed = 10;
		octo.Ragdoll = Prefab("OctoRagdoll");
		octo.Wall = Make("Wall");
		GameObject[] limbs = new GameObject[8];
		for (int i = 0; i < 8; i++)
		{
			limbs[i] = Make("T" + (i + 1));
			EnemyStats_Tentacle t = Add<EnemyStats_Tentacle>("Limb", "Enemy", limbs[i]);
			t.HP = 50;
			t.anim = t.gameObject.AddComponent<Animator>();
			t.gameObject.AddComponent<AudioSource>();
			t.gameObject.AddComponent<BoxCollider>();
			t.hitFX = Clips("squish");
			t.blood = Make("Blood", "Untagged", t.gameObject);
			t.blood.SetActive(false);
		}
		octo.T1 = limbs[0]; octo.T2 = limbs[1]; octo.T3 = limbs[2]; octo.T4 = limbs[3];
		octo.T5 = limbs[4]; octo.T6 = limbs[5]; octo.T7 = limbs[6]; octo.T8 = limbs[7];
		return octo;
	}

	[Fact]
	public void Octopus_loses_tentacles_to_hits_and_dies_when_its_health_is_gone()
	{
		// SwordID is saved before Player() is called inside Octopus(), so it applies to these
		// hits.
		PlayerPrefs.SetInt("SwordID", 12);
		OctopusManager octo = Octopus();
		Frames(3);
		EnemyStats_Tentacle one = octo.T1.GetComponentInChildren<EnemyStats_Tentacle>();
		EnemyStats_Tentacle two = octo.T2.GetComponentInChildren<EnemyStats_Tentacle>();
		// Tentacle numbers follow the limbs, T1 as 1 and T2 as 2.
		Assert.Equal(new[] { 1, 2 }, new[] { one.tenticleNumber, two.tenticleNumber });
		Assert.True(octo.numberAttacking > 0);
		bool clockwise = octo.Rotator.GetComponent<RotateOcto>().clockwise;
		one.TakeDamageEnemy(30);
		// 30 weapon damage and 30 spell damage finish a tentacle on 50 HP.
		one.TakeDamageEnemySpell(30);
		Frames(2);
		Assert.True(octo.T1dead && one.dead && one.blood.activeSelf && one.anim.GetBool("Dead") && !one.anim.GetBool("Attack"));
		Assert.Equal(240, octo.OverallHealth);
		// A lost tentacle speeds the rotator from 10 to 15 and reverses its direction.
		Assert.Equal(15f, octo.Rotator.GetComponent<RotateOcto>().rotateSpeed);
		Assert.NotEqual(clockwise, octo.Rotator.GetComponent<RotateOcto>().clockwise);
		Assert.Equal(75, Stats.PlayerEXP);
		Assert.StartsWith("Tentacle Killed! +75 EXP", Log);
		// The first tentacle kill counts one kill and 75 EXP.
		Assert.Equal(1, lm.kills);
		two.TakeDamageEnemy(50);
		Frames(2);
		// The second tentacle's death is expected to leave the kill count at 1.
		Assert.Equal(1, lm.kills);
		Assert.Equal(2, Stats.PlayerLevel);
		// A 190 spell on a third tentacle is expected to use up the octopus's health, destroying
		// it and its wall and leaving a ragdoll.
		octo.T3.GetComponentInChildren<EnemyStats_Tentacle>().TakeDamageEnemySpell(190);
		Frames(2);
		Assert.True(octo == null && GameObject.Find("Wall") == null && GameObject.Find("OctoRagdoll(Clone)") != null);
	}

	[Fact]
	public void Tentacles_keep_their_hits_above_defence_and_block_weak_blows()
	{
		OctopusManager octo = Octopus();
		EnemyStats_Tentacle one = octo.T1.GetComponentInChildren<EnemyStats_Tentacle>();
		one.DEF = 4;
		one.DAM = 1;
		Frames(3);
		// DAM set to 1 is expected to be back at 7 after three frames.
		Assert.Equal(2 + 5, one.DAM);
		// A hit of 4 against DEF 4 is blocked.
		one.TakeDamageEnemy(4);
		Assert.Equal(50, one.HP);
		Assert.StartsWith("You cannot hurt this enemy!!!", Log);
		one.TakeDamageEnemy(10);
		// A hit of 10 against DEF 4 removes 6, so the tentacle drops from 50 to 44 and overall
		// health drops by the same 6.
		Assert.Equal(44, one.HP);
		Assert.Equal(294, octo.OverallHealth);
	}

	[Fact]
	public void Octopus_switches_the_rotator_at_random_rates_and_rerolls_when_none_attack()
	{
		OctopusManager octo = Octopus();
		RotateOcto rotator = octo.Rotator.GetComponent<RotateOcto>();
		Frames(2);
		int switches = 0;
		bool last = rotator.clockwise;
		// 600 frames of 0.1 seconds give 60 seconds; each frame also checks that some tentacle
		// attacks unless T1 is idle.
		for (int f = 0; f < 600; f++)
		{
			Frames(1, 0.1f);
			if (rotator.clockwise != last) switches++;
			last = rotator.clockwise;
			Assert.True(octo.numberAttacking > 0 || octo.T1.GetComponentInChildren<EnemyStats_Tentacle>().idle);
		}
		// A switch every 3.5 to 10 seconds gives between 6 and about 18 switches in 60 seconds.
		Assert.InRange(switches, 60 / 10, 60 / 3.5 + 1);
		Vector3 before = rotator.transform.TransformDirection(Vector3.forward);
		Frames(1, 1f);
		float turned = Vector3.Distance(before, rotator.transform.TransformDirection(Vector3.forward));
		// At speed 10 for one second the forward vector turns 10 degrees, moving its tip 2 × sin
		// 5°, about 0.174.
		Assert.InRange(turned, 0.17f, 0.18f);
	}

	[Fact]
	public void Level_pauses_and_resumes_while_allowed_and_counts_the_bonus()
	{
		Player();
		lm.BaseBonus = 5;
		ResumeGame resume = Add<ResumeGame>("Resume");
		Frames(2);
		Assert.Null(GameObject.FindGameObjectWithTag("Pause"));
		// P pauses the level, shows the pause object and sets time scale to 0.
		Tap(KeyCode.P);
		Assert.True(lm.paused && lm.Pause.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Tap(KeyCode.Escape);
		Assert.False(lm.paused || lm.Pause.activeSelf);
		// While unpaused, the first click on resume pauses again; a second click brings time scale
		// back to 1.
		resume.SendMessage("OnMouseDown");
		Assert.True(lm.paused);
		resume.SendMessage("OnMouseDown");
		Assert.Equal(1f, Time.timeScale);
		// With pausing not allowed, P is ignored.
		lm.pauseallowed = false;
		Tap(KeyCode.P);
		Assert.False(lm.paused);
		lm.kills = 4;
		Frames();
		// The bonus is kills × base: 4 × 5 = 20.
		Assert.Equal(20, lm.BonusEXP);
	}

	[Fact]
	public void Quitting_without_saving_needs_a_pause_or_death_and_restarts_time()
	{
		Player();
		QuitLevel quit = Add<QuitLevel>("Quit");
		quit.QuitWithoutSave = true;
		Frames(2);
		// Without a pause or death the quit button loads nothing, so the level name stays empty.
		quit.SendMessage("OnMouseDown");
		Frames();
		Assert.Equal("", Application.loadedLevelName);
		Tap(KeyCode.P);
		quit.SendMessage("OnMouseDown");
		Frames();
		// After pausing, it loads Map, restores time scale to 1 and removes the player.
		Assert.Equal("Map", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(GameObject.Find("Player"));
	}

	[Fact]
	public void Level_key_completes_the_level_and_the_boss_quit_button_saves_and_opens_the_book()
	{
		Player();
		lm.BaseBonus = 10;
		lm.kills = 3;
		DestoryMapMusicOnly music = Add<DestoryMapMusicOnly>("Music", "Music");
		music.gameObject.AddComponent<AudioSource>();
		music.success = new AudioClip { name = "fanfare" };
		GameObject holder = Make("Holder");
		holder.AddComponent<PickupTerrainCollide>();
		KeyPickup key = Add<KeyPickup>("BossKey", "Key", holder);
		key.gameObject.AddComponent<BoxCollider>();
		key.BossKey = true;
		key.levelnumber = 3;
		Frames(2);
		Assert.Null(GameObject.FindGameObjectWithTag("LevelComplete"));
		// Entering the key twice still gives only one boss key.
		player.SendMessage("OnTriggerEnter", key.collider);
		player.SendMessage("OnTriggerEnter", key.collider);
		Frames(2);
		Assert.Equal(1, Stats.BossKeys);
		Assert.Equal("fanfare", music.audio.played[0].name);
		Assert.True(player.GetComponent<Animator>().GetBool("Dance"));
		Assert.Equal(3, gm.GetComponent<StoryCompletion>().HighestLevelCompleted);
		Assert.Equal(3, PlayerPrefs.GetInt("HighestLevelCompleted"));
		// The bonus shown is base 10 × 3 kills = 30.
		Assert.Equal("30", GameObject.FindGameObjectWithTag("LevelComplete").GetComponentInChildren<GUIText>().text);
		Assert.False(lm.pauseallowed);
		Assert.Equal(60, Stats.PlayerEXP);
		// Picking up the key destroys its holder.
		Assert.True(holder == null);
		GameObject.FindGameObjectWithTag("LevelComplete").GetComponentInChildren<QuitLevel>().SendMessage("OnMouseDown");
		Frames();
		// The quit button on a boss-key level complete loads Book, and the player's EXP and boss
		// keys are saved.
		Assert.Equal("Book", Application.loadedLevelName);
		Assert.Equal(60, PlayerPrefs.GetInt("PlayerEXP"));
		Assert.Equal(1, PlayerPrefs.GetInt("BossKeys"));
	}

	[Fact]
	public void Level_complete_never_gives_a_negative_bonus_and_a_plain_key_goes_to_the_map()
	{
		Player();
		lm.BaseBonus = -10;
		lm.kills = 3;
		Frames(2);
		LevelComplete complete = GameObject.FindGameObjectWithTag("LevelComplete").GetComponent<LevelComplete>();
		complete.EndLevel(false);
		// A bonus of -10 × 3 = -30 is shown as 0, and the player's EXP stays at 0.
		Assert.Equal("0", complete.BonusExp.text);
		Assert.Equal(0, Stats.PlayerEXP);
		// A level ended with a plain key quits to Map.
		complete.GetComponentInChildren<QuitLevel>().SendMessage("OnMouseDown");
		Frames();
		Assert.Equal("Map", Application.loadedLevelName);
	}

	[Fact]
	public void Player_log_shows_the_newest_three_lines_newest_first()
	{
		GameObject log = Log_();
		Frames();
		foreach (string line in new[] { "one", "two", "three", "four" }) log.SendMessage("AddLog", line);
		// Of four lines only the last three are shown, newest first.
		Assert.Equal("four\nthree\ntwo", log.guiText.text);
	}

	[Fact]
	public void Props_bob_turn_look_and_sample_the_ground()
	{
		BeachWater water = Add<BeachWater>("Water");
		water.speed = 1;
		water.top = 1;
		water.bottom = 0;
		water.goingup = true;
		TreeRandRot tree = Add<TreeRandRot>("Tree");
		Terrain terrain = Add<Terrain>("Terrain");
		// A 2 × 2 grid with cells 10 wide.
		terrain.heights = new float[,] { { 0, 1 }, { 2, 3 } };
		terrain.cellSize = 10;
		HeightmapComponent_UnityTerrain map = terrain.gameObject.AddComponent<HeightmapComponent_UnityTerrain>();
		map.m_terrain = terrain;
		GameObject look = Make("CameraLook", "CameraLook");
		GameObject other = Make("Other", "Untagged", null, -10f);
		Sheep sheep = Add<Sheep>("Sheep");
		sheep.SmoothLookAt = sheep.gameObject.AddComponent<SmoothLookAt>();
		sheep.otherobj = other;
		sheep.DistanceToSee = 5;
		sheep.transform.position = new Vector3(0, 0, -3);
		look.transform.position = new Vector3(3, 0, -3);
		// The water rises at speed 1 from 0 to its top of 1; it is expected near the top and
		// turned down after 51 frames, and back near 0 and rising after 52 more.
		Frames(51);
		Assert.InRange(water.transform.position.y, 0.99f, 1.03f);
		Assert.False(water.goingup);
		Frames(52);
		Assert.InRange(water.transform.position.y, -0.03f, 0.01f);
		Assert.True(water.goingup);
		Vector3 forward = tree.transform.TransformDirection(Vector3.forward);
		// The tree's random rotation is a turn about the vertical only, and it is not left facing
		// straight along +z.
		Assert.True(Math.Abs(forward.y) < 1e-4 && forward.z < 0.999f);
		// x 15 and z 12 both fall in cell 1 when divided by the cell size 10, so the sample is
		// heights[1,1], which is 3.
		Assert.Equal(3f, ((SimpleAI.Navigation.IHeightmap)map).SampleHeight(new Vector3(15, 0, 12)));
		// The camera look is 3 units from the sheep, inside its sight distance of 5, so the sheep
		// looks at it and faces +x.
		Assert.Equal(look.transform, sheep.SmoothLookAt.target);
		Assert.InRange(sheep.transform.TransformDirection(Vector3.forward).x, 0.99f, 1.01f);
		// With the camera look far off, the sheep looks instead at the other object at z -10 and
		// faces -z.
		look.transform.position = new Vector3(30, 0, 0);
		Frames(100);
		Assert.Equal(other.transform, sheep.SmoothLookAt.target);
		Assert.InRange(sheep.transform.TransformDirection(Vector3.forward).z, -1.01f, -0.99f);
	}

	[Fact]
	public void Menu_demo_enemy_dies_to_the_menu_hawk_that_its_plane_sends()
	{
		Player();
		GameObject enemy = Make("Dummy");
		PlayerMenu dummy = enemy.AddComponent<PlayerMenu>();
		dummy.HP = 10;
		dummy.Ragdoll = Prefab("DummyRagdoll");
		BoxCollider body = Add<BoxCollider>("Body", "Enemy", enemy);
		Make("Shoulder", "LeftShoulderSpawn");
		Hawk hawk = Add<Hawk>("MenuHawk");
		hawk.gameObject.AddComponent<Animator>();
		hawk.menuHawk = true;
		hawk.RocketParticle = Make("Rocket");
		hawk.Explode = hawk.Explode2 = Prefab("Feathers");
		PlayerMenu plane = Add<PlayerMenu>("Plane");
		plane.plane = true;
		plane.Hawk = hawk.gameObject;
		Frames(2);
		// The player touching the plane sends the hawk at the body collider tagged Enemy.
		plane.SendMessage("OnTriggerEnter", player.collider);
		Assert.Equal(body.transform, hawk.AttackTarget);
		hawk.SendMessage("OnTriggerEnter", body);
		Frames(2);
		Assert.True(dummy == null && hawk == null);
		Assert.Equal(1, Count("DummyRagdoll(Clone)"));
		// The hit kills the dummy on 10 HP, leaving a ragdoll, and the hawk is destroyed with both
		// of its explosions, giving two feather clones.
		Assert.Equal(2, Count("Feathers(Clone)"));
	}
}
