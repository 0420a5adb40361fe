/*
 * Drives the player's scripts through scripted frames, key presses and messages, and checks
 * movement, melee, damage, health and mana, stats, equipment, pickups and spells against fixed
 * numbers. Each test first calls Player() from World to build a fresh level and player. It then
 * advances time with Frames, at 0.02 s per frame so 50 frames are one second, and with Tap.
 * Collisions and animation events are fed in through SendMessage. Values stored in PlayerPrefs
 * before Player() select the starting level, gear and unlocked spells.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs in a level, the player's side.</summary>
public class PlayerTests : World
{
	/// <summary>
	/// Each getter looks the component up on the current player on every use, so it only works
	/// after Player() has set player.
	/// </summary>
	PlayerHPandMana Hp { get { return player.GetComponent<PlayerHPandMana>(); } }
	PlayerStats Stats { get { return player.GetComponent<PlayerStats>(); } }
	PlayerEquipment Equipment { get { return player.GetComponent<PlayerEquipment>(); } }
	Animator Anim { get { return player.GetComponent<Animator>(); } }
	/// <summary>
	/// The sword trigger box is read through PlayerMovementLayered's AttackBox, which Player()
	/// points at the SwordBox child.
	/// </summary>
	BoxCollider SwordBox { get { return player.GetComponent<PlayerMovementLayered>().AttackBox; } }

	[Fact]
	public void Movement_walks_runs_backs_blocking_and_turns()
	{
		Player();
		Frames();
		Host.Press(KeyCode.W);
		// Fifty frames of W are one second, so z near 6 means about six units a second when
		// walking.
		Frames(50);
		Assert.InRange(player.transform.position.z, 5.9f, 6.1f);
		Assert.True(Anim.GetBool("Walk"));
		Host.Press(KeyCode.LeftShift);
		// Another second with Shift held adds about 8.5 units (6 to 14.5) and sets Run.
		Frames(50);
		Assert.InRange(player.transform.position.z, 14.4f, 14.6f);
		Assert.True(Anim.GetBool("Run"));
		Host.Release(KeyCode.LeftShift);
		Host.Release(KeyCode.W);
		Frames();
		Host.Press(KeyCode.S);
		Host.Press(KeyCode.Mouse1);
		Frames(50);
		// Walking back while holding the right button goes from 14.5 to 8.5, six units in one
		// second, and also sets blocking.
		Assert.InRange(player.transform.position.z, 8.4f, 8.6f);
		Assert.True(Anim.GetBool("WalkBack") && Anim.GetBool("M2") && Hp.blocking);
		Host.Release(KeyCode.S);
		Host.Release(KeyCode.Mouse1);
		Host.Press(KeyCode.D);
		Frames(25);
		// Half a second of D turns the forward vector to x ≈ 0.866, the sine of 60°, while z stays
		// at 8.5, so turning in place does not move the player.
		Assert.InRange(player.transform.TransformDirection(Vector3.forward).x, 0.86f, 0.87f);
		Assert.InRange(player.transform.position.z, 8.4f, 8.6f);
	}

	[Fact]
	public void Movement_jumps_lands_and_waits_after_landing()
	{
		Player();
		Frames();
		// Tap spends two frames, which is enough for the jump to lift y above zero.
		Tap(KeyCode.Space);
		Assert.True(Anim.GetBool("Jump") && player.transform.position.y > 0f);
		// Holding the left button in the air gives JumpAttack, and the flag is cleared again by
		// the time the player has landed.
		Host.Press(KeyCode.Mouse0);
		Frames(10);
		Assert.True(Anim.GetBool("JumpAttack"));
		Host.Release(KeyCode.Mouse0);
		Frames(50);
		Assert.Equal(0f, player.transform.position.y);
		Assert.True(Anim.GetBool("Grounded") && !Anim.GetBool("JumpAttack"));
		// CallDelay is sent by hand, as an animation event would be; W then has no effect for the
		// first 0.2 s, and the player has moved by 0.5 s.
		player.SendMessage("CallDelay");
		Host.Press(KeyCode.W);
		Frames(10);
		Assert.Equal(0f, player.transform.position.z);
		Frames(15);
		Assert.True(player.transform.position.z > 0.5f);
	}

	[Fact]
	public void Movement_sounds_only_while_alive_with_chicken_clips_for_sword_17()
	{
		// PlayerPrefs are set before Player() so that the scripts read them when they start; the
		// test name ties SwordID 17 to the chicken clips.
		PlayerPrefs.SetInt("SwordID", 17);
		Player();
		Frames();
		AudioSource audio = player.GetComponent<AudioSource>();
		player.SendMessage("playSwing");
		player.SendMessage("playStep");
		// Once Health is 0, the land and swing sounds are expected not to play.
		Hp.Health = 0;
		player.SendMessage("playLand");
		player.SendMessage("playSwing");
		// The list holds exactly two entries: the swing, which plays the chicken clip bwak, and
		// the step, which has no clip assigned (null); nothing is added after death.
		Assert.Equal(new[] { "bwak", null }, audio.played.ConvertAll(c => c == null ? null : c.name).ToArray());
	}

	[Fact]
	public void Older_movement_attacks_walking_casts_standing_and_chicken_sword_clucks()
	{
		PlayerPrefs.SetInt("SwordID", 17);
		PlayerPrefs.SetInt("Fireball", 1);
		Player();
		// The older PlayerMovement gets the same attack box, and the layered script is disabled so
		// that only one movement script reads input.
		PlayerMovement move = player.AddComponent<PlayerMovement>();
		move.AttackBox = SwordBox;
		player.GetComponent<PlayerMovementLayered>().enabled = false;
		// The object tagged Sonic carries the emitter that the walking attack switches on.
		GameObject sonic = Make("Sonic", "Sonic");
		sonic.AddComponent<ParticleEmitter>().emit = false;
		Add<ChickenSword>("Chicken").chicken = Clips("cluck");
		Frames();
		// RightArrow selects the spell that Fireball=1 unlocked, so Q has something to cast later.
		Tap(KeyCode.RightArrow);
		Host.Press(KeyCode.W);
		Host.Press(KeyCode.Mouse0);
		Frames(5);
		// W plus the left button gives the walking attack melee1w, not the standing melee1, and
		// the player keeps moving.
		Assert.True(move.melee1w && !move.melee1 && player.transform.position.z > 0.4f);
		Assert.True(sonic.particleEmitter.emit);
		Assert.Equal("cluck", AudioSource.playedAtPoint[0].name);
		Host.Release(KeyCode.Mouse0);
		// Q while walking is expected not to cast.
		Tap(KeyCode.Q);
		Assert.False(player.GetComponent<CastingSpells>().magic);
		Host.Release(KeyCode.W);
		// After W is released and 1.2 s pass, the emitter is off and Q now casts.
		Frames(60);
		Assert.False(sonic.particleEmitter.emit);
		Tap(KeyCode.Q);
		Assert.True(player.GetComponent<CastingSpells>().magic);
	}

	[Fact]
	public void Melee_opens_the_box_and_hurts_what_it_touches()
	{
		// With StrengthMod 3, each sword hit takes 4 HP from the rat (20 → 16, later 16 → 12).
		PlayerPrefs.SetInt("StrengthMod", 3);
		Player();
		EnemyStats rat = Enemy("Rat", 20, 1.5f);
		GameObject trail = Make("Trail");
		trail.AddComponent<TrailRenderer>();
		trail.AddComponent<WeaponTrail>();
		Frames(2);
		Host.Press(KeyCode.Mouse0);
		Frames(2);
		Assert.True(Anim.GetBool("M1") && trail.renderer.enabled);
		// turnOnBox and turnOffBox are sent by hand in place of the animation events that open and
		// close the hit window.
		player.SendMessage("turnOnBox");
		Assert.True(SwordBox.enabled);
		SwordBox.SendMessage("OnTriggerEnter", rat.collider);
		Assert.Equal(16, rat.HP);
		player.SendMessage("turnOffBox");
		Assert.False(SwordBox.enabled);
		// The box is opened again so the check below shows that releasing the button also closes
		// it and hides the trail.
		player.SendMessage("turnOnBox");
		Host.Release(KeyCode.Mouse0);
		Frames(2);
		Assert.False(SwordBox.enabled || trail.renderer.enabled);
		// Tagged Animal and with J held, the rat still takes the same 4 damage from the sword.
		rat.tag = "Animal";
		Host.Press(KeyCode.J);
		Frames();
		SwordBox.SendMessage("OnTriggerEnter", rat.collider);
		Assert.Equal(12, rat.HP);
	}

	[Fact]
	public void Melee_with_the_fire_staff_fires_a_fireball_from_its_point()
	{
		PlayerPrefs.SetInt("SwordID", 113);
		Player();
		FireStaffScript staff = Add<FireStaffScript>("Staff", "FireStaff", player);
		staff.FireBall = Prefab("FireBall");
		// The tip sits 2 units ahead of the staff, which is at the player's origin, so the
		// fireball's expected z is 2.
		staff.LP = Make("StaffTip", "Untagged", staff.gameObject, 2f).transform;
		Frames();
		// With SwordID 113 and the staff present, opening the box spawns FireBall(Clone) at the
		// tip.
		player.SendMessage("turnOnBox");
		Assert.Equal(2f, GameObject.Find("FireBall(Clone)").transform.position.z);
	}

	[Fact]
	public void Damage_is_less_defence_and_double_defence_when_blocking()
	{
		Player();
		EnemyStats rat = Enemy("Rat", 20, 5f);
		BoxCollider bite = Add<BoxCollider>("Bite", "EnemyBox", rat.gameObject);
		Frames(2);
		rat.DAM = 10;
		// An unblocked bite of 10 leaves 92, a loss of eight, which fits the test name's rule of
		// damage less a defence of 2.
		player.SendMessage("OnTriggerEnter", bite);
		Frames();
		Assert.Equal("92/100", Text("HPTXT"));
		// Holding the right button blocks: the same bite now costs 6 (92 → 86), which is damage
		// less double defence, and the shield clank is the second sound played.
		Host.Press(KeyCode.Mouse1);
		Frames();
		player.SendMessage("OnTriggerEnter", bite);
		Assert.Equal(86, Hp.Health);
		Assert.Equal("clank", player.GetComponent<AudioSource>().played[1].name);
		// At DAM 4 a blocked bite still costs 1, while at DAM 3 it costs nothing.
		rat.DAM = 4;
		player.SendMessage("OnTriggerEnter", bite);
		Assert.Equal(85, Hp.Health);
		rat.DAM = 3;
		player.SendMessage("OnTriggerEnter", bite);
		Assert.Equal(85, Hp.Health);
	}

	[Fact]
	public void Damage_comes_from_tentacles_tutorial_enemies_and_the_kill_barrier()
	{
		Player();
		// The tutorial enemy sits as a child of an object with a PathAgentComponent, the same
		// shape Enemy() builds.
		Make("Tut", "Tut");
		GameObject limb = Make("Limb");
		limb.AddComponent<EnemyStats_Tentacle>().DAM = 12;
		BoxCollider tentacle = Add<BoxCollider>("Tip", "Tentacle", limb);
		GameObject agent = Make("Agent");
		agent.AddComponent<PathAgentComponent>();
		GameObject tut = Make("TutRat", "Enemy", agent);
		tut.AddComponent<EnemyStatsTUT>().DAM = 7;
		BoxCollider tutBite = Add<BoxCollider>("Bite", "EnemyBoxTUT", tut);
		BoxCollider barrier = Add<BoxCollider>("Barrier", "KillBarrier");
		limb.GetComponent<EnemyStats_Tentacle>().HP = tut.GetComponent<EnemyStatsTUT>().HP = 10;
		limb.GetComponent<EnemyStats_Tentacle>().anim = limb.AddComponent<Animator>();
		Frames(2);
		// Tentacle DAM 12 and tutorial bite DAM 7 cost 10 and 5, each two less, as in the plain
		// bite test.
		player.SendMessage("OnTriggerEnter", tentacle);
		player.SendMessage("OnTriggerEnter", tutBite);
		Assert.Equal(100 - 10 - 5, Hp.Health);
		// Touching the KillBarrier drops health straight to 0 within one frame.
		player.SendMessage("OnTriggerEnter", barrier);
		Frames();
		Assert.Equal(0, Hp.Health);
	}

	[Fact]
	public void Health_text_turns_green_yellow_red_by_quarter()
	{
		Player();
		Frames();
		Assert.Equal(Color.green, Hp.HealthTXT.color);
		// 49 is just under half and 24 just under a quarter of the 100 maximum, so each step
		// crosses one colour threshold.
		Hp.Health = 49;
		Frames();
		Assert.Equal(Color.yellow, Hp.HealthTXT.color);
		Hp.Health = 24;
		Frames();
		Assert.Equal(Color.red, Hp.HealthTXT.color);
		Assert.Equal("24/100", Hp.HealthTXT.text);
	}

	[Fact]
	public void Wizard_hat_regains_two_mana_every_three_seconds()
	{
		// HelmetID 310 is the helmet that the test name says regains mana.
		PlayerPrefs.SetInt("HelmetID", 310);
		Player();
		Frames();
		Hp.Mana = 1;
		// One frame plus 49 is 1.0 s with no gain; by 1.1 s mana has risen by 2, and each further
		// 3 s adds 2 more.
		Frames(49);
		Assert.Equal(1, Hp.Mana);
		Frames(5);
		Assert.Equal(3, Hp.Mana);
		Frames(150);
		Assert.Equal(5, Hp.Mana);
		// Starting from 9, the next gain stops at 10, so mana is capped at a maximum of 10 here.
		Hp.Mana = 9;
		Frames(150);
		Assert.Equal(10, Hp.Mana);
	}

	[Fact]
	public void Death_spawns_one_ragdoll_shows_the_quit_button_and_stops_the_player()
	{
		Player();
		EnemyStats rat = Enemy("Rat", 20, 5f);
		BoxCollider bite = Add<BoxCollider>("Bite", "EnemyBox", rat.gameObject);
		Frames();
		// A bite of 200 exceeds the player's 100 health, so the player dies.
		rat.DAM = 200;
		player.SendMessage("OnTriggerEnter", bite);
		Frames(3);
		// A second killing hit three frames later must not spawn a second ragdoll.
		player.SendMessage("OnTriggerEnter", bite);
		Frames();
		Assert.Equal(1, Count("PlayerRagdoll(Clone)"));
		Assert.NotNull(GameObject.FindGameObjectWithTag("DeathQuit"));
		Assert.True(lm.dead && !lm.pauseallowed);
		Assert.False(player.GetComponent<CharacterController>().enabled || player.GetComponent<PlayerMovementLayered>().enabled
			|| Stats.enabled || player.GetComponent<CastingSpells>().enabled);
		Assert.Equal("0/100", Text("HPTXT"));
		// Pausing is refused after death because pauseallowed is false.
		Tap(KeyCode.P);
		Assert.False(lm.paused);
	}

	[Fact]
	public void Stats_load_level_up_and_save()
	{
		// The saved level, EXP, modifiers, keys and gold are loaded when Player() starts.
		PlayerPrefs.SetInt("PlayerLevel", 2);
		PlayerPrefs.SetInt("PlayerEXP", 150);
		PlayerPrefs.SetFloat("EXPmod", 1.1f);
		PlayerPrefs.SetInt("StrengthMod", 3);
		PlayerPrefs.SetInt("UpgradePoints", 1);
		PlayerPrefs.SetInt("Keys", 2);
		PlayerPrefs.SetInt("Gold", 50);
		Player();
		// The ATKDEFgui with ATKgui true shows attack (4 with StrengthMod 3); the other shows
		// defence (2).
		GUIText attack = Add<GUIText>("ATK", "Untagged");
		attack.gameObject.AddComponent<ATKDEFgui>().ATKgui = true;
		GUIText defence = Add<GUIText>("DEF", "Untagged");
		defence.gameObject.AddComponent<ATKDEFgui>();
		Frames(2);
		Assert.Equal(new[] { "2", "150", "50", "4", "2" }, new[] { Text("LVTXT"), Text("EXPTXT"), Text("GTXT"), attack.text, defence.text });
		// Textures() names the HUD textures t0, t1 and so on, so the name shows the index chosen:
		// EXP bar t6 for 150 EXP at level 2, and gold icon t1 for 50 gold.
		Assert.Equal("t6", GameObject.FindGameObjectWithTag("EXPBAR").guiTexture.texture.name);
		Assert.Equal("t1", GameObject.FindGameObjectWithTag("GoldGUI").guiTexture.texture.name);
		// 35 EXP at level 2 moves the player to level 3, with EXP reset to 0 and one more upgrade
		// point.
		player.SendMessage("AddEXP", 35);
		Frames();
		Assert.Equal(new[] { 3, 0, 2 }, new[] { Stats.PlayerLevel, Stats.PlayerEXP, Stats.UpgradePoints });
		player.SendMessage("AddEXPDirect", 10);
		// Gold set to 100000 is shown and saved as 99999, and the gold icon moves to t4.
		Stats.Gold = 100000;
		Frames(2);
		Assert.Equal("10", Text("EXPTXT"));
		Assert.Equal("99999", Text("GTXT"));
		Assert.Equal("t4", GameObject.FindGameObjectWithTag("GoldGUI").guiTexture.texture.name);
		// The save writes the level-up values; SwordID 11 is the default sword, and EXPmod rises
		// from 1.1 to 1.2 with the level gained.
		player.SendMessage("savegame");
		Assert.Equal(new[] { 3, 10, 2, 2, 99999, 11 }, new[] { PlayerPrefs.GetInt("PlayerLevel"), PlayerPrefs.GetInt("PlayerEXP"),
			PlayerPrefs.GetInt("UpgradePoints"), PlayerPrefs.GetInt("Keys"), PlayerPrefs.GetInt("Gold"), PlayerPrefs.GetInt("SwordID") });
		Assert.Equal(1.2f, PlayerPrefs.GetFloat("EXPmod"), 3);
	}

	[Fact]
	public void Equipment_prompts_for_a_found_item_and_the_buttons_answer()
	{
		Player();
		// There are two AcceptDeclineSword buttons, and only the one with AcceptButton true
		// accepts.
		AcceptDeclineSword accept = Add<AcceptDeclineSword>("Accept");
		accept.AcceptButton = true;
		AcceptDeclineSword decline = Add<AcceptDeclineSword>("Decline");
		Frames();
		// The defaults are 11, 21 and 31; the sword model index is the ID less ten here (11 →
		// model 1, 16 → model 6).
		Assert.Equal(new[] { 11, 21, 31 }, new[] { Equipment.SwordID, Equipment.ShieldID, Equipment.HelmetID });
		Assert.True(Equipment.SwordModels[1].activeSelf && !Equipment.SwordModels[6].activeSelf);
		// Offering an item freezes time and disables pausing until the offer is answered.
		Equipment.EquipSword(16);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(lm.pauseallowed);
		Assert.Equal("This weapon is called \nCleaver (+10 Damage)\n will you equip it?", Text("ADTXT"));
		// Accepting swaps the model, lengthens the hit box to 2.7, sets TotalDamageFinal to 11,
		// resumes time and sells the old sword for 1 gold.
		accept.SendMessage("OnMouseDown");
		Frames(3);
		Assert.Equal(16, Equipment.SwordID);
		Assert.True(Equipment.SwordModels[6].activeSelf && !Equipment.SwordModels[1].activeSelf);
		Assert.Equal(2.7f, SwordBox.size.z);
		Assert.Equal(11, Stats.TotalDamageFinal);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(lm.pauseallowed && !GameObject.FindGameObjectWithTag("ADTXT").guiText.enabled);
		Assert.StartsWith("Sold a weapon +1 gold.", Log);
		// Declining the offered shield keeps 21 and sells the found one, which brings gold to 2.
		Equipment.EquipShield(27);
		decline.SendMessage("OnMouseDown");
		Frames(2);
		Assert.Equal(21, Equipment.ShieldID);
		Assert.Equal(2, Stats.Gold);
		Assert.StartsWith("Sold Golden Troy (+7 Defense) +1 gold.", Log);
		Equipment.save();
		Assert.Equal(16, PlayerPrefs.GetInt("SwordID"));
	}

	[Fact]
	public void Pickups_are_routed_to_their_scripts_and_handed_to_the_player()
	{
		Player();
		// Each drop tier holds one ID, so the pickup is the same whichever tier is rolled.
		GameObject sword = Holder<SwordPickup>("SwordPickup", p => p.CommonDrops = p.UncommonDrops = p.RareDrops = new[] { 112 });
		GameObject shield = Holder<ShieldPickup>("ShieldPickup", p => p.CommonDrops = p.UncommonDrops = p.RareDrops = new[] { 24 });
		GameObject helmet = Holder<HelmetPickup>("HelmetPickup", p => p.CommonDrops = p.UncommonDrops = p.RareDrops = new[] { 35 });
		GameObject spell = Holder<SpellPickup>("SpellPickup", p => p.CommonDrops = p.UncommonDrops = p.RareDrops = new[] { 4 });
		GameObject key = Holder<KeyPickup>("Key", p => p.nonlevelKey = true);
		Frames();
		Touch(sword);
		Assert.Contains("Kitten Killer", Text("ADTXT"));
		// The sword offer is declined by setting the flag directly, so SwordID stays 11.
		Equipment.decline = true;
		Frames();
		Touch(shield);
		Assert.Contains("Magic Shield", Text("ADTXT"));
		// Shield 24 and helmet 35 are accepted, the spell unlocks Mage Light, and the key adds one
		// to Keys.
		Equipment.accept = true;
		Frames();
		Touch(helmet);
		Assert.Contains("Octo Helmet", Text("ADTXT"));
		Equipment.accept = true;
		Touch(spell);
		Touch(key);
		Frames(2);
		Assert.Equal(new[] { 11, 24, 35, 1 }, new[] { Equipment.SwordID, Equipment.ShieldID, Equipment.HelmetID, Stats.Keys });
		Assert.True(player.GetComponent<SpellManager>().MageLightUnlocked);
		// Each holder is removed once its pickup is taken.
		Assert.Equal(0, Count("Holder"));
	}

	/// <summary>
	/// Wraps a pickup of type T, tagged by its kind, in a Holder with PickupTerrainCollide, adds
	/// the collider that Touch sends, and lets set fill its fields; it returns the pickup's own
	/// object, not the holder.
	/// </summary>
	GameObject Holder<T>(string tag, System.Action<T> set) where T : Component
	{
		GameObject holder = Make("Holder");
		holder.AddComponent<PickupTerrainCollide>();
		T pickup = Add<T>("Pickup", tag, holder);
		pickup.gameObject.AddComponent<BoxCollider>();
		set(pickup);
		return pickup.gameObject;
	}

	/// <summary>
	/// Feeds the pickup's collider to the player's trigger handler, as a physics overlap would.
	/// </summary>
	void Touch(GameObject pickup)
	{
		player.SendMessage("OnTriggerEnter", pickup.collider);
	}

	[Fact]
	public void Potions_coins_and_exp_heal_restore_and_pay_capped()
	{
		Player();
		// The health potion stands alone, while the mana and EXP potions sit in holders, so the
		// final count also checks that holders are removed.
		HPandMPpotions health = Add<HPandMPpotions>("HealthPotion", "Potion");
		health.IsAHealthPotion = true;
		GameObject holder = Make("Holder");
		holder.AddComponent<PickupTerrainCollide>();
		HPandMPpotions mana = Add<HPandMPpotions>("ManaPotion", "Potion", holder);
		GameObject expHolder = Make("Holder");
		expHolder.AddComponent<PickupTerrainCollide>();
		Exppotions exp = Add<Exppotions>("ExpPotion", "Potion", expHolder);
		GoldCoin coin = Add<GoldCoin>("Coin", "Coin");
		coin.coinPickup = new AudioClip { name = "ching" };
		// full is a copy made before any potion is used, so it is still unspent for the
		// capped-heal check.
		HPandMPpotions full = Object.Instantiate(health) as HPandMPpotions;
		Frames();
		Hp.Health = 50;
		Hp.Mana = 0;
		foreach (Component c in new Component[] { health, mana, exp, coin }) c.SendMessage("OnTriggerEnter", player.collider);
		// The gains fall in random ranges: health +5 to +20, mana +5 to +10, and EXP 20 to 40,
		// always even.
		Assert.InRange(Hp.Health, 55, 70);
		Assert.InRange(Hp.Mana, 5, 10);
		Assert.InRange(Stats.PlayerEXP, 20, 40);
		Assert.Equal(0, Stats.PlayerEXP % 2);
		Assert.Equal(1, Stats.Gold);
		// The coin's sound plays at a point and is the second such sound.
		Assert.Equal("ching", AudioSource.playedAtPoint[1].name);
		Hp.Health = 95;
		full.SendMessage("OnTriggerEnter", player.collider);
		// From 95, a health potion tops out at 100.
		Assert.Equal(100, Hp.Health);
		Frames(2);
		Assert.Equal(0, Count("Holder") + Count("HealthPotion") + Count("Coin"));
	}

	[Fact]
	public void Pickup_holders_sink_to_the_terrain_spinning_and_fly_up_when_pushed()
	{
		PickupTerrainCollide holder = Add<PickupTerrainCollide>("Holder");
		// At speed 2, a holder starting at y 5 is near y 3 after one second, so it sinks 2 units a
		// second.
		holder.speed = 2;
		holder.transform.position = new Vector3(0, 5, 0);
		PickupTerrainCollide coin = Add<PickupTerrainCollide>("Coin");
		// A coin holder does not spin, so its forward vector stays on z.
		coin.coin = true;
		Rigidbody body = Add<Rigidbody>("Loot");
		GiveForceUp push = body.gameObject.AddComponent<GiveForceUp>();
		push.forcemin = 100;
		push.forcemax = 200;
		Frames(50);
		Assert.InRange(holder.transform.position.y, 2.9f, 3.1f);
		Assert.InRange(holder.transform.TransformDirection(Vector3.forward).x, 0.98f, 0.99f);
		Assert.Equal(1f, coin.transform.TransformDirection(Vector3.forward).z);
		// Touching terrain stops the sinking, and y stays at 3 for the next second.
		holder.SendMessage("OnTriggerEnter", Add<BoxCollider>("Ground", "Terrain"));
		Frames(50);
		Assert.InRange(holder.transform.position.y, 2.9f, 3.1f);
		// GiveForceUp adds only upward force, between forcemin and an upper bound that the test
		// allows up to 603.
		float force = body.addedForce.y;
		Assert.True(force >= 100 && force <= 603 && body.addedForce.x == 0);
	}

	[Fact]
	public void Spells_cycle_with_their_icon_and_cost_and_unlock_once()
	{
		PlayerPrefs.SetInt("Fireball", 1);
		Player();
		SpellManager spells = player.GetComponent<SpellManager>();
		// The textures are named so that the icon shown can be read back.
		spells.lockedSpell = new Texture2D { name = "lock" };
		spells.Fireball = new Texture2D { name = "fire" };
		Frames();
		// Right arrow selects spell 1, the Fireball unlocked through PlayerPrefs, with a cost of
		// 2.
		Tap(KeyCode.RightArrow);
		Assert.Equal(new[] { "1", "Cost 2 Mana", "fire" }, new[] { Text("CurrentSpellText"), Text("ManaCostText"), spells.CurrentSpell.texture.name });
		// C moves on to a spell that is not unlocked, giving the lock icon and a blank cost.
		Tap(KeyCode.C);
		Assert.Equal("lock", spells.CurrentSpell.texture.name);
		Assert.Equal("", Text("ManaCostText"));
		// From spell 1, three C taps end on 0, and one Z tap from 0 goes to 3.
		Tap(KeyCode.C);
		Tap(KeyCode.C);
		Assert.Equal(0, spells.CurrentSpellNumber);
		Tap(KeyCode.Z);
		Assert.Equal(3, spells.CurrentSpellNumber);
		// Unlocking a spell already owned sells it for 1 gold, and the log puts the sale above the
		// pick-up message, newest line first.
		player.SendMessage("UnlockSpell", 3);
		player.SendMessage("UnlockSpell", 3);
		Assert.Equal(1, PlayerPrefs.GetInt("MinorHeal"));
		Assert.Equal(1, Stats.Gold);
		Assert.StartsWith("Sold Minor Heal +1 gold.\nPicked up Minor Heal spell!", Log);
		// Spell 7 behaves differently: the repeat logs Gave blood +0 gold and gold stays 1.
		player.SendMessage("UnlockSpell", 7);
		player.SendMessage("UnlockSpell", 7);
		Assert.Equal(1, PlayerPrefs.GetInt("BloodArea"));
		Assert.Equal(1, Stats.Gold);
		Assert.StartsWith("Gave blood +0 gold.", Log);
	}

	[Fact]
	public void Casting_needs_the_spell_and_the_mana_and_shooting_spends_it()
	{
		PlayerPrefs.SetInt("Fireball", 1);
		PlayerPrefs.SetInt("Hawk", 1);
		PlayerPrefs.SetInt("MaxMana", 20);
		Player();
		CastingSpells cast = player.GetComponent<CastingSpells>();
		cast.fireball = Prefab("fireball");
		cast.hawk = Prefab("hawk");
		Frames();
		// Spell 0 is selected at start, so Cast does nothing.
		cast.Cast();
		Assert.False(cast.magic);
		player.GetComponent<SpellManager>().CurrentSpellNumber = 1;
		Frames();
		// With spell 1 and Fireball unlocked, Q sets magic and the Magic parameter.
		Tap(KeyCode.Q);
		Assert.True(cast.magic && Anim.GetBool("Magic"));
		// ShootSpell is sent by hand as an animation event; it spends 2 mana and spawns the
		// fireball at FrontOfPlayer (z 1).
		player.SendMessage("ShootSpell");
		Assert.Equal(18, Hp.Mana);
		Assert.Equal(1f, GameObject.Find("fireball(Clone)").transform.position.z);
		// 0.6 s later the cast has ended.
		Frames(30);
		Assert.False(cast.magic);
		// Mana 1 is below the cost of 2, so no cast happens.
		Hp.Mana = 1;
		cast.Cast();
		Assert.False(cast.magic);
		Hp.Mana = 20;
		// Spell 6 is refused while hawkout is true, even with mana 20.
		player.GetComponent<SpellManager>().CurrentSpellNumber = 6;
		cast.hawkout = true;
		cast.Cast();
		Assert.False(cast.magic);
	}

	[Fact]
	public void Bolts_fly_forward_and_hurt_enemies_without_defence_but_not_animals()
	{
		Player();
		EnemyStats rat = Enemy("Rat", 20, 5f);
		Frames();
		// DEF 10 would stop these hits if defence applied; instead, ice 4 and fire 5 take the rat
		// from 20 to 11.
		rat.DEF = 10;
		Fireball fire = Add<Fireball>("Fireball");
		fire.Explode = Prefab("Boom");
		IceBolt ice = Add<IceBolt>("IceBolt");
		ice.Explode = fire.Explode;
		ice.Damage = 4;
		Frames(10);
		// 0.2 s of flight puts the fireball near z 2, about 10 units a second.
		Assert.InRange(fire.transform.position.z, 1.9f, 2.1f);
		fire.SendMessage("OnTriggerEnter", rat.collider);
		ice.SendMessage("OnTriggerEnter", rat.collider);
		Assert.Equal(11, rat.HP);
		// The log puts the newest line first, so the ice bolt hit, sent second, heads it.
		Assert.StartsWith("Your spell did 4 damage\nYour spell did 5 damage", Log);
		Fireball other = Add<Fireball>("Fireball2");
		other.Explode = fire.Explode;
		Frames();
		// An Animal is immune and answers in the log; every bolt still explodes and removes
		// itself, leaving three Boom clones and no bolts.
		rat.tag = "Animal";
		other.SendMessage("OnTriggerEnter", rat.collider);
		Frames();
		Assert.StartsWith("Your magic cannot harm me!", Log);
		Assert.Equal(3, Count("Boom(Clone)"));
		Assert.Equal(0, Count("Fireball") + Count("IceBolt") + Count("Fireball2"));
	}

	[Fact]
	public void Magic_shield_changes_damage_healing_and_durations()
	{
		// ShieldID 24, the Magic Shield in the pickup test, changes each spell's numbers.
		PlayerPrefs.SetInt("ShieldID", 24);
		Player();
		// A MageLight point is placed 3 units ahead of the player for the light spell.
		Make("Light", "MageLight", player, 3f);
		Fireball fire = Add<Fireball>("Fireball");
		IceBolt ice = Add<IceBolt>("IceBolt");
		Bloodboil blood = Add<Bloodboil>("Blood");
		BubbleShield bubble = Add<BubbleShield>("Bubble");
		HammerOfLight hammer = Add<HammerOfLight>("Hammer");
		MageLight light = Add<MageLight>("MageLightSpell");
		Frames(2);
		Hp.Health = 50;
		Add<Heal>("Heal").HealPower = 5;
		Hawk hawk = HawkSpell();
		Frames();
		// With the shield, the spells carry these damages, and a Heal of power 5 raises 50 to 63.
		Assert.Equal(new[] { 7, 15, 2, 30, 20 }, new[] { fire.Damage, ice.Damage, blood.Damage, hammer.Damage, hawk.Damage });
		Assert.Equal(63, Hp.Health);
		// About 2.5 s from the start the bubble is gone; the light still exists near 12.5 s and is
		// gone by about 14.5 s.
		Frames(120);
		Assert.Null(GameObject.Find("Bubble"));
		Assert.NotNull(GameObject.Find("MageLightSpell"));
		Frames(500);
		Assert.NotNull(GameObject.Find("MageLightSpell"));
		Frames(100);
		Assert.Null(GameObject.Find("MageLightSpell"));
	}

	/// <summary>
	/// Builds a hawk named like a clone of the hawk prefab, with a LeftShoulderSpawn point 1 unit
	/// behind the player, a rocket particle child and explosion prefabs.
	/// </summary>
	Hawk HawkSpell()
	{
		Make("Shoulder", "LeftShoulderSpawn", player, -1f);
		Hawk hawk = Add<Hawk>("hawk(Clone)");
		hawk.gameObject.AddComponent<Animator>();
		hawk.RocketParticle = Make("Rocket", "Untagged", hawk.gameObject);
		hawk.Explode = hawk.Explode2 = Prefab("Feathers");
		return hawk;
	}

	[Fact]
	public void Heal_light_hammer_blood_and_bubble_do_their_work()
	{
		Player();
		EnemyStats rat = Enemy("Rat", 50, 5f);
		GameObject lightPoint = Make("Light", "MageLight", player, 3f);
		Heal heal = Add<Heal>("Heal");
		heal.HealPower = 5;
		MageLight light = Add<MageLight>("MageLightSpell");
		HammerOfLight hammer = Add<HammerOfLight>("Hammer");
		hammer.rotateSpeed = 2;
		hammer.Damage = 10;
		hammer.dust = Prefab("Dust");
		hammer.LP = hammer.transform;
		hammer.groundhit = new AudioClip { name = "thud" };
		hammer.gameObject.AddComponent<AudioSource>();
		Bloodboil blood = Add<Bloodboil>("Blood");
		blood.Damage = 3;
		BubbleShield bubble = Add<BubbleShield>("Bubble");
		bubble.Explode = Prefab("Pop");
		GameObject spit = Make("Spit", "EnemyProjectile");
		spit.AddComponent<BoxCollider>();
		Frames(2);
		Hp.Health = 50;
		// Start is sent again by hand so that the heal applies after Health is set to 50.
		heal.SendMessage("Start");
		Assert.Equal(55, Hp.Health);
		// Moving the player shows which spells follow what: the light follows the light point, and
		// blood and bubble follow the player.
		player.transform.position = new Vector3(4, 0, 0);
		Frames(10);
		Assert.Equal(lightPoint.transform.position, light.transform.position);
		Assert.Equal(player.transform.position, blood.transform.position);
		Assert.Equal(player.transform.position, bubble.transform.position);
		// The hammer tilts as it swings, with forward y near -0.4 after 0.2 s.
		Assert.InRange(hammer.transform.TransformDirection(Vector3.forward).y, -0.41f, -0.4f);
		BoxCollider ground = Add<BoxCollider>("Ground", "Terrain");
		// Two terrain hits play one thud but leave two dust clouds, and they stop the hammer
		// turning.
		hammer.SendMessage("OnTriggerEnter", ground);
		hammer.SendMessage("OnTriggerEnter", ground);
		hammer.SendMessage("OnTriggerEnter", rat.collider);
		Quaternion turned = hammer.transform.rotation;
		// Blood deals 3 per OnTriggerStay, so two calls plus the hammer's 10 take 50 to 34.
		blood.SendMessage("OnTriggerStay", rat.collider);
		blood.SendMessage("OnTriggerStay", rat.collider);
		// The bubble removes an enemy projectile it touches and pops.
		bubble.SendMessage("OnTriggerStay", spit.collider);
		Frames(5);
		Assert.Equal(turned, hammer.transform.rotation);
		Assert.Equal(new[] { "thud" }, hammer.audio.played.ConvertAll(c => c.name).ToArray());
		Assert.Equal(2, Count("Dust(Clone)"));
		Assert.Equal(50 - 10 - 3 - 3, rat.HP);
		Assert.Null(GameObject.Find("Spit"));
		Assert.NotNull(GameObject.Find("Pop(Clone)"));
	}

	[Fact]
	public void Hawk_waits_follows_the_player_and_strikes_the_enemy_that_check_finds()
	{
		Player();
		CastingSpells cast = player.GetComponent<CastingSpells>();
		Frames(2);
		Hawk hawk = HawkSpell();
		hawk.Damage = 12;
		// The hawk is placed 5 units behind the player.
		hawk.transform.position = new Vector3(0, 0, -5);
		Frames();
		// A live hawk sets hawkout on CastingSpells.
		Assert.True(cast.hawkout);
		Vector3 waiting = hawk.transform.position;
		// The hawk holds still while the player is idle and moves forward once the player walks.
		Frames(10);
		Assert.Equal(waiting, hawk.transform.position);
		Host.Press(KeyCode.W);
		Frames(10);
		Assert.True(hawk.transform.position.z > waiting.z);
		Host.Release(KeyCode.W);
		// A rat 12 units ahead becomes AttackTarget within 1.2 s, and the hawk starts its attack
		// with the rocket on.
		EnemyStats rat = Enemy("Rat", 50, 12f);
		Frames(60);
		Assert.Equal(rat.transform, hawk.AttackTarget);
		Assert.True(hawk.RocketParticle.activeSelf && hawk.GetComponent<Animator>().GetBool("Attack"));
		// The strike deals its 12 damage, clears hawkout and removes the hawk.
		hawk.SendMessage("OnTriggerEnter", rat.collider);
		Frames();
		Assert.Equal(38, rat.HP);
		Assert.False(cast.hawkout);
		Assert.Null(GameObject.Find("hawk(Clone)"));
	}
}
