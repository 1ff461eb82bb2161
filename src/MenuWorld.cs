/*
 * Builds the world-selection screen by hand instead of using the base class layout. initScreen
 * picks a vertical offset from the screen aspect ratio and creates a panel. It then places three
 * world buttons, their locked sprites, small gift sprites and rotated empty labels, all passed
 * mPanel as their container, with ratio-dependent y positions. It also adds a total-stars counter
 * read from PlayerPrefs, a stretched background and a back button. Pressing a world button stores
 * the 1-based world number, refreshes the level screen component and starts the move to the level
 * menu.
 */
using UnityEngine;

public class MenuWorld : ZaltevikMenuWorld
{
	/// <summary>
	/// Full-screen background sprite, stretched to fill, that drawScreen paints behind the panel.
	/// </summary>
	private zaltevik.ZaltevikGUISprite mSpriteSelectLevel;
	
	public override void defineScreen() 
	{		
		setTextureLevelStar("cadeau");
		setTextWorldColor(new Color[]{Color.red, Color.yellow, Color.blue, Color.black, Color.magenta});
	}
	
	public override void initScreen()
	{
		// The textures are fetched once here and handed to the constructors as Texture2D objects
		// instead of resource paths.
		Texture2D tex2DButtonWorld1 = ZaltevikTextureManager.GetTexture("ResourcesMenuWorld/World_1");
		Texture2D tex2DButtonWorld1Pressed = ZaltevikTextureManager.GetTexture("ResourcesMenuWorld/World_1_pressed");
		Texture2D tex2DButtonWorld1Disabled = ZaltevikTextureManager.GetTexture("ResourcesMenuWorld/World_2_disabled");
		
		Texture2D tex2DButtonWorld2 = ZaltevikTextureManager.GetTexture("ResourcesMenuWorld/World_2");
		Texture2D tex2DButtonWorld2Pressed = ZaltevikTextureManager.GetTexture("ResourcesMenuWorld/World_2_pressed");
		Texture2D tex2DButtonWorld2Disabled = ZaltevikTextureManager.GetTexture("ResourcesMenuWorld/World_2_disabled");
		
		Texture2D tex2DButtonWorld3 = ZaltevikTextureManager.GetTexture("ResourcesMenuWorld/World_3");
		Texture2D tex2DButtonWorld3Pressed = ZaltevikTextureManager.GetTexture("ResourcesMenuWorld/World_3_pressed");
		Texture2D tex2DButtonWorld3Disabled = ZaltevikTextureManager.GetTexture("ResourcesMenuWorld/World_3_disabled");
		
		float yOffsetFor147 = 0;
		
		// The offset is added to most label and gift y positions below. A 4:3 screen (ratio 1.33)
		// gets -0.04, a 16:9 screen (1.78) gets 0.03, a 16:10 screen (1.6) gets 0.01, and the
		// final branch, with 0, is reached only at exactly 1.5.
		if( ZaltevikUIManager.instance.realScreenRatio < 1.5f ) // + petit que 2/3
		{
			yOffsetFor147 = -0.04f;
		}
		else if( ZaltevikUIManager.instance.realScreenRatio > 1.71f ) // + grand que 9/16
		{
			yOffsetFor147 = 0.03f;
		}
		else if  ( ZaltevikUIManager.instance.realScreenRatio > 1.5f )
		{
			yOffsetFor147 = 0.01f;
		}
		else
		{
			yOffsetFor147 = 0.00f;
		}
		
		overrideWorldDesign = true;
		
		// The world widgets below receive mPanel as their container, and drawScreen draws only
		// mPanel for them.
		mPanel = new zaltevik.ZaltevikGUIPanel(false, new Vector2(0.0f, 0.4f), new Vector2(1.0f, 0.6f));
		
		// WORLD 1
		zaltevik.ZaltevikGUIImageButton iButtonWorld = 
			new zaltevik.ZaltevikGUIImageButton(false, mPanel, new Vector2(0.09f, 0.393f), 0.22f, 
		                    tex2DButtonWorld1, tex2DButtonWorld1Pressed,                                              
		                    new zaltevik.ZaltevikGUIImageButton.buttonPressedCB(preOnWorldPressed), 0);
		
		iButtonWorld.setTouchableRect(0.1f, 0f, 0.8f, 1f);
		
		zaltevik.ZaltevikGUISprite worldLocked = new zaltevik.ZaltevikGUISprite(false, mPanel, new Vector2(-0.13f, 0.0f), 0.25f,
		                                                            tex2DButtonWorld1Disabled);
		
		new zaltevik.ZaltevikGUISprite (false, mPanel, new Vector2(0.17f, 
		                                                    0.50f 
		                                                    ), 0.283333333f, textureLevelStar);
		new zaltevik.ZaltevikGUILabel(mPanel, new Vector2(0.17f, 0.458f + yOffsetFor147), new Vector2(0.85f, 0.2f), string.Empty);
		// This label's base y is 0.41 when the ratio is 1.5 or less and 0.44 otherwise, before the
		// offset is added. At 16:9 that gives 0.44 + 0.03 = 0.47, and at 4:3 it gives 0.41 - 0.04
		// = 0.37.
		zaltevik.ZaltevikGUILabel label1 = new zaltevik.ZaltevikGUILabel(mPanel, new Vector2(-0.145f, 
		                                                                         (ZaltevikUIManager.instance.realScreenRatio <= 1.5f ? 0.41f : 0.44f)
		                                                                          + yOffsetFor147), new Vector2(0.65f, 0.65f), string.Empty, zaltevik.ZaltevikGUILabel.LabelSize.SMALL);
		label1.setTextColor(new Color(0, 0.3f, 0.3f, 1));
		label1.setRotation(18);
		
		// WORLD 2
		zaltevik.ZaltevikGUIImageButton iButtonWorld2 = 
			new zaltevik.ZaltevikGUIImageButton(false, mPanel, new Vector2(0.29f, 0.29f), 0.22f, 
		                    tex2DButtonWorld2, tex2DButtonWorld2Pressed,                                              
		                    new zaltevik.ZaltevikGUIImageButton.buttonPressedCB(preOnWorldPressed), 1);
		
		// Unlike the labels, the locked sprite's y uses no offset. It is 0.29 above a ratio of 1.5
		// and 0.32 at or below it, so a screen of exactly 1.5 takes the lower-ratio value.
		zaltevik.ZaltevikGUISprite worldLocked2 = new zaltevik.ZaltevikGUISprite(false, mPanel, new Vector2(0.29f,
		                                                                                        ZaltevikUIManager.instance.realScreenRatio > 1.5f ? 0.29f : 0.32f), 0.22f,
		                                                            tex2DButtonWorld2Disabled);
		
		iButtonWorld2.setTouchableRect(0.1f, 0f, 0.8f, 1f);
		
		zaltevik.ZaltevikGUISprite star1 = new zaltevik.ZaltevikGUISprite (false, mPanel, new Vector2(0.373f
		                                                    ,0.625f  + yOffsetFor147), 0.03f, "ResourcesMenuWorld/mini_cadeau");
		star1.setRotation(12);
		
		zaltevik.ZaltevikGUILabel label2 = new zaltevik.ZaltevikGUILabel (mPanel, new Vector2(0.035f, 
		                                                                          0.33f + yOffsetFor147), new Vector2(0.65f, 0.65f), 
		                                                       string.Empty, zaltevik.ZaltevikGUILabel.LabelSize.SMALL);
		label2.setTextColor(new Color(0, 0.3f, 0.3f, 1));
		label2.setRotation(-3);
		
		zaltevik.ZaltevikGUILabel label3 = new zaltevik.ZaltevikGUILabel (mPanel, new Vector2(0.06f, 
		                                                                          (ZaltevikUIManager.instance.realScreenRatio <= 1.5f ? 0.32f : 0.35f) + yOffsetFor147), new Vector2(0.65f, 0.65f), 
		                                                       string.Empty, zaltevik.ZaltevikGUILabel.LabelSize.SMALL);
		label3.setTextColor(new Color(0, 0.3f, 0.3f, 1));
		label3.setRotation(-5);
		
		// WORLD 3
		zaltevik.ZaltevikGUIImageButton iButtonWorld3 = 
			new zaltevik.ZaltevikGUIImageButton(false, mPanel, new Vector2(0.49f, 0.34f), 0.22f, 
		                    tex2DButtonWorld3, tex2DButtonWorld3Pressed,                                              
		                    new zaltevik.ZaltevikGUIImageButton.buttonPressedCB(preOnWorldPressed), 2);
		
		// This uses the same two-step rule as world 2, shifted down: 0.34 above a ratio of 1.5 and
		// 0.37 otherwise.
		zaltevik.ZaltevikGUISprite worldLocked3 = new zaltevik.ZaltevikGUISprite(false, mPanel, new Vector2(0.49f, ZaltevikUIManager.instance.realScreenRatio > 1.5f ? 0.34f : 0.37f), 0.22f,
		                                                            tex2DButtonWorld3Disabled);
		
		iButtonWorld3.setTouchableRect(0.1f, 0f, 0.8f, 1f);
		
		zaltevik.ZaltevikGUISprite star2 = new zaltevik.ZaltevikGUISprite (false, mPanel, new Vector2(0.58f,
		                                                    0.62f  + yOffsetFor147), 0.03f, "ResourcesMenuWorld/mini_cadeau");
		star2.setRotation(33);
		
		zaltevik.ZaltevikGUILabel label4 = new zaltevik.ZaltevikGUILabel (mPanel, new Vector2(0.245f, 
		                                                                          0.31f + yOffsetFor147), new Vector2(0.65f, 0.65f), 
		                                                       string.Empty, zaltevik.ZaltevikGUILabel.LabelSize.SMALL);
		label4.setTextColor(new Color(0, 0.3f, 0.3f, 1));
		label4.setRotation(19);
		
		zaltevik.ZaltevikGUILabel label5 = new zaltevik.ZaltevikGUILabel (mPanel, new Vector2(0.245f,
		                                                                          (ZaltevikUIManager.instance.realScreenRatio <= 1.5f ? 0.36f : 0.39f) + yOffsetFor147), new Vector2(0.65f, 0.65f), 
		                                                       string.Empty, zaltevik.ZaltevikGUILabel.LabelSize.SMALL);
		label5.setTextColor(new Color(0, 0.3f, 0.3f, 1));
		label5.setRotation(18);
		
		mSpriteStar	= new zaltevik.ZaltevikGUISprite(false, null, new Vector2(0.89f, 0.055f), 0.08f, textureLevelStar);
		// The count is read once when the label is built, with the "GAME_NB_STAR" key defaulting
		// to 0, so a fresh install shows "Total: 0".
		mLabelTotalStar = new zaltevik.ZaltevikGUILabel(null, new Vector2(0.82f, 0.19f), new Vector2(0.2f, 0.05f), 
		                                          "Total: " + PlayerPrefs.GetInt("GAME_NB_STAR", 0), zaltevik.ZaltevikGUILabel.LabelSize.MEDIUM);
		mLabelTotalStar.setTextAnchor(TextAnchor.MiddleCenter);
		mLabelTotalStar.setTextColor(Color.white);
		
		// StretchToFill scales the background to the full-screen rect without keeping its
		// proportions, so it distorts on aspect ratios that differ from the image.
		mSpriteSelectLevel = new zaltevik.ZaltevikGUISprite(false, null, ZaltevikUIManager.instance.getFullScreenRect(),  
		                                             "ResourcesMenuWorld/background_menu_world", ScaleMode.StretchToFill );

		mIButtonBack = new zaltevik.ZaltevikGUIImageButton(false, null, new Vector2(0.02f, 0.75f), 0.1f,
		                                              "Btn_back", "Btn_back_pressed",                                              
		                                              new zaltevik.ZaltevikGUIImageButton.buttonPressedCB(onBackButtonPressed));
		mIButtonBack.setTouchableRect(0.1f, 0f, 0.8f, 1f);
		
		updateWorldSelectionScreen();
	}
	
	public override void onWorldPressed(object _command)
	{
		// _command is unboxed with an int cast, so it must hold a boxed int. The world buttons
		// carry 0, 1 and 2.
		int worldIndex = (int)_command;

		// CURRENT_WORLD is 1-based, so button value 0 becomes world 1 and 2 becomes world 3.
		ZaltevikGameManager.CURRENT_WORLD = worldIndex + 1;
		// MenuLevel must sit on the same GameObject, or GetComponent returns null and this call
		// throws. The level screen is refreshed before the move starts.
		GetComponent<MenuLevel>().updateLevelSelectionScreen();
		
		ZaltevikGUIMenu.instance.startMoveToScreen(ZaltevikMenuWorld.screenName, ZaltevikMenuLevel.screenName);
	}
	
	public override void drawScreen()
	{	
		// The background goes first so the panel and its world widgets appear above it.
		mSpriteSelectLevel.draw();
		mPanel.draw();
	}

	public override void processTouch()
	{

	}
}
