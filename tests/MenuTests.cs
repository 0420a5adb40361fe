/*
 * Drives the menu and out-of-level scripts through the World test base. Each test builds the
 * objects a scene would hold with Add and Make and wires their inspector fields by hand. It then
 * steps frames and sends Unity messages such as OnMouseDown, OnMouseOver or OnTriggerEnter the way
 * the engine would. Results are read back from PlayerPrefs, Application.loadedLevelName, Screen
 * and component fields. Tests whose script reloads a scene first load a named level and set
 * Host.Levels, so that LoadLevel by index resolves to a name. Helpers placed next to the tests
 * they serve build the shared set-ups.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs outside the levels: intro, menus, music, options, map, shop, book, tutorial, debug tools.</summary>
public class MenuTests : World
{
	/// <summary>
	/// Builds a logo that starts fully transparent and carries a GUItextureFade with raise on,
	/// increment 0.1 and Rate 0.05, so the intro can fade it in and back out.
	/// </summary>
	static GUITexture Logo(string name)
	{
		GUITexture logo = Add<GUITexture>(name);
		logo.color = new Color(1, 1, 1, 0);
		GUItextureFade fade = logo.gameObject.AddComponent<GUItextureFade>();
		fade.increment = 0.1f;
		fade.Rate = 0.05f;
		fade.raise = true;
		return logo;
	}

	[Fact]
	public void Intro_shows_the_credits_with_fading_logos_then_saves_and_opens_the_menu()
	{
		PreMenuManager intro = Add<PreMenuManager>("Intro");
		intro.MenuText = Add<GUIText>("Credits");
		intro.Skip = Add<GUIText>("Skip");
		intro.Taco = Logo("Taco");
		intro.NordaNixLogo = Logo("Logo");
		// Counting 0.1 per frame, the checks below fall at 1, 6, 10, 17.8 and 19.3 seconds into
		// the intro.
		Frames(10, 0.1f);
		// On a first viewing the first credit line is up after one second and the skip hint stays
		// empty, unlike the next test where BeginWatched is already 1.
		Assert.Equal(new[] { "A  game by Alex Rowan and Sam Ellery", "" }, new[] { intro.MenuText.text, intro.Skip.text });
		Assert.InRange(intro.Taco.color.a, 0.99f, 1.11f);
		Frames(50, 0.1f);
		// By six seconds the first logo has faded back out and the second has not begun, so the
		// two logos are expected to show one after the other.
		Assert.InRange(intro.Taco.color.a, -0.11f, 0.01f);
		Assert.Equal(0f, intro.NordaNixLogo.color.a);
		Frames(40, 0.1f);
		Assert.Equal("Intro Music by Grey Lantern", intro.MenuText.text);
		Assert.InRange(intro.NordaNixLogo.color.a, 0.99f, 1.11f);
		Frames(78, 0.1f);
		Assert.Equal("Special Thanks to Chris Halden", intro.MenuText.text);
		// BeginWatched is saved before the menu loads; the menu load only comes after 1.5 more
		// seconds.
		Assert.Equal(1, PlayerPrefs.GetInt("BeginWatched"));
		Assert.Equal("", Application.loadedLevelName);
		Frames(15, 0.1f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void Intro_once_watched_can_be_skipped_with_space()
	{
		// Marks the intro as already seen before it starts.
		PlayerPrefs.SetInt("BeginWatched", 1);
		PreMenuManager intro = Add<PreMenuManager>("Intro");
		intro.MenuText = Add<GUIText>("Credits");
		intro.Skip = Add<GUIText>("Skip");
		intro.Taco = Logo("Taco");
		intro.NordaNixLogo = Logo("Logo");
		Frames();
		Assert.Equal("(Space) to skip", intro.Skip.text);
		// A single tap is expected to load the menu at once, without waiting for the timed
		// credits.
		Tap(KeyCode.Space);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void Title_fades_in_over_its_time_then_removes_itself()
	{
		GUITexture title = Add<GUITexture>("Title");
		title.gameObject.AddComponent<TitleFade>().FadeTime = 2;
		// With FadeTime 2 the test expects half alpha after 51 frames, then exactly 1 after 102
		// frames with the fade component gone, so the alpha stops at 1 rather than overshooting.
		Frames(51);
		Assert.InRange(title.color.a, 0.49f, 0.51f);
		Frames(51);
		Assert.Equal(1f, title.color.a);
		Assert.Null(title.GetComponent<TitleFade>());
	}

	/// <summary>
	/// Makes a menu button that moves at speed 2 between 0 and 1. The 90 degree yaw turns local
	/// forward onto world +x, which is why the tests read position.x.
	/// </summary>
	ButtonScript Button(string name)
	{
		ButtonScript b = Add<ButtonScript>(name);
		b.buttonName = name;
		b.speed = 2;
		b.transformBack = 0;
		b.transformForward = 1;
		b.transform.rotation = Quaternion.Euler(0, 90, 0);
		return b;
	}

	[Fact]
	public void Menu_buttons_slide_out_under_the_mouse_and_a_click_slashes_and_loads_once()
	{
		gm = Make("GameManager", "GameManager");
		gm.AddComponent<AudioSource>();
		gm.AddComponent<Music>().SwordClick = new AudioClip { name = "slash" };
		MenuMouseScript mouse = Add<MenuMouseScript>("Main Camera", "MainCamera");
		ButtonScript play = Button("Play");
		Frames();
		// OnMouseOver is sent on each frame, as Unity does while the cursor rests on a collider.
		// Forty frames carry the button to its forward limit of 1 and give the camera script the
		// hovered name.
		for (int i = 0; i < 40; i++)
		{
			play.SendMessage("OnMouseOver");
			Frames();
		}
		Assert.InRange(play.transform.position.x, 1f, 1.05f);
		Assert.Equal("Play", mouse.ButtonName);
		// After the exit message the button slides back to 0 and the camera script drops the name.
		play.SendMessage("OnMouseExit");
		Frames(40);
		Assert.Null(mouse.ButtonName);
		Assert.InRange(play.transform.position.x, -0.05f, 0f);
		play.SendMessage("OnMouseOver");
		// The mouse stays held over three frames, yet exactly one slash sound and one load are
		// expected, so the click must act on the press and not on the held state.
		Host.Press(KeyCode.Mouse0);
		Frames(3);
		Assert.Equal(new[] { "slash" }, gm.audio.played.ConvertAll(c => c.name).ToArray());
		Assert.Equal("PlaySelect", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("Options", "Options")]
	[InlineData("Tutorial", "Tutorial")]
	[InlineData("Story", "Book")]
	[InlineData("BackPlay", "MainMenu")]
	[InlineData("Quit", "")]
	public void Menu_buttons_lead_to_their_screens(string button, string level)
	{
		gm = Make("GameManager", "GameManager");
		gm.AddComponent<AudioSource>();
		gm.AddComponent<Music>();
		// Setting ButtonName directly skips the hover step. The click then routes by that name:
		// Story goes to Book, BackPlay to MainMenu, and Quit loads nothing but sets Host.HasQuit.
		Add<MenuMouseScript>("Main Camera").ButtonName = button;
		Host.Press(KeyCode.Mouse0);
		Frames(2);
		Assert.Equal(level, Application.loadedLevelName);
		Assert.Equal(button == "Quit", Host.HasQuit);
	}

	[Fact]
	public void Music_keeps_the_first_copy_across_loads_and_drops_later_ones()
	{
		Music music = Add<Music>("Music", "Music");
		music.gameObject.AddComponent<AudioSource>();
		MapMusicActual map = Add<MapMusicActual>("MapMusic");
		map.gameObject.AddComponent<AudioSource>();
		Frames();
		Application.LoadLevel("Map");
		Frames();
		// The == null checks rely on UnityEngine.Object treating a destroyed object as null, so
		// they read as "still alive" here.
		Assert.True(music != null && map != null);
		// Copies added after the first instances are expected to be destroyed on the next frame,
		// while the originals stay.
		Music second = Add<Music>("Music", "Music");
		MapMusicActual secondMap = Add<MapMusicActual>("MapMusic");
		Frames();
		Assert.True(second == null && secondMap == null && music != null);
		MusicActual level = Add<MusicActual>("LevelMusic");
		level.gameObject.AddComponent<AudioSource>();
		// Adding level music is expected to remove the map music within two frames.
		Frames(2);
		Assert.True(map == null);
		Application.LoadLevel("Level1");
		Frames();
		// The same keep-the-first rule holds for level music across the load to Level1.
		MusicActual secondLevel = Add<MusicActual>("LevelMusic");
		secondLevel.gameObject.AddComponent<AudioSource>();
		Frames();
		Assert.True(secondLevel == null && level != null);
	}

	[Fact]
	public void Music_scripts_drop_the_other_track_and_follow_the_music_setting()
	{
		Make("Music", "Music");
		Make("MapMusic");
		DestoryMapMusicOnly level = Add<DestoryMapMusicOnly>("LevelMusic");
		level.gameObject.AddComponent<AudioSource>();
		level.success = new AudioClip { name = "success" };
		DestroyMenuMusicOnly menu = Add<DestroyMenuMusicOnly>("MenuMusic");
		menu.gameObject.AddComponent<AudioSource>();
		Frames();
		Assert.Null(GameObject.Find("MapMusic"));
		Assert.Null(GameObject.Find("Music"));
		// With no MusicOn key the setting reads 0, and the level music plays at 0.2.
		Assert.Equal(0.2f, level.audio.volume);
		// A MusicOn of 1 means music off, since the off button stores 1; here the menu track drops
		// to volume 0 on the next frame.
		PlayerPrefs.SetInt("MusicOn", 1);
		Frames();
		Assert.Equal(0f, menu.audio.volume);
		// Completed swaps in the success clip and plays it, so the clip shows both as current and
		// as the first entry played.
		level.Completed();
		Assert.Equal("success", level.audio.clip.name);
		Assert.Equal("success", level.audio.played[0].name);
		// DestroyMusic and DeathtoMusic each remove the Music object as well. DestroyMusic also
		// follows MusicOn, which is still 1, hence volume 0.
		Make("Music", "Music");
		DestroyMusic other = Add<DestroyMusic>("Other");
		other.gameObject.AddComponent<AudioSource>();
		Frames();
		Assert.Null(GameObject.Find("Music"));
		Assert.Equal(0f, other.audio.volume);
		Make("Music", "Music");
		Add<DeathtoMusic>("Death");
		Frames();
		Assert.Null(GameObject.Find("Music"));
	}

	[Fact]
	public void Music_buttons_save_the_setting_and_swap_the_textures()
	{
		ToggleMusicManager toggler = Add<ToggleMusicManager>("MusicToggler");
		toggler.On = Add<GUITexture>("On");
		toggler.Off = Add<GUITexture>("Off");
		Texture2D[] t = Textures(4);
		toggler.OnN = t[0];
		toggler.OffN = t[1];
		toggler.OnE = t[2];
		toggler.OffE = t[3];
		MusicButtons off = Add<MusicButtons>("OffButton");
		MusicButtons on = Add<MusicButtons>("OnButton");
		on.On = true;
		Frames();
		// With MusicOn unset (0), On shows its E texture and Off its N texture, so the E variant
		// marks the chosen setting.
		Assert.Equal(new[] { t[2], t[1] }, new[] { toggler.On.texture, toggler.Off.texture });
		// Each button saves and swaps both textures within the message itself, with no frame in
		// between.
		off.SendMessage("OnMouseDown");
		Assert.Equal(1, PlayerPrefs.GetInt("MusicOn"));
		Assert.Equal(new[] { t[0], t[3] }, new[] { toggler.On.texture, toggler.Off.texture });
		on.SendMessage("OnMouseDown");
		Assert.Equal(0, PlayerPrefs.GetInt("MusicOn"));
		Assert.Equal(t[2], toggler.On.texture);
	}

	[Fact]
	public void Resolution_applies_the_saved_preset_and_the_buttons_change_and_save_it()
	{
		// The asserts below expect preset 2 to be 1280 by 720 and preset 4 to be 1920 by 1080, and
		// a fullscreen value of 1 to mean full screen.
		PlayerPrefs.SetInt("ResolutionNumber", 2);
		PlayerPrefs.SetInt("fullscreen", 1);
		gm = Make("GameManager", "GameManager");
		gm.AddComponent<ResolutionManager>();
		ResolutionButtons res = Add<ResolutionButtons>("1920");
		res.number = 4;
		ResolutionButtons full = Add<ResolutionButtons>("Fullscreen");
		full.gameObject.AddComponent<GUITexture>();
		full.fsbutton = true;
		full.checkedtexture = new Texture2D { name = "checked" };
		full.uncheckedtexture = new Texture2D { name = "unchecked" };
		Frames();
		Assert.Equal(new[] { 1280, 720 }, new[] { Screen.width, Screen.height });
		Assert.True(Screen.fullScreen);
		Assert.Equal("checked", full.guiTexture.texture.name);
		// Each click applies and saves at once. The preset button stores its number, and the
		// fullscreen button flips the saved flag from 1 to 0 and shows the unchecked texture.
		res.SendMessage("OnMouseDown");
		full.SendMessage("OnMouseDown");
		Assert.Equal(new[] { 1920, 1080, 4, 0 }, new[] { Screen.width, Screen.height, PlayerPrefs.GetInt("ResolutionNumber"), PlayerPrefs.GetInt("fullscreen") });
		Assert.False(Screen.fullScreen);
		Assert.Equal("unchecked", full.guiTexture.texture.name);
		MapManager map = Add<MapManager>("MapManager");
		map.wood800 = Add<GUITexture>("800");
		map.wood1024 = Add<GUITexture>("1024");
		map.wood1280 = Add<GUITexture>("1280");
		map.wood1440 = Add<GUITexture>("1440");
		map.wood1920 = Add<GUITexture>("1920");
		// All wood textures start disabled, so the check shows MapManager enabling only the one
		// that matches the current 1920 width.
		foreach (GUITexture w in new[] { map.wood800, map.wood1024, map.wood1280, map.wood1440, map.wood1920 }) w.enabled = false;
		Frames();
		Assert.True(map.wood1920.enabled && !map.wood800.enabled && !map.wood1280.enabled);
	}

	[Fact]
	public void New_game_seeds_missing_settings_and_deleting_progress_resets_the_save()
	{
		// Options is loaded first, so the reload after deleting progress has a level to come back
		// to.
		Host.Levels = new[] { "MainMenu", "Options" };
		Application.LoadLevel("Options");
		Frames();
		// These keys are set before MasterSave runs, so the check can show that it fills only
		// missing keys. MaxHP stays 150, while MaxMana, PointCost, PlayerLevel and StrengthMod get
		// 10, 25, 1 and 1, and EXPmod gets 1.
		PlayerPrefs.SetInt("MaxHP", 150);
		PlayerPrefs.SetInt("HighestLevelCompleted", 5);
		PlayerPrefs.SetInt("Fireball", 1);
		PlayerPrefs.SetInt("MinorHeal", 1);
		gm = Make("GameManager", "GameManager");
		gm.AddComponent<MasterSave>();
		StoryCompletion story = gm.AddComponent<StoryCompletion>();
		DeleteProg delete = Add<DeleteProg>("Delete");
		DeleteProg sure = Add<DeleteProg>("Sure");
		DeleteProg kidding = Add<DeleteProg>("Kidding");
		DeleteProg doIt = Add<DeleteProg>("DoIt");
		foreach (DeleteProg d in new[] { delete, sure, kidding, doIt }) d.gameObject.AddComponent<GUITexture>();
		delete.DeleteProgButton = kidding.KiddingButton = doIt.DoItButton = true;
		delete.AreYouSure = kidding.AreYouSure = sure.gameObject;
		delete.DoIt = kidding.DoIt = doIt.gameObject;
		delete.Kidding = kidding.gameObject;
		kidding.DeleteProgGUI = delete.gameObject;
		// The Sure panel and DoIt start hidden; the delete flow shows and hides them.
		sure.gameObject.SetActive(false);
		doIt.gameObject.SetActive(false);
		Frames();
		Assert.Equal(new[] { 150, 10, 25, 1, 1 }, new[] { PlayerPrefs.GetInt("MaxHP"), PlayerPrefs.GetInt("MaxMana"),
			PlayerPrefs.GetInt("PointCost"), PlayerPrefs.GetInt("PlayerLevel"), PlayerPrefs.GetInt("StrengthMod") });
		Assert.Equal(1f, PlayerPrefs.GetFloat("EXPmod"));
		// StoryCompletion picks up the saved HighestLevelCompleted of 5 on its first frame.
		Assert.Equal(5, story.HighestLevelCompleted);
		delete.SendMessage("OnMouseDown");
		// Delete opens the confirmation: Sure and DoIt appear, Kidding's texture turns on and
		// Delete's turns off. Kidding undoes exactly that.
		Assert.True(sure.gameObject.activeSelf && doIt.gameObject.activeSelf && kidding.guiTexture.enabled && !delete.guiTexture.enabled);
		kidding.SendMessage("OnMouseDown");
		Assert.True(!sure.gameObject.activeSelf && !doIt.gameObject.activeSelf && delete.guiTexture.enabled && !kidding.guiTexture.enabled);
		delete.SendMessage("OnMouseDown");
		// DoIt resets at once: story progress goes to 0, MaxHP to 100 and both spells to 0, and
		// the gear gets the starting IDs 11, 21 and 31.
		doIt.SendMessage("OnMouseDown");
		Assert.Equal(0, story.HighestLevelCompleted);
		Assert.Equal(new[] { 100, 0, 0, 0, 11, 21, 31 }, new[] { PlayerPrefs.GetInt("MaxHP"), PlayerPrefs.GetInt("HighestLevelCompleted"),
			PlayerPrefs.GetInt("Fireball"), PlayerPrefs.GetInt("MinorHeal"), PlayerPrefs.GetInt("SwordID"), PlayerPrefs.GetInt("ShieldID"), PlayerPrefs.GetInt("HelmetID") });
		// The next frame reloads Options, so the Delete object built for this scene is gone.
		Frames();
		Assert.Equal("Options", Application.loadedLevelName);
		Assert.Null(GameObject.Find("Delete"));
	}

	[Fact]
	public void Map_markers_show_with_story_progress_and_lead_to_their_levels()
	{
		PlayerPrefs.SetInt("HighestLevelCompleted", 2);
		gm = Make("GameManager", "GameManager");
		StoryCompletion story = gm.AddComponent<StoryCompletion>();
		GUIText name = Add<GUIText>("MapName");
		MapMarker[] markers = new MapMarker[2];
		for (int i = 0; i < 2; i++)
		{
			markers[i] = Add<MapMarker>("Marker" + i);
			markers[i].gameObject.AddComponent<GUITexture>();
			// Marker 0 needs 2 completed levels and marker 1 needs 3. Against a saved 2, only the
			// first is shown at first.
			markers[i].HighestCompleteNeeded = 2 + i;
			markers[i].LevelName = "Level " + (3 + i);
			markers[i].LevelToLoad = "Level" + (3 + i);
			markers[i].MapNameText = name;
			markers[i].OverTexture = new Texture2D { name = "over" };
			markers[i].NormalTexture = new Texture2D { name = "normal" };
		}
		Frames();
		Assert.True(markers[0].guiTexture.enabled && !markers[1].guiTexture.enabled);
		// Check keeps the highest value. 1 changes nothing, while 3 raises and saves the progress
		// and lets marker 1 appear on the next frame.
		story.Check(1);
		story.Check(3);
		Frames();
		Assert.True(markers[1].guiTexture.enabled);
		Assert.Equal(3, PlayerPrefs.GetInt("HighestLevelCompleted"));
		markers[1].SendMessage("OnMouseOver");
		Assert.Equal("Level 4", name.text);
		Assert.Equal("over", markers[1].guiTexture.texture.name);
		markers[1].SendMessage("OnMouseExit");
		// Leaving a marker sets the name text to a single space, not to an empty string.
		Assert.Equal(" ", name.text);
		// The click only requests LevelToLoad; the loaded name changes after the next frame.
		markers[1].SendMessage("OnMouseDown");
		Frames();
		Assert.Equal("Level4", Application.loadedLevelName);
	}

	[Fact]
	public void Map_links_go_back_to_the_map_or_their_level_and_open_the_campaign_page()
	{
		BackScript back = Add<BackScript>("Back");
		back.gameObject.AddComponent<GUITexture>();
		back.Level = "MainMenu";
		back.OverTexture = new Texture2D { name = "over" };
		back.NormalTexure = new Texture2D { name = "normal" };
		// No effect of the link click is asserted; it only has to run without throwing.
		Add<KickstarterLink>("Link").SendMessage("OnMouseDown");
		back.SendMessage("OnMouseOver");
		Assert.Equal("over", back.guiTexture.texture.name);
		back.SendMessage("OnMouseExit");
		Assert.Equal("normal", back.guiTexture.texture.name);
		// BackScript loads its Level field and GoToMap loads Map, each after one frame.
		back.SendMessage("OnMouseDown");
		Frames();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Add<GoToMap>("ToMap").SendMessage("OnMouseDown");
		Frames();
		Assert.Equal("Map", Application.loadedLevelName);
	}

	UpgradeManager Shop()
	{
		UpgradeManager shop = Add<UpgradeManager>("UpgradeManager");
		// The six text fields are set by reflection, so each name must match a public instance
		// field of UpgradeManager. Otherwise GetField gives null and the SetValue call throws.
		foreach (string f in new[] { "UpgradePointsTXT", "HPTXT", "MPTXT", "STRTXT", "BuyTXT", "CurrentGoldTXT" })
			typeof(UpgradeManager).GetField(f).SetValue(shop, Add<GUIText>(f));
		shop.HPplus = Add<GUITexture>("HPplus");
		shop.MPplus = Add<GUITexture>("MPplus");
		shop.STRplus = Add<GUITexture>("STRplus");
		return shop;
	}

	[Fact]
	public void Upgrade_shop_shows_what_points_buy_and_the_buttons_spend_save_and_reload()
	{
		// Shop is loaded as the current level, so the reload after buying returns to it.
		Host.Levels = new[] { "Shop" };
		Application.LoadLevel("Shop");
		Frames();
		PlayerPrefs.SetInt("UpgradePoints", 2);
		PlayerPrefs.SetInt("MaxHP", 100);
		PlayerPrefs.SetInt("Gold", 60);
		UpgradeManager shop = Shop();
		UpgradeButton hp = Add<UpgradeButton>("HP");
		hp.HPplus = true;
		UpgradeButton str = Add<UpgradeButton>("STR");
		str.STRplus = true;
		UpgradeButton buy = Add<UpgradeButton>("Buy");
		buy.Buy = true;
		Frames();
		Assert.Equal(new[] { "Total Points: 2", "100", "Buy Point(25)", "Current Gold: 60" },
			new[] { shop.UpgradePointsTXT.text, shop.HPTXT.text, shop.BuyTXT.text, shop.CurrentGoldTXT.text });
		// With 2 points, HP and MP upgrades are offered but STR is not. After buying, 3 points do
		// show STR, so STR is expected to need three points.
		Assert.True(shop.HPplus.gameObject.activeSelf && shop.MPplus.gameObject.activeSelf && !shop.STRplus.gameObject.activeSelf);
		// The STR click with 2 points changes nothing. The HP click spends one point for 10 HP,
		// taking points from 2 to 1 and MaxHP from 100 to 110.
		str.SendMessage("OnMouseDown");
		hp.SendMessage("OnMouseDown");
		Assert.Equal(new[] { 1, 110 }, new[] { PlayerPrefs.GetInt("UpgradePoints"), PlayerPrefs.GetInt("MaxHP") });
		// Each buy adds a point, takes the current cost in gold and raises the cost by 5. From 60
		// gold, 60 - 25 - 30 leaves 5; points go from 1 to 3 and the cost ends at 35.
		buy.SendMessage("OnMouseDown");
		buy.SendMessage("OnMouseDown");
		Assert.Equal(new[] { 3, 5, 35 }, new[] { PlayerPrefs.GetInt("UpgradePoints"), PlayerPrefs.GetInt("Gold"), PlayerPrefs.GetInt("PointCost") });
		// A frame later the shop scene reloads and its UpgradeManager is destroyed, so a fresh one
		// is built.
		Frames();
		Assert.Null(GameObject.Find("UpgradeManager"));
		Assert.Equal("Shop", Application.loadedLevelName);
		shop = Shop();
		Frames();
		Assert.True(shop.STRplus.gameObject.activeSelf);
		// AddSTR spends all three points and raises StrengthMod from its unset 0 to 1.
		shop.AddSTR();
		Assert.Equal(new[] { 0, 1 }, new[] { PlayerPrefs.GetInt("UpgradePoints"), PlayerPrefs.GetInt("StrengthMod") });
	}

	/// <summary>
	/// Builds a ten-page book with only the start page active, plus a cover whose material the page
	/// script switches among three. The armed flag sets both canClick and the button's Click.
	/// </summary>
	Book BookScene(bool armed)
	{
		Book book = Add<Book>("bookModifier");
		GameObject[] pages = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			pages[i] = Make("page" + i);
			pages[i].SetActive(i == 0);
		}
		book.pageStart = pages[0];
		book.page1 = pages[1]; book.page2 = pages[2]; book.page3 = pages[3]; book.page4 = pages[4];
		book.page5 = pages[5]; book.page6 = pages[6]; book.page7 = pages[7]; book.page8 = pages[8];
		book.pageEnd = pages[9];
		book.canClick = armed;
		pageScript page = Add<pageScript>("Page");
		page.pageStart = Make("Cover");
		page.pageStart.AddComponent<Renderer>();
		page.page1 = new Material { name = "m1" };
		page.page2 = new Material { name = "m2" };
		page.page3 = new Material { name = "m3" };
		Add<BookButton>("Button").Click = armed;
		return book;
	}

	/// <summary>
	/// A click here is a press, a hover message to the button while pressed, a release and then one
	/// frame.
	/// </summary>
	static void ClickBook()
	{
		Host.Press(KeyCode.Mouse0);
		GameObject.Find("Button").SendMessage("OnMouseOver");
		Host.Release(KeyCode.Mouse0);
		Frames();
	}

	[Fact]
	public void Story_book_turns_a_page_a_click_two_seconds_apart_and_ends_at_the_map()
	{
		Book book = BookScene(true);
		Frames();
		Assert.Equal("m1", GameObject.Find("Cover").renderer.material.name);
		// The second click comes straight after the first and is expected to be ignored: only page
		// 1 is reached, and the cover shows m2.
		ClickBook();
		ClickBook();
		Frames();
		Assert.Equal(1, book.currPage);
		Assert.True(book.page1.activeSelf);
		Assert.Equal("m2", GameObject.Find("Cover").renderer.material.name);
		// After 100 more frames the two-second wait has passed, so the next click turns to page 2.
		// The 101-frame gaps that follow keep each later click past the wait.
		Frames(100);
		ClickBook();
		Assert.Equal(2, book.currPage);
		Frames(101);
		ClickBook();
		Frames(101);
		ClickBook();
		Frames();
		Assert.Equal("Map", Application.loadedLevelName);
	}

	[Fact]
	public void Story_book_in_a_later_band_turns_at_once_and_allows_more_pages()
	{
		// HighestLevelCompleted 3 puts the book in a later band. There, clicks one frame apart
		// each turn a page up to page 5, and the sixth click loads Map.
		PlayerPrefs.SetInt("HighestLevelCompleted", 3);
		Book book = BookScene(true);
		Frames();
		for (int i = 0; i < 5; i++) ClickBook();
		Assert.Equal(5, book.currPage);
		Assert.Equal("", Application.loadedLevelName);
		ClickBook();
		Assert.Equal("Map", Application.loadedLevelName);
	}

	/// <summary>
	/// Builds the progress script with ten objective textures and ten inactive objective objects.
	/// </summary>
	TutorialProgressScript Tutorial()
	{
		TutorialProgressScript tut = Add<TutorialProgressScript>("Tut", "Tut");
		tut.CurrentGUI = Add<GUITexture>("Objective");
		tut.ObjectiveGUIs = Textures(10);
		tut.ObjectiveObjects = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			tut.ObjectiveObjects[i] = Make("Objective" + i);
			tut.ObjectiveObjects[i].SetActive(false);
		}
		return tut;
	}

	[Fact]
	public void Tutorial_spots_count_once_and_the_end_spot_saves_and_leaves()
	{
		Player();
		TutorialProgressScript tut = Tutorial();
		TutorialXspot walk = Add<TutorialXspot>("Walk");
		TutorialXspot sword = Add<TutorialXspot>("Sword");
		sword.target = true;
		TutorialXspot spell = Add<TutorialXspot>("Spell");
		spell.Spelltarget = spell.target = true;
		TutorialXspot end = Add<TutorialXspot>("End");
		end.end = true;
		// After two frames objective 0 is expected to be shown.
		Frames(2);
		Assert.True(tut.ObjectiveObjects[0].activeSelf);
		// The walk spot is entered twice but must count once. The sword spot needs the player's
		// attack box, and the spell spot needs a collider tagged Fireball.
		walk.SendMessage("OnTriggerEnter", player.collider);
		walk.SendMessage("OnTriggerEnter", player.collider);
		sword.SendMessage("OnTriggerEnter", player.GetComponent<PlayerMovementLayered>().AttackBox);
		spell.SendMessage("OnTriggerEnter", Add<BoxCollider>("Fire", "Fireball"));
		Frames();
		// Three objectives done show objective object 3 and texture t3, and by then the player has
		// gained 4 EXP.
		Assert.Equal(3, tut.ObjectivesCompleted);
		Assert.True(tut.ObjectiveObjects[3].activeSelf && tut.CurrentGUI.texture.name == "t3");
		Assert.Equal(4, player.GetComponent<PlayerStats>().PlayerEXP);
		// The end spot saves that EXP to PlayerPrefs and loads PlaySelect.
		end.SendMessage("OnTriggerEnter", player.collider);
		Frames();
		Assert.Equal(4, PlayerPrefs.GetInt("PlayerEXP"));
		Assert.Equal("PlaySelect", Application.loadedLevelName);
	}

	[Fact]
	public void Tutorial_pickups_key_chest_and_enemy_do_their_work_count_and_tip()
	{
		Player();
		TutorialProgressScript tut = Tutorial();
		Component[] pickups = { Held<SwordPickupTUT>("SwordPickup"), Held<ShieldPickupTUT>("ShieldPickup"),
			Held<HelmetPickupTUT>("HelmetPickup"), Held<SpellPickupTUT>("SpellPickup"), Held<KeyPickupTUT>("Key") };
		// Each drop list of the first four pickups holds a single value: sword 12, shield 22,
		// helmet 33 and 1 for the spell.
		int[] items = { 12, 22, 33, 1 };
		for (int i = 0; i < 4; i++)
			foreach (string f in new[] { "CommonDrops", "UncommonDrops", "RareDrops" })
				pickups[i].GetType().GetField(f).SetValue(pickups[i], new[] { items[i] });
		GameObject chest = Make("Chest", "Chest");
		chest.AddComponent<Animator>();
		chest.AddComponent<BoxCollider>();
		ChestScriptTUT box = chest.AddComponent<ChestScriptTUT>();
		box.Locked = true;
		box.Eplane = Make("Eplane", "Untagged", chest);
		box.Eplane.AddComponent<Renderer>();
		box.Particles = Make("Particles", "Untagged", chest);
		// The chest and the enemy each get three drop points and a Loot prefab in every rarity
		// list.
		box.CommonDrops = box.UncommonDrops = box.RareDrops = new[] { Prefab("Loot") };
		box.dLp1 = box.dLp2 = box.dLp3 = chest.transform;
		GameObject agent = Make("Agent");
		PathAgentComponent path = agent.AddComponent<PathAgentComponent>();
		EnemyStatsTUT enemy = Add<EnemyStatsTUT>("TutRat", "Enemy", agent);
		enemy.HP = 5;
		enemy.DEF = 1;
		enemy.EXPvalue = 3;
		enemy.Ragdoll = Prefab("Ragdoll");
		enemy.dLp1 = enemy.dLp2 = enemy.dLp3 = Add<EnemyDrops>("Drop", "Untagged", enemy.gameObject).transform;
		enemy.dLp1.GetComponent<EnemyDrops>().CommonDrops = enemy.dLp1.GetComponent<EnemyDrops>().UncommonDrops = enemy.dLp1.GetComponent<EnemyDrops>().RareDrops = new[] { Prefab("Loot") };
		Frames(2);
		// Touching the locked chest without a key must neither show the E prompt nor allow
		// opening.
		player.SendMessage("OnTriggerEnter", chest.collider);
		Assert.False(box.Eplane.renderer.enabled || box.allowed);
		foreach (Component p in pickups)
		{
			player.SendMessage("OnTriggerEnter", p.collider);
			// Only the shield is declined, so its 22 is not among the values checked below.
			player.GetComponent<PlayerEquipment>().accept = !(p is ShieldPickupTUT);
			player.GetComponent<PlayerEquipment>().decline = p is ShieldPickupTUT;
			Frames(2);
		}
		Assert.Equal(new[] { 12, 33, 1 }, new[] { player.GetComponent<PlayerEquipment>().SwordID, player.GetComponent<PlayerEquipment>().HelmetID,
			player.GetComponent<PlayerStats>().Keys });
		Assert.True(player.GetComponent<SpellManager>().FireballUnlocked);
		Assert.StartsWith("Pro Tip: Bosses drop boss keys which unlock boss chests", Log);
		// With the key taken, the chest prompt shows. Holding E during OnTriggerStay opens the
		// chest and spends the key.
		player.SendMessage("OnTriggerEnter", chest.collider);
		Assert.True(box.Eplane.renderer.enabled);
		Host.Press(KeyCode.E);
		chest.SendMessage("OnTriggerStay", player.collider);
		Host.Release(KeyCode.E);
		// Hits of 0 and 4 and a spell hit of 2 are expected to kill the 5 HP, 1 DEF enemy. The
		// kill gives its 3 EXP and one ragdoll and aborts its path request.
		enemy.SendMessage("TakeDamageEnemy", 0);
		enemy.SendMessage("TakeDamageEnemy", 4);
		enemy.SendMessage("TakeDamageEnemySpell", 2);
		Frames(3);
		Assert.Equal(new[] { 7, 0, 3, 6, 1 }, new[] { tut.ObjectivesCompleted, player.GetComponent<PlayerStats>().Keys,
			player.GetComponent<PlayerStats>().PlayerEXP, Count("Loot(Clone)"), Count("Ragdoll(Clone)") });
		Assert.True(path.requestAborted && enemy == null && box.Eplane == null);
		Assert.StartsWith("Pro Tip: LOOOOT!!! (Reactions may vary)\nPro Tip: Real chests will be better than this", Log);
	}

	/// <summary>
	/// Puts the pickup on a child of a holder carrying PickupTerrainCollide, and adds a BoxCollider
	/// so the test has a collider to pass in OnTriggerEnter.
	/// </summary>
	T Held<T>(string tag) where T : Component
	{
		GameObject holder = Make("Holder");
		holder.AddComponent<PickupTerrainCollide>();
		T pickup = Add<T>(typeof(T).Name, tag, holder);
		pickup.gameObject.AddComponent<BoxCollider>();
		return pickup;
	}

	[Fact]
	public void Tutorial_platform_opens_after_seven_objectives_and_mana_refills_below_five()
	{
		Player();
		TutorialProgressScript tut = Tutorial();
		Add<MiscTUTscript>("Platform").platform = true;
		Add<MiscTUTscript>("Fountain").manaRestore = true;
		Frames(2);
		player.GetComponent<PlayerHPandMana>().Mana = 5;
		// Six objectives leave the platform in place, and mana 5 is not refilled. Seven remove the
		// platform, and mana 4 is refilled to 10, so the fountain acts only below 5.
		tut.ObjectivesCompleted = 6;
		Frames();
		Assert.NotNull(GameObject.Find("Platform"));
		Assert.Equal(5, player.GetComponent<PlayerHPandMana>().Mana);
		player.GetComponent<PlayerHPandMana>().Mana = 4;
		tut.ObjectivesCompleted = 7;
		Frames(2);
		Assert.Null(GameObject.Find("Platform"));
		Assert.Equal(10, player.GetComponent<PlayerHPandMana>().Mana);
	}

	[Fact]
	public void Free_camera_replaces_the_main_camera_and_flies_turns_and_speeds_up()
	{
		Make("Main Camera", "MainCamera");
		FreeCamera cam = Add<FreeCamera>("FreeCamera");
		cam.adjustmentSpeed = 5;
		cam.fastSpeed = 20;
		cam.adjustmentRotSpeed = 45;
		cam.fastRotSpeed = 90;
		// Adding the free camera removes the object tagged MainCamera.
		Frames();
		Assert.Null(GameObject.FindGameObjectWithTag("MainCamera"));
		// Keys stay held across two 50-frame runs, after which the camera is expected near (5, 20,
		// 25).
		Host.Press(KeyCode.T);
		Host.Press(KeyCode.H);
		Frames(50);
		Host.Release(KeyCode.H);
		Host.Press(KeyCode.LeftControl);
		Host.Press(KeyCode.R);
		Frames(50);
		Host.Release(KeyCode.LeftControl);
		Host.Release(KeyCode.R);
		Assert.InRange(cam.transform.position.z, 24.9f, 25.1f);
		Assert.InRange(cam.transform.position.x, 4.9f, 5.1f);
		Assert.InRange(cam.transform.position.y, 19.9f, 20.1f);
		Host.Release(KeyCode.T);
		// With T released, Shift and F for 50 frames leave z unchanged and turn forward x to about
		// 0.707, the sine of 45 degrees.
		Host.Press(KeyCode.LeftShift);
		Host.Press(KeyCode.F);
		Frames(50);
		Assert.InRange(cam.transform.position.z, 24.9f, 25.1f);
		Assert.InRange(cam.transform.TransformDirection(Vector3.forward).x, 0.7f, 0.71f);
	}

	[Fact]
	public void Leveling_tool_adds_exp_levels_saves_and_deletes()
	{
		Host.Levels = new[] { "Debug" };
		Application.LoadLevel("Debug");
		Frames();
		LevelingUpPlayerPref tool = LevelTool();
		// A fresh tool seeds exp 0 and lvl 1.
		Assert.Equal(new[] { 0, 1 }, new[] { PlayerPrefs.GetInt("exp"), PlayerPrefs.GetInt("lvl") });
		// Holding Up adds exp frame by frame until it reaches 100. That is expected to raise lvl
		// to 2 and EXPmod to 1.2, which is checked to three decimals.
		Host.Press(KeyCode.UpArrow);
		while (PlayerPrefs.GetInt("exp") < 100) Frames();
		Host.Release(KeyCode.UpArrow);
		Frames();
		Assert.Equal("Exp = " + PlayerPrefs.GetInt("exp"), tool.EXPtxt.text);
		Assert.Equal(new[] { "LV = 2", "level up" }, new[] { tool.LVLtxt.text, tool.DEBUG.text });
		Assert.Equal(1.2f, tool.EXPmod, 3);
		// After a reload, an exp of 230 keeps lvl at 2, so 230 is still below the next threshold.
		PlayerPrefs.SetInt("exp", 230);
		Application.LoadLevel("Debug");
		Frames();
		tool = LevelTool();
		Assert.Equal(new[] { 2, 230 }, new[] { PlayerPrefs.GetInt("lvl"), PlayerPrefs.GetInt("exp") });
		// S reports Saving. D removes the saved keys, exp among them, and the tool object is gone
		// afterwards.
		Tap(KeyCode.S);
		Assert.Equal("Saving", tool.DEBUG.text);
		Tap(KeyCode.D);
		Assert.False(PlayerPrefs.HasKey("exp"));
		Assert.Null(GameObject.Find("Tool"));
	}

	/// <summary>
	/// Builds the tool with its three text fields and runs one frame, so its start-up code has run
	/// before the test reads PlayerPrefs.
	/// </summary>
	static LevelingUpPlayerPref LevelTool()
	{
		LevelingUpPlayerPref tool = Add<LevelingUpPlayerPref>("Tool");
		tool.EXPtxt = Add<GUIText>("Exp");
		tool.LVLtxt = Add<GUIText>("Lvl");
		tool.DEBUG = Add<GUIText>("Debug");
		Frames();
		return tool;
	}
}
