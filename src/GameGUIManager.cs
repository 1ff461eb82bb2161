/*
 * Supplies this game's GUI setup to the base GUI manager. Before start, it registers texture
 * paths, popup sizes and positions, and a horizontal button layout. After start, it builds a label
 * showing the current world and level. On each GUI pass, it draws the fail and congratulation
 * popups.
 */
using zaltevik;
using UnityEngine;

public class GameGUIManager : ZaltevikGameGUIManager {
	public override void gamePreStart() {
		// Each texture is given as an enabled and a disabled pair, followed by a position and an
		// offset.
		setTextureLevelStar("popups/cadeau", "popups/cadeau_disabled", new Vector2(0.48f, 0.5f), Vector2.zero);
		setTextureGameButtons("Button/btn_pause", "Button/btn_pause_pressed", "Button/btn_replay", "Button/btn_replay_pressed");
		setTextureButtonSounds("Button/btn_sound", "Button/btn_sound_pressed", "Button/btn_sound_disabled", "Button/btn_sound_disabled_pressed", "Button/btn_melody", "Button/btn_melody_pressed", "Button/btn_melody_disabled", "Button/btn_melody_disabled_pressed");
		setTexturePauseButtons("popups/resume", "popups/resume_pressed", "popups/main_menu", "popups/main_menu_pressed", "popups/replay", "popups/replay_pressed", "popups/skip_level", "popups/skip_level_pressed");
		setSpritePopupSize(1f);
		// The three offsets come in the same order as the three textures in the next call, and the
		// third offset is zero.
		setPositionPopupSprite(new Vector2(0f, -0.25f), new Vector2(0f, -0.25f), Vector2.zero);
		setTexturePopupSprite("popups/img_sprite_mission_failed", "popups/img_sprite_congratulation", null);
		setTextureSocialButtons("Button/btn_facebook", "Button/btn_facebook_pressed", "Button/btn_twitter", "Button/btn_twitter_pressed");
		setPositionPopupElements(new Vector2(0.89f, 0.5f), new Vector2(0.74f, 0.6f), new Vector2(0.84f, 0.65f), new Vector2(0.26f, 0.57f), new Vector2(0.33f, 0.62f), new Vector2(0.37f, 0.755f));
		setTexturePopupGameButtons("Button/btn_popup_home", "Button/btn_popup_home_pressed", "Button/btn_popup_replay", "Button/btn_popup_replay_pressed", "Button/btn_popup_next", "Button/btn_popup_next_pressed");
		setNoMoreAdsTexture("no_more_ads_button", "no_more_ads_button_pressed");
		setGameButtonsOrientation(GAME_BUTTONS_ORIENTATION.HORIZONTAL);
	}
	
	public override void gamePostStart() {
		// The text comes from static world and level numbers read at this point, so world 2, level
		// 5 shows as WORLD 2 and LEVEL 5 on two lines.
		this.mLabelCurrentLevel = new ZaltevikGUILabel(null, new Vector2(0.02f, 0.87f), new Vector2(0.38f, 0.1f), "WORLD " + ZaltevikGameManager.CURRENT_WORLD + "\nLEVEL " + ZaltevikGameManager.CURRENT_LEVEL, ZaltevikGUILabel.LabelSize.MEDIUM);
		this.mLabelCurrentLevel.setTextAnchor(TextAnchor.MiddleLeft);
		// The text is left-aligned in its box and drawn in an opaque red of RGB (0.8, 0.22, 0.16).
		this.mLabelCurrentLevel.setTextColor(new Color(0.8f, 0.22f, 0.16f, 1f));
	}
	
	public override void gameOnGUI() {
		mPanelPopupFail.draw();
		mPanelPopupCongratulation.draw();
	}
}
