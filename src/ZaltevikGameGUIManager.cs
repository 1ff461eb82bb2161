/*
 * Builds and runs the in-game overlay. A subclass passes texture names and positions through the
 * setters, and Start, between the gamePreStart and gamePostStart hooks, creates the pause and
 * replay buttons, a hidden pause panel and hidden fail and congratulation popups. Each OnGUI
 * passes touches to these, opens the matching popup once the game mode reaches END, and draws the
 * label, the buttons and the pause panel. Every button reports to onButtonPressed with a string
 * command or a social network value; the handler then pauses, loads a scene, posts a message, buys
 * or toggles a sound setting.
 */
using UnityEngine;
using System.Collections.Generic;
using zaltevik;

public class ZaltevikGameGUIManager : MonoBehaviour {
	/// <summary>
	/// HORIZONTAL puts the replay button left of pause, and VERTICAL puts it below pause.
	/// </summary>
	public enum GAME_BUTTONS_ORIENTATION {HORIZONTAL, VERTICAL};

	protected ZaltevikGUILabel mLabelCurrentLevel;
	protected ZaltevikGUIPanel mPanelPopupFail, mPanelPopupCongratulation;

	private ZaltevikGUIPanel mPanelPause;
	private ZaltevikGUIImageButton mButtonPause, mButtonReplay, mButtonSound, mButtonMelody;
	private ZaltevikGUISprite[] mStars = new ZaltevikGUISprite[3];
	private List<ZaltevikGUIImageButton> mButtonsNoMoreAds = new List<ZaltevikGUIImageButton>();
	private bool mPopupShown = false;

	/// <summary>
	/// Each array holds pairs of normal then pressed names; button reads _tex[_index] and
	/// _tex[_index + 1].
	/// </summary>
	private string[] mTexStar, mTexGame, mTexSound, mTexPause, mTexPopupSprite, mTexSocial, mTexPopupGame, mTexNoMoreAds;
	private Vector2 mPosStar;
	private Vector2[] mPosPopupSprite, mPosPopup;
	private float mPopupSpriteSize = 1f;
	private GAME_BUTTONS_ORIENTATION mOrientation = GAME_BUTTONS_ORIENTATION.HORIZONTAL;

	/// <summary>
	/// gamePreStart runs before any widget is built, so setters called there are in place when
	/// Start reads the arrays; gamePostStart runs after everything is built.
	/// </summary>
	public virtual void gamePreStart() {}
	public virtual void gamePostStart() {}
	public virtual void gameOnGUI() {}

	public void setTextureLevelStar(string _on, string _off, Vector2 _pos, Vector2 _offset) {
		mTexStar = new string[] {_on, _off};
		// The star row is centred on the position plus the offset.
		mPosStar = _pos + _offset;
	}

	public void setTextureGameButtons(string _pause, string _pausePressed, string _replay, string _replayPressed) {
		mTexGame = new string[] {_pause, _pausePressed, _replay, _replayPressed};
	}

	public void setTextureButtonSounds(string _sound, string _soundPressed, string _soundOff, string _soundOffPressed, string _melody, string _melodyPressed, string _melodyOff, string _melodyOffPressed) {
		mTexSound = new string[] {_sound, _soundPressed, _soundOff, _soundOffPressed, _melody, _melodyPressed, _melodyOff, _melodyOffPressed};
	}

	public void setTexturePauseButtons(string _resume, string _resumePressed, string _menu, string _menuPressed, string _replay, string _replayPressed, string _skip, string _skipPressed) {
		mTexPause = new string[] {_resume, _resumePressed, _menu, _menuPressed, _replay, _replayPressed, _skip, _skipPressed};
	}

	public void setSpritePopupSize(float _size) {
		mPopupSpriteSize = _size;
	}

	/// <summary>
	/// Index 0 is the fail popup and index 1 the congratulation popup, matching the index passed to
	/// popup.
	/// </summary>
	public void setPositionPopupSprite(Vector2 _fail, Vector2 _congratulation, Vector2 _other) {
		mPosPopupSprite = new Vector2[] {_fail, _congratulation};
	}

	public void setTexturePopupSprite(string _fail, string _congratulation, string _other) {
		mTexPopupSprite = new string[] {_fail, _congratulation};
	}

	public void setTextureSocialButtons(string _facebook, string _facebookPressed, string _twitter, string _twitterPressed) {
		mTexSocial = new string[] {_facebook, _facebookPressed, _twitter, _twitterPressed};
	}

	/// <summary>
	/// popup reads these by index: 0 home, 1 replay, 2 next, 3 facebook, 4 twitter, 5 noMoreAds.
	/// </summary>
	public void setPositionPopupElements(Vector2 _home, Vector2 _replay, Vector2 _next, Vector2 _facebook, Vector2 _twitter, Vector2 _noMoreAds) {
		mPosPopup = new Vector2[] {_home, _replay, _next, _facebook, _twitter, _noMoreAds};
	}

	public void setTexturePopupGameButtons(string _home, string _homePressed, string _replay, string _replayPressed, string _next, string _nextPressed) {
		mTexPopupGame = new string[] {_home, _homePressed, _replay, _replayPressed, _next, _nextPressed};
	}

	public void setNoMoreAdsTexture(string _tex, string _texPressed) {
		mTexNoMoreAds = new string[] {_tex, _texPressed};
	}

	public void setGameButtonsOrientation(GAME_BUTTONS_ORIENTATION _orientation) {
		mOrientation = _orientation;
	}

	void Start() {
		gamePreStart();
		// Positions are fractions of the screen with y growing downwards, so (0.9, 0.02) is near
		// the top right. Replay lands at (0.8, 0.02) when horizontal, or at (0.9, 0.18) when
		// vertical.
		Vector2 pos = new Vector2(0.9f, 0.02f);
		mButtonPause = button(null, pos, 0.08f, mTexGame, 0, "pause");
		mButtonReplay = button(null, pos + (mOrientation == GAME_BUTTONS_ORIENTATION.HORIZONTAL ? new Vector2(-0.1f, 0f) : new Vector2(0f, 0.16f)), 0.08f, mTexGame, 2, "replay");

		mPanelPause = new ZaltevikGUIPanel(false, Vector2.zero, Vector2.one, false);
		string[] commands = {"resume", "menu", "replay", "skip"};
		// This places resume, menu, replay and skip at y 0.05, 0.25, 0.45 and 0.65, each taking
		// texture pair 2 * i of mTexPause.
		for(int i = 0; i < 4; i++) {
			button(mPanelPause, new Vector2(0.44f, 0.05f + i * 0.2f), 0.12f, mTexPause, 2 * i, commands[i]);
		}
		// Sound starts at pair 0 and melody at pair 4 of mTexSound; updateSoundButtons below swaps
		// them to the off pairs when needed.
		mButtonSound = button(mPanelPause, new Vector2(0.3f, 0.85f), 0.07f, mTexSound, 0, "SOUND");
		mButtonMelody = button(mPanelPause, new Vector2(0.4f, 0.85f), 0.07f, mTexSound, 4, "MELODY");
		// All no-more-ads buttons are collected so that OnGUI can hide every one of them once the
		// purchase is made.
		mButtonsNoMoreAds.Add(button(mPanelPause, new Vector2(0.6f, 0.85f), 0.07f, mTexNoMoreAds, 0, "noMoreAds"));
		mPanelPause.setVisible(false);

		mPanelPopupFail = popup(0);
		mPanelPopupCongratulation = popup(1);
		for(int i = 0; i < 3; i++) {
			// The x offsets (i - 1) * 0.09 give -0.09, 0 and 0.09 around mPosStar. Each star
			// starts with the off texture at index 1.
			mStars[i] = new ZaltevikGUISprite(false, mPanelPopupCongratulation, mPosStar + new Vector2((i - 1) * 0.09f, 0f), 0.08f, mTexStar[1]);
		}
		// Every texture array used above must be set before this point, or the indexing in button
		// and popup throws.
		updateSoundButtons();
		gamePostStart();
	}

	/// <summary>
	/// Builds one hidden popup. Index 0 (fail) gets home and replay, while index 1 (congratulation)
	/// also gets next, because the loop runs 2 + _index times. Both get the two social buttons and
	/// a no-more-ads button.
	/// </summary>
	private ZaltevikGUIPanel popup(int _index) {
		ZaltevikGUIPanel panel = new ZaltevikGUIPanel(false, Vector2.zero, Vector2.one, false);
		new ZaltevikGUISprite(false, panel, mPosPopupSprite[_index], mPopupSpriteSize, mTexPopupSprite[_index]);
		string[] commands = {"menu", "replay", "next"};
		for(int i = 0; i < 2 + _index; i++) {
			button(panel, mPosPopup[i], 0.1f, mTexPopupGame, 2 * i, commands[i]);
		}
		button(panel, mPosPopup[3], 0.07f, mTexSocial, 0, ZaltevikSocialManager.SOCIAL_NETWORK.FACEBOOK);
		button(panel, mPosPopup[4], 0.07f, mTexSocial, 2, ZaltevikSocialManager.SOCIAL_NETWORK.TWITTER);
		mButtonsNoMoreAds.Add(button(panel, mPosPopup[5], 0.1f, mTexNoMoreAds, 0, "noMoreAds"));
		panel.setVisible(false);
		return panel;
	}

	/// <summary>
	/// With a null panel the button is placed in fractions of the whole screen.
	/// </summary>
	private ZaltevikGUIImageButton button(ZaltevikGUIPanel _panel, Vector2 _pos, float _size, string[] _tex, int _index, object _command) {
		return new ZaltevikGUIImageButton(false, _panel, _pos, _size, _tex[_index], _tex[_index + 1], onButtonPressed, _command);
	}

	void OnGUI() {
		// The pause and replay buttons ignore touches and are not drawn while a popup or the pause
		// panel is up.
		if(! mPopupShown && ! ZaltevikPauseManager.isPaused) {
			mButtonPause.processTouch();
			mButtonReplay.processTouch();
		}
		mPanelPause.processTouch();
		mPanelPopupFail.processTouch();
		mPanelPopupCongratulation.processTouch();

		// mPopupShown stays true afterwards, so the popup is opened only once per scene.
		if(ZaltevikGameManager.gameMode == ZaltevikGameManager.GAME_MODE.END && ! mPopupShown) {
			showPopup();
		}
		foreach(ZaltevikGUIImageButton b in mButtonsNoMoreAds) {
			// Visibility is recomputed every OnGUI from the current purchase state.
			b.setVisible(! ZaltevikWrapper.getInstance().isNoMoreAdsPurchased());
		}
		mLabelCurrentLevel.draw();
		if(! mPopupShown && ! ZaltevikPauseManager.isPaused) {
			mButtonPause.draw();
			mButtonReplay.draw();
		}
		mPanelPause.draw();
		gameOnGUI();
	}

	private void showPopup() {
		mPopupShown = true;
		bool won = ZaltevikGameManager.gameState == ZaltevikGameManager.GAME_STATE.WON;
		(won ? mPanelPopupCongratulation : mPanelPopupFail).setVisible(true);
		for(int i = 0; i < 3; i++) {
			// Star i gets the on texture when i < nbStar, so nbStar = 2 lights stars 0 and 1 and
			// leaves star 2 off.
			mStars[i].setTexture(ZaltevikTextureManager.GetTexture(mTexStar[i < ZaltevikGameManager.nbStar ? 0 : 1]));
		}
	}

	private void setPause(bool _paused) {
		ZaltevikPauseManager.isPaused = _paused;
		// A timeScale of 0 freezes time-driven motion while the pause panel is up.
		Time.timeScale = _paused ? 0f : 1f;
		mPanelPause.setVisible(_paused);
	}

	private void updateSoundButtons() {
		for(int i = 0; i < 2; i++) {
			// index = 4 * i, plus 2 when the setting is 0. Melody off gives 6, so textures 6 and 7
			// are used.
			int index = 4 * i + (PlayerPrefs.GetInt(i == 0 ? "SOUND" : "MELODY", 1) == 1 ? 0 : 2);
			(i == 0 ? mButtonSound : mButtonMelody).setTextures(ZaltevikTextureManager.GetTexture(mTexSound[index]), ZaltevikTextureManager.GetTexture(mTexSound[index + 1]));
		}
	}

	private void loadLevel(string _name) {
		// Unpausing first restores timeScale to 1, which otherwise would carry into the loaded
		// scene.
		setPause(false);
		Application.LoadLevel(_name);
	}

	private void loadNextLevel() {
		// World 1, level 20 gives 20 % 20 + 1 = 1 and moves to world 2, loading "World2Level1".
		// World 3, level 20 gives world 4, which is above NB_WORLD, so the menu loads.
		int level = ZaltevikGameManager.CURRENT_LEVEL % ZaltevikGameManager.NB_LEVEL_PER_WORLD + 1;
		int world = ZaltevikGameManager.CURRENT_WORLD + (level == 1 ? 1 : 0);
		loadLevel(world > ZaltevikGameManager.NB_WORLD ? "Menu" : "World" + world + "Level" + level);
	}

	private void onButtonPressed(object _command) {
		int world = ZaltevikGameManager.CURRENT_WORLD, level = ZaltevikGameManager.CURRENT_LEVEL;
		// Social network values are enum values, so they are handled before the string cast below.
		if(_command is ZaltevikSocialManager.SOCIAL_NETWORK) {
			if(ZaltevikGameManager.gameState == ZaltevikGameManager.GAME_STATE.WON) {
				ZaltevikSocialManager.instance.PostMessageWin((ZaltevikSocialManager.SOCIAL_NETWORK)_command);
			}
			else {
				ZaltevikSocialManager.instance.PostMessageLost((ZaltevikSocialManager.SOCIAL_NETWORK)_command);
			}
			return;
		}
		switch((string)_command) {
			case "pause": setPause(true); break;
			case "resume": setPause(false); break;
			case "menu": loadLevel("Menu"); break;
			case "replay": loadLevel("World" + world + "Level" + level); break;
			case "next": loadNextLevel(); break;
			case "skip":
				// Skipping stores 0 stars only for a level never finished, which keeps an earlier
				// score and still opens the next level, since isLevelOpen needs a stored value of
				// 0 or more.
				if(! ZaltevikGameManager.isLevelDone(world, level)) {
					ZaltevikGameManager.saveLevelStars(world, level, 0);
				}
				loadNextLevel();
				break;
			case "noMoreAds": ZaltevikWrapper.getInstance().buyNoMoreAds(); break;
			default:
				// The remaining commands are "SOUND" and "MELODY"; 1 - value toggles between 1 and
				// 0, with 1 when unset.
				PlayerPrefs.SetInt((string)_command, 1 - PlayerPrefs.GetInt((string)_command, 1));
				updateSoundButtons();
				break;
		}
	}
}
