/*
 * Builds a level-selection screen of twenty level slots. Each slot is its own child panel of
 * mPanel and holds a locked overlay, an image button and three star sprites. initScreen must run
 * before drawScreen, because it creates every widget drawScreen uses and the arrays that
 * createLevelButton fills. Each slot starts with only its locked overlay visible. A press hands
 * the button's zero-based index to onLevelPressed as its command, which turns it into a one-based
 * level number and a scene name to load.
 */
using UnityEngine;

public class MenuLevel : ZaltevikMenuLevel
{
	/// <summary>
	/// One normal and one pressed texture per slot, indexed by the zero-based index passed to
	/// createLevelButton; both arrays are sized by the per-world level count.
	/// </summary>
	private Texture2D[] textureBtnLevel = new Texture2D[ZaltevikGameManager.NB_LEVEL_PER_WORLD];
	private Texture2D[] textureBtnLevelPressed = new Texture2D[ZaltevikGameManager.NB_LEVEL_PER_WORLD];
	
	/// <summary>
	/// Shared by every slot and reloaded on each createLevelButton call, always from the same
	/// resource path.
	/// </summary>
	private Texture2D textureBtnLevelLocked;
	
	private zaltevik.ZaltevikGUISprite spriteSelectLevel;

	public override void defineScreen() 
	{
		setTextureLevelStar("cadeau", "cadeau_disabled");		
		setTextureButtonBack("btn_back", "btn_back_pressed");

		overrideLevelDesign = true;
	}
	
	/// <summary>
	/// Builds one slot and stores its parts under _index. It needs mPanel, panelFils and levelStars
	/// to exist already, so only initScreen's calls are valid. Resource names are one-based: index
	/// 0 loads Level_1 and Level_1_pressed.
	/// </summary>
	private void createLevelButton(int _index, Vector2 _pos, Vector2 _size)
	{
		panelFils[_index] = new zaltevik.ZaltevikGUIPanel(false, mPanel, _pos, _size, false);
		
		// Slots are filled in the order 0, 2, 1 below, so by position index 0 is the left star,
		// index 2 the middle one and index 1 the right one.
		levelStars[_index] = new zaltevik.ZaltevikGUISprite[3];
		
		textureBtnLevel[_index] = ZaltevikTextureManager.GetTexture("ResourcesMenuLevel/Level_" + (_index + 1));
		textureBtnLevelPressed[_index] = ZaltevikTextureManager.GetTexture("ResourcesMenuLevel/Level_" + (_index + 1) + "_pressed");
		textureBtnLevelLocked = ZaltevikTextureManager.GetTexture("ResourcesMenuLevel/level_locked");
		
	
		// The button carries _index as its command, so the press callback can tell which level was
		// chosen.
		zaltevik.ZaltevikGUIImageButton iButtonLevel = new zaltevik.ZaltevikGUIImageButton( false, panelFils[_index], new Vector2(0, 0), 0.62f,
		                                                                  textureBtnLevel[_index], textureBtnLevelPressed[_index],  		                                                                  
		                                                                 new zaltevik.ZaltevikGUIImageButton.buttonPressedCB(preOnLevelPressed), _index );
		
		iButtonLevel.setTouchableRect(0.2f, 0.1f, 0.6f, 0.8f);
		
		zaltevik.ZaltevikGUISprite levelLocked = new zaltevik.ZaltevikGUISprite(false, panelFils[_index], new Vector2(0, 0), 0.62f,
		                                                            textureBtnLevelLocked);
		
		// The middle star sits 0.08 further down in y than the outer two. All three move by 0.06
		// when realScreenRatio is 1.5 or more, for example 0.46 becomes 0.52.
		levelStars[_index][0] = new zaltevik.ZaltevikGUISprite (false, panelFils[_index], new Vector2(0.1f,  
		                                                                                       ZaltevikUIManager.instance.realScreenRatio < 1.5f ? 0.46f : 0.52f    
		                                                                                       ), 0.15f, 
		                                                  textureLevelStarDisabled);
		
		levelStars[_index][2] = new zaltevik.ZaltevikGUISprite (false, panelFils[_index], new Vector2(0.24f, 
		                                                                                        ZaltevikUIManager.instance.realScreenRatio < 1.5f ? 0.54f : 0.6f  
		                                                                                        ), 0.15f, 
		                                                  textureLevelStarDisabled);
		
		levelStars[_index][1] = new zaltevik.ZaltevikGUISprite (false, panelFils[_index], new Vector2(0.38f,  
		                                                                                       ZaltevikUIManager.instance.realScreenRatio < 1.5f ? 0.46f : 0.52f
		                                                                                       ), 0.15f, 
		                                                  textureLevelStarDisabled);
		
		// Every slot starts locked: the overlay is shown while the button and its stars stay
		// hidden until other code changes their visibility.
		levelLocked.setVisible(true);
		iButtonLevel.setVisible(false);
		levelStars[_index][0].setVisible(false);
		levelStars[_index][1].setVisible(false);
		levelStars[_index][2].setVisible(false);
	}

	/// <summary>
	/// Creates the background and mPanel, then the per-level arrays, and only then the twenty
	/// slots, because createLevelButton parents to mPanel and writes into panelFils and levelStars.
	/// </summary>
	public override void initScreen()
	{	
		spriteSelectLevel = new zaltevik.ZaltevikGUISprite(false, null, ZaltevikUIManager.instance.getFullScreenRect(),  
		                                             ZaltevikTextureManager.GetTexture("ResourcesMenuLevel/backgroundLevelSelection"), ScaleMode.StretchToFill );
		mPanel = new zaltevik.ZaltevikGUIPanel(false, new Vector2(0.05f, 0.0f), new Vector2(0.9f, 1f), false);
		
		// Create the page list
		levelStars = new zaltevik.ZaltevikGUISprite[ZaltevikGameManager.NB_LEVEL_PER_WORLD][];
		panelFils =  new zaltevik.ZaltevikGUIPanel[ZaltevikGameManager.NB_LEVEL_PER_WORLD];
		
		// Every slot gets the same 0.2 by 0.2 size. The positions below form rows of 1, 2, 3, 4, 5
		// and 5 slots.
		float size = 0.2f;
		float size2 = 0.2f;
		
		createLevelButton(0, new Vector2(0.47f, 0.05f), new Vector2(size, size2));
		createLevelButton(1, new Vector2(0.42f,  0.19f), new Vector2(size, size2));
		createLevelButton(2, new Vector2(0.52f,  0.19f), new Vector2(size, size2));
		createLevelButton(3, new Vector2(0.38f,  0.325f), new Vector2(size, size2));
		createLevelButton(4, new Vector2(0.48f,  0.31f), new Vector2(size, size2));
		createLevelButton(5, new Vector2(0.57f,  0.325f), new Vector2(size, size2));
		createLevelButton(6, new Vector2(0.32f,  0.47f), new Vector2(size, size2));
		createLevelButton(7, new Vector2(0.42f,  0.455f), new Vector2(size, size2));
		createLevelButton(8, new Vector2(0.52f,  0.435f), new Vector2(size, size2));
		createLevelButton(9, new Vector2(0.62f,  0.47f), new Vector2(size, size2));
		createLevelButton(10, new Vector2(0.29f, 0.62f), new Vector2(size, size2));
		createLevelButton(11, new Vector2(0.39f,  0.59f), new Vector2(size, size2));
		createLevelButton(12, new Vector2(0.49f,  0.56f), new Vector2(size, size2));
		createLevelButton(13, new Vector2(0.59f,  0.59f), new Vector2(size, size2));
		createLevelButton(14, new Vector2(0.69f,  0.62f), new Vector2(size, size2));
		createLevelButton(15, new Vector2(0.29f, 0.76f), new Vector2(size, size2));
		createLevelButton(16, new Vector2(0.39f,  0.73f), new Vector2(size, size2));
		createLevelButton(17, new Vector2(0.49f,  0.7f), new Vector2(size, size2));
		createLevelButton(18, new Vector2(0.59f,  0.73f), new Vector2(size, size2));
		createLevelButton(19, new Vector2(0.69f,  0.76f), new Vector2(size, size2));
		
		loadStatusTextures();
		
		mSpriteStar	= new zaltevik.ZaltevikGUISprite(false, null, new Vector2(0.89f, 0.055f), 0.08f, textureLevelStar);		
		// Shows the stars earned in the current world against a maximum of three per level. It
		// reads the PlayerPrefs key WORLD<n>_NB_STAR, or 0 when that key is unset; for example 7
		// stars in a world of 20 levels shows "7/60".
		mLabelNbStar = new zaltevik.ZaltevikGUILabel(null, new Vector2(0.88f, 0.19f), new Vector2(0.1f, 0.05f), 
		                                       PlayerPrefs.GetInt("WORLD" + ZaltevikGameManager.CURRENT_WORLD + "_NB_STAR", 0  ) + "/" + ZaltevikGameManager.NB_LEVEL_PER_WORLD * 3,
		                                       zaltevik.ZaltevikGUILabel.LabelSize.MEDIUM);
		mLabelNbStar.setTextColor(new Color(0, 0.3f, 0.3f, 1));
		mLabelNbStar.setTextAnchor(TextAnchor.MiddleCenter);
		
		mStatusSprite	= new zaltevik.ZaltevikGUISprite(false, null, new Vector2(0.27f, 0.82f), 0.03f, textureStatusNormal);
		
		mStatusLabel = new zaltevik.ZaltevikGUILabel(null, new Vector2(0.09f, 0.8f), new Vector2(0.18f, 0.07f), string.Empty, zaltevik.ZaltevikGUILabel.LabelSize.SMALL);
		mStatusLabel.setTextAnchor(TextAnchor.MiddleRight);
		
		mLabelWorld = new zaltevik.ZaltevikGUILabel(null, new Vector2(-0.03f, 0.85f), new Vector2(0.2f, 0.2f), 
		                                      string.Empty, zaltevik.ZaltevikGUILabel.LabelSize.MEDIUM);
		mLabelWorld.setTextColor(new Color(0, 0.3f, 0.3f, 1));

		mIButtonBack = new zaltevik.ZaltevikGUIImageButton(false, null, new Vector2(0.02f, 0.75f), 0.1f,
		                                              textureButtonBack, textureButtonBackPressed,                                              
		                                              new zaltevik.ZaltevikGUIImageButton.buttonPressedCB(onBackButtonPressed));
		mIButtonBack.setTouchableRect(0.1f, 0f, 0.8f, 1f);
	}

	/// <summary>
	/// Draws in order so that later widgets appear over the background: the background first, then
	/// the slot panel, the back button and the world label.
	/// </summary>
	public override void drawScreen()
	{	
		spriteSelectLevel.draw();
		mPanel.draw();		
		mIButtonBack.draw();
		
		mLabelWorld.draw();
	}
	
	/// <summary>
	/// _command is the zero-based slot index given to the button, stored here as a one-based
	/// number; index 4 in world 2 sets CURRENT_LEVEL to 5 and loads "World2Level5". A command that
	/// is not a boxed int throws on the cast.
	/// </summary>
	public override void onLevelPressed(object _command)
	{
		int levelIndex = (int)_command;
		ZaltevikGameManager.CURRENT_LEVEL = levelIndex + 1;
		ZaltevikUIManager.instance.startLoadLevel("World" + ZaltevikGameManager.CURRENT_WORLD + "Level" + ZaltevikGameManager.CURRENT_LEVEL);
	}
	
}
