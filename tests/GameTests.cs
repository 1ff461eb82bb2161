using System.Linq;
using UnityEngine;
using Xunit;
using zaltevik;
using GM = ZaltevikGameManager;

/// <summary>
/// Each test starts from a reset engine, and tests never share a scene.
/// </summary>
public class GameTests
{
	const string B = "Button/btn_";

	static void frames(int _n)
	{
		for(int i = 0; i < _n; i++)
			EngineHost.Frame();
	}

	static void play(int _world, int _level, float _x, float _y, int _frames)
	{
		// Resetting the engine and clearing PlayerPrefs keeps stars, sound settings and unlocks
		// from earlier tests out of the asserts.
		EngineHost.Reset();
		PlayerPrefs.DeleteAll();
		// Setting the builder lets later level loads (next, replay, skip) build real scenes.
		Application.sceneBuilder = Program.buildScene;
		Level.build(_world, _level);
		// The tilt is set before any frame runs, so it applies from the first physics step.
		Input.acceleration = new Vector3(_x, _y, 0);
		frames(_frames);
	}

	static GameObject find(string _name) { return GameObject.Find(_name); }
	/// <summary>
	/// This is true only when every text is in the current frame's draw list.
	/// </summary>
	static bool shown(params string[] _texts) { return _texts.All(t => EngineHost.drawList.Any(d => d.text == t)); }
	static int count(string _text) { return EngineHost.drawList.Count(d => d.text == _text); }

	static void tap(string _texture)
	{
		// Last picks the most recently drawn match, which is the topmost one when a popup covers
		// the HUD. It throws if nothing with that texture was drawn.
		Rect r = EngineHost.drawList.Last(d => d.text == _texture).rect;
		EngineHost.Tap(r.x + r.width / 2, r.y + r.height / 2);
	}

	[Fact]
	public void UprightPhoneDropsSantaThroughGiftAndKeyIntoTheChimney()
	{
		play(1, 1, -1, 0, 45);
		// At 45 frames the star and key are taken but the win is not declared yet. WON comes
		// within 15 more frames, and the popup appears only after 25 more.
		Assert.Equal(1, GM.nbStar);
		Assert.Equal("star1", EngineHost.playedSounds.Single());
		Assert.Equal(PadlockScript.PADLOCK_STATE.OPEN, PadlockScript.padlockState);
		// The padlock is mid-fade here, with alpha strictly between 0 and 1.
		Assert.InRange(find("Cadenas").renderer.material.color.a, 0.01f, 0.99f);
		frames(15);
		Assert.Equal(GM.GAME_STATE.WON, GM.gameState);
		Assert.InRange(find("Player").transform.localScale.x, 0.01f, 0.99f);
		Assert.False(shown("popups/img_sprite_congratulation"));
		frames(25);
		Assert.True(shown("popups/img_sprite_congratulation", B + "popup_home", B + "popup_replay", B + "facebook", B + "twitter"));
		Assert.Equal(1, count("popups/cadeau"));
		// One lit gift and two dim ones match the single star.
		Assert.Equal(2, count("popups/cadeau_disabled"));
		Assert.Equal(1, PlayerPrefs.GetInt("WORLD1_LEVEL1_NB_STAR"));
		Assert.Equal(1, PlayerPrefs.GetInt("GAME_NB_STAR"));
		Assert.True(GM.isLevelOpen(1, 2));
		tap(B + "facebook");
		Assert.StartsWith("Facebook: " + ZaltevikConstants.MESSAGE_WIN, ZaltevikWrapper.getInstance().lastShare);
		tap(B + "popup_next");
		Assert.Equal("World1Level2", Application.loadedLevelName);
	}

	[Fact]
	public void SpikeOrScreenLimitsLoseTheLevel()
	{
		play(1, 1, -0.7f, -0.7f, 80);
		Assert.Equal(GM.GAME_STATE.LOST, GM.gameState);
		play(1, 1, -0.7f, 0.7f, 30);
		Assert.Equal(GM.GAME_STATE.LOST, GM.gameState);
		GameObject santa = find("Player");
		Assert.Equal("Santa", santa.renderer.material.mainTexture.name);
		Assert.False(santa.GetComponent<SphereCollider>());
		// Once the level is lost, a later win call changes neither the state nor the saved
		// progress.
		GM.instance.finishGameAndWin();
		Assert.Equal(GM.GAME_STATE.LOST, GM.gameState);
		Assert.False(GM.isLevelDone(1, 1));
		frames(50);
		Assert.True(shown("popups/img_sprite_mission_failed", B + "popup_home", B + "popup_replay", B + "facebook", B + "twitter"));
		Assert.False(shown(B + "popup_next"));
		tap(B + "twitter");
		Assert.StartsWith("Twitter: " + ZaltevikConstants.MESSAGE_LOST, ZaltevikWrapper.getInstance().lastShare);
		tap(B + "popup_home");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void PauseStopsTheSceneAndOffersItsButtons()
	{
		// Only one frame runs, so the HUD is drawn before the pause.
		play(1, 1, -0.7f, 0.7f, 1);
		Assert.True(shown("WORLD 1\nLEVEL 1", B + "pause", B + "replay"));
		tap(B + "pause");
		Assert.True(ZaltevikPauseManager.isPaused);
		Vector3 santa = find("Player").transform.position;
		Quaternion turn = find("Scene").transform.rotation;
		frames(10);
		// Position and rotation are compared exactly, so any drift while paused fails the test.
		Assert.Equal(santa, find("Player").transform.position);
		Assert.Equal(turn, find("Scene").transform.rotation);
		Assert.True(shown("popups/resume", "popups/main_menu", "popups/replay", "popups/skip_level", B + "sound", B + "melody", "no_more_ads_button"));
		tap(B + "sound");
		tap(B + "melody");
		Assert.Equal(0, PlayerPrefs.GetInt("SOUND"));
		Assert.True(shown(B + "sound_disabled", B + "melody_disabled"));
		tap("popups/resume");
		Assert.Equal(1f, Time.timeScale);
		frames(2);
		Assert.NotEqual(santa, find("Player").transform.position);
		GM manager = GM.instance;
		tap(B + "replay");
		Assert.NotSame(manager, GM.instance);
		tap(B + "pause");
		tap("popups/skip_level");
		// Skipping gives no stars but still loads the next level and clears the pause.
		Assert.Equal(0, GM.getLevelStars(1, 1));
		Assert.Equal("World1Level2", Application.loadedLevelName);
		Assert.False(ZaltevikPauseManager.isPaused);
		frames(1);
		Assert.True(shown("WORLD 1\nLEVEL 2"));
		tap(B + "pause");
		tap("no_more_ads_button");
		Assert.True(shown("no_more_ads_button"));
		// The button stays after a tap while unpaid and goes only once paid. The flag is set back
		// afterwards.
		ZaltevikWrapper.getInstance().markNoMoreAdsPaid(true);
		frames(1);
		Assert.False(shown("no_more_ads_button"));
		ZaltevikWrapper.getInstance().markNoMoreAdsPaid(false);
		tap("popups/main_menu");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void SceneScriptsFollowTheTilt()
	{
		play(1, 1, -1, 0, 5);
		Assert.Equal(-9.81f, Physics.gravity.y, 3);
		Transform scene = find("Scene").transform, platform = find("Platform").transform;
		// The second child sits 0.001 further along z than the first, checked to 4 decimals.
		Assert.Equal(0.001f, scene.GetChild(1).position.z - scene.GetChild(0).position.z, 4);
		Assert.True(platform.localPosition.x < -4.5f);
		Assert.InRange(find("HelpsArrow").renderer.material.color.a, 0.01f, 0.2f);
		frames(20);
		Assert.True(platform.localPosition.x > -4.5f);
		// The sleeping body must be woken by the tilt change alone.
		find("Player").rigidbody.Sleep();
		Input.acceleration = new Vector3(-0.7f, 0.7f, 0);
		frames(1);
		Assert.False(find("Player").rigidbody.IsSleeping());
		Assert.True(Physics.gravity.x > 0);
		Assert.NotEqual(Quaternion.identity, scene.rotation);
		// Acceleration along z only means a phone lying flat.
		Input.acceleration = new Vector3(0, 0, -1);
		frames(60);
		Assert.True(shown("Please hold your phone vertically"));
		Assert.False(find("HelpsArrow"));
	}

	[Fact]
	public void ClosedPadlockKeepsTheChimneyShut()
	{
		play(1, 1, -1, 0, 1);
		// Without the key the padlock never opens, so the run ends lost within 130 frames.
		Object.Destroy(find("Key"));
		frames(130);
		Assert.Equal(GM.GAME_STATE.LOST, GM.gameState);
		tap(B + "popup_replay");
		Assert.Equal(GM.GAME_MODE.RUNNING, GM.gameMode);
		Assert.True(find("Key"));
		frames(1);
		// After a replay, the cloned key and player appear one frame later.
		Assert.True(find("Key(Clone)") && find("Player(Clone)"));
	}

	[Fact]
	public void WinKeepsTheBetterStarCountAndTheLastLevelsLeadOn()
	{
		play(3, 20, -1, 0, 1);
		tap(B + "pause");
		tap("popups/skip_level");
		Assert.Equal(0, GM.getLevelStars(3, 20));
		Assert.Equal("Menu", Application.loadedLevelName);
		// Zero frames leave time to seed the stored 3 stars before the level plays, so the win
		// must keep the higher count.
		play(1, 20, -1, 0, 0);
		PlayerPrefs.SetInt("WORLD1_LEVEL20_NB_STAR", 3);
		PlayerPrefs.SetInt("WORLD1_NB_STAR", 3);
		frames(90);
		Assert.Equal(GM.GAME_STATE.WON, GM.gameState);
		Assert.Equal(3, PlayerPrefs.GetInt("WORLD1_NB_STAR"));
		Assert.True(GM.isWorldOpen(2));
		tap(B + "popup_next");
		Assert.Equal("World2Level1", Application.loadedLevelName);
	}

	[Fact]
	public void PadlockFadesOutThenGoes()
	{
		EngineHost.Reset();
		// The padlock is built bare, without a level, so only its own script acts on it.
		GameObject padlock = new GameObject("Cadenas");
		padlock.AddComponent<MeshRenderer>().material.color = new Color(1, 1, 1, 0.8f);
		padlock.AddComponent<PadlockScript>().launchDestroyPadlock();
		frames(37);
		// 37 frames take alpha from 0.8 to about 0.4, checked to 1 decimal.
		Assert.Equal(0.4f, padlock.renderer.material.color.a, 1);
		frames(40);
		Assert.Equal(0f, padlock.renderer.material.color.a);
		// After the fade ends the object still exists, and it is gone only within 110 further
		// frames.
		Assert.True(padlock);
		frames(110);
		Assert.False(padlock);
	}
}
