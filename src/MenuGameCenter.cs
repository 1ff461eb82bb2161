/*
 * Sets up the main menu screen. defineScreen gives the base class the textures, positions and
 * sizes for its share, sound, more-games and no-more-ads buttons, and writes the global
 * description, store link and logging flags. initScreen builds a full-screen background plus play
 * and account image buttons. drawScreen paints these three widgets and processTouch passes input
 * to the two buttons. Pressing play moves the menu from this screen to the world-selection screen.
 */
using UnityEngine;

public class MenuGameCenter : ZaltevikMenuCenter
{
	private zaltevik.ZaltevikGUISprite mSpriteBackgroundMenuCenter;
	private zaltevik.ZaltevikGUIImageButton mIButtonPlay;
	private zaltevik.ZaltevikGUIImageButton mIButtonAccount;

	public override void defineScreen()
	{		
		// These are writes to static fields, so every reader of ZaltevikConstants sees the new
		// values.
		ZaltevikConstants.DESCRIPTION = "In Santa Roll you'll have to help santa entering the chimney!";
		ZaltevikConstants.URL_LINK_STORE = "http://store.example/sr";
		
		setTextureSocialButtons("ResourcesMenuCenter/share", 
		                        "ResourcesMenuCenter/btn_facebook", "ResourcesMenuCenter/btn_facebook_pressed", 
		                        "ResourcesMenuCenter/btn_twitter", "ResourcesMenuCenter/btn_twitter_pressed" );
		setPositionSocialButtons(new Vector2(0.79f, 0.38f), new Vector2(0.81f, 0.32f), new Vector2(0.88f, 0.35f));
		setSizeSocialButtons(0.20f, 0.10f, 0.1f);
		
		setTextureSoundButtons("ResourcesMenuCenter/btn_sound", "ResourcesMenuCenter/btn_sound_pressed", 
		                       "ResourcesMenuCenter/btn_sound_disabled", "ResourcesMenuCenter/btn_sound_disabled_pressed",
		                       "ResourcesMenuCenter/btn_melody", "ResourcesMenuCenter/btn_melody_pressed", 
		                       "ResourcesMenuCenter/btn_melody_disabled", "ResourcesMenuCenter/btn_melody_disabled_pressed");
		
		setMoreGamesTexture("btn_other_games", "btn_other_games_pressed");
		setNoMoreAdsTexture("no_more_ads_button", "no_more_ads_button_pressed");
		
		// The three assignments turn off the wrapper bypass, GUI debugging and log output.
		zaltevik.ZaltevikWrapper.compileWithoutWrapper = false;
        ZaltevikGUIUtil.debug = false;
        ZaltevikUtil.displayLogs = false;
	}
	
	public override void initScreen()
	{	
		mSpriteBackgroundMenuCenter	= new zaltevik.ZaltevikGUISprite(false, null, ZaltevikUIManager.instance.getFullScreenRect(),  "ResourcesMenuCenter/background_menu_center" );
		
		mIButtonPlay = new zaltevik.ZaltevikGUIImageButton(true, null, new Vector2(0.64f, 0.225f), 0.18f, 
		                                             "ResourcesMenuCenter/btn_play", "ResourcesMenuCenter/btn_play_pressed", 
		                                             new zaltevik.ZaltevikGUIImageButton.buttonPressedCB(onStartPressed));
		mIButtonPlay.setTouchableRect(-0.05f, 0.15f, 1.1f, 0.7f);
		
		// The account button's y position depends on aspect ratio: a 16:9 screen (ratio about
		// 1.78) gets 0.48, and any ratio of 1.5 or less gets 0.485.
		mIButtonAccount = new zaltevik.ZaltevikGUIImageButton(false, null, new Vector2(0.7f, ZaltevikUIManager.instance.realScreenRatio > 1.5f ? 0.48f: 0.485f), 0.19f, 
		                                                "ResourcesMenuCenter/btn_account", "ResourcesMenuCenter/btn_account_pressed", 
		                                                new zaltevik.ZaltevikGUIImageButton.buttonPressedCB(onAccountPressed));
		mIButtonAccount.setTouchableRect(-0.05f, 0.25f, 1.1f, 0.5f);
	}
	
	private void onStartPressed(object _command)
	{
		// The screen names are the static names from the base menu classes, so the move goes from
		// the center menu to the world menu.
		ZaltevikGUIMenu.instance.startMoveToScreen(ZaltevikMenuCenter.screenName, ZaltevikMenuWorld.screenName);
	}
	
	public override void drawScreen()
	{
		// The background is drawn before the buttons so they render on top of it.
		mSpriteBackgroundMenuCenter.draw();
		
		mIButtonPlay.draw();
		mIButtonAccount.draw();
	}
	
	public override void processTouch()
	{
		mIButtonPlay.processTouch();
		mIButtonAccount.processTouch();
	}
}
