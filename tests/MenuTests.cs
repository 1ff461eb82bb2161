using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// These are the texture folders of the centre, world and level menus.
	/// </summary>
	private const string C = "ResourcesMenuCenter/", W = "ResourcesMenuWorld/", L = "ResourcesMenuLevel/";

	private static void run(int _frames)
	{
		for(int i = 0; i < _frames; i++) EngineHost.Frame();
	}

	private static void menu()
	{
		EngineHost.Reset();
		Program.buildScene("Menu");
		// Two frames let the menu draw before anything is asserted.
		run(2);
	}

	private static string[] shown()	{	return EngineHost.drawList.Select(d => d.text).ToArray();	}

	// taps the middle of the first drawn item with this texture or text, then lets a slide end
	private static void tap(string _text)
	{
		Rect r = EngineHost.drawList.First(d => d.text == _text).rect;
		EngineHost.Tap(r.x + r.width / 2, r.y + r.height / 2);
		// 30 frames let any menu slide finish before the next check.
		run(30);
	}

	private static void fresh()
	{
		EngineHost.Reset();
		PlayerPrefs.DeleteAll();
	}

	[Fact]
	public void MainMenuSharesTogglesSoundKeepsAdsAndPlays()
	{
		fresh();
		menu();
		foreach(string t in new[] { "background_menu_center", "btn_play", "btn_account", "share", "btn_facebook", "btn_twitter", "btn_sound", "btn_melody" })
			Assert.Contains(C + t, shown());
		Assert.Contains("btn_other_games", shown());
		tap(C + "btn_facebook");
		Assert.Equal("ShareFacebookMenu", ZaltevikAnalyticsManager.instance.events.Last());
		tap(C + "btn_twitter");
		Assert.Equal("ShareTwitterMenu", ZaltevikAnalyticsManager.instance.events.Last());
		tap(C + "btn_sound");
		tap(C + "btn_melody");
		// Rebuilding the menu proves the toggles were saved. GetInt's default of 1 makes a stored
		// 0 visible.
		menu();
		Assert.Contains(C + "btn_sound_disabled", shown());
		Assert.Contains(C + "btn_melody_disabled", shown());
		Assert.Equal(0, PlayerPrefs.GetInt("MELODY", 1));
		tap("no_more_ads_button");
		Assert.Contains("no_more_ads_button", shown());
		tap(C + "btn_play");
		Assert.Contains(W + "background_menu_world", shown());
		Assert.DoesNotContain(C + "btn_play", shown());
	}

	[Fact]
	public void WorldMenuShowsProgressAndOpensOnlyOpenWorlds()
	{
		fresh();
		PlayerPrefs.SetInt("WORLD1_LEVEL1_NB_STAR", 3);
		PlayerPrefs.SetInt("WORLD1_LEVEL20_NB_STAR", 2);
		PlayerPrefs.SetInt("WORLD1_NB_STAR", 5);
		PlayerPrefs.SetInt("GAME_NB_STAR", 5);
		menu();
		tap(C + "btn_play");
		// Per world, the labels are stars out of 60, then levels with stars out of 20. World 1 has
		// 2 such levels, and Total sums all stars.
		Assert.Equal(new[] { W + "World_1", "5/60", "2/20", W + "World_2", "0/60", "0/20", W + "World_3_disabled", "0/60", "0/20", "Total: 5" },
			EngineHost.drawList.Where(d => d.kind == "label" || d.text.StartsWith(W + "World_")).Select(d => d.text));
		tap(W + "World_3_disabled");
		Assert.Contains(W + "World_1", shown());
		tap(W + "World_2");
		Assert.Contains("WORLD 2", shown());
		tap("btn_back");
		Assert.Contains(W + "World_1", shown());
		// The world menu's back texture is "Btn_back", capitalised unlike the level menu's
		// "btn_back".
		tap("Btn_back");
		Assert.Contains(C + "btn_play", shown());
	}

	[Fact]
	public void LevelMenuShowsLocksAndStarsAndLoadsOpenLevels()
	{
		fresh();
		PlayerPrefs.SetInt("WORLD1_LEVEL1_NB_STAR", 3);
		PlayerPrefs.SetInt("WORLD1_LEVEL2_NB_STAR", 1);
		PlayerPrefs.SetInt("WORLD1_NB_STAR", 4);
		menu();
		tap(C + "btn_play");
		tap(W + "World_1");
		string[] s = shown();
		Assert.Contains("WORLD 1", s);
		Assert.Contains("4/60", s);
		GUIStyle stars = EngineHost.drawList.Last(d => d.text == "4/60").style;
		Assert.Equal((TextAnchor.MiddleCenter, new Color(0, 0.3f, 0.3f, 1)), (stars.alignment, stars.normal.textColor));
		Assert.True(EngineHost.drawList.Last(d => d.text == "").style.fontSize < stars.fontSize);
		// Level 3 opens after level 2, leaving 17 of the 20 locked.
		Assert.Equal(new[] { L + "Level_1", L + "Level_2", L + "Level_3" }, s.Where(t => t.StartsWith(L + "Level_")).ToArray());
		Assert.Equal(17, s.Count(t => t == L + "level_locked"));
		Assert.Equal(3 + 1 + 1, s.Count(t => t == "cadeau"));
		// Level 2's one star leaves two dim gifts, and the unplayed level 3 shows three.
		Assert.Equal(2 + 3, s.Count(t => t == "cadeau_disabled"));
		// With no builder and a null name, a tap on a locked level shows up as the name staying
		// null.
		Application.sceneBuilder = null;
		Application.loadedLevelName = null;
		tap(L + "level_locked");
		Assert.Null(Application.loadedLevelName);
		tap(L + "Level_3");
		Application.sceneBuilder = Program.buildScene;
		Assert.Equal("World1Level3", Application.loadedLevelName);
	}

	[Fact]
	public void LaunchAndSavedStatsAreSentOncePerRun()
	{
		fresh();
		// The flag is static, so it is cleared here to make this run send the launch stats again.
		ZaltevikUIManager.statsSent = false;
		PlayerPrefs.SetString("SEND_LEVEL_STAT", "http://stats.example/update/game/level?world=1;");
		menu();
		// Saved level stats are sent and cleared as soon as the menu starts.
		Assert.Equal("", PlayerPrefs.GetString("SEND_LEVEL_STAT"));
		run(60);
		string launch = PlayerPrefs.GetString("SEND_APPLICATION_STAT");
		Assert.Contains("/update/application/launch?", launch);
		menu();
		Assert.Contains("world=1", PlayerPrefs.GetString("SEND_LEVEL_STAT"));
		run(60);
		// A second menu in the same run does not resend the launch stats.
		Assert.Equal(launch, PlayerPrefs.GetString("SEND_APPLICATION_STAT"));
	}

	[Fact]
	public void ATouchThatEndsOutsideAButtonDoesNotPressIt()
	{
		fresh();
		menu();
		Rect r = EngineHost.drawList.First(d => d.text == C + "btn_play").rect;
		// Touch y counts from the bottom and GUI rects from the top, hence the flip.
		Input.SetTouch(new Vector2(r.x + r.width / 2, Screen.height - r.y - r.height / 2), TouchPhase.Began);
		EngineHost.Frame();
		Input.SetTouch(new Vector2(400, 10), TouchPhase.Ended);
		run(30);
		Input.ClearTouch();
		Assert.Contains(C + "btn_play", shown());
	}
}
