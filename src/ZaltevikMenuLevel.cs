/*
 * Base for the level-selection screen of the current world. Its panels, sprites and labels are
 * filled outside this class, and the subclass implements onLevelPressed. This class loads the
 * textures, lets a level press through only when isLevelOpen allows it, refreshes locks, stars and
 * counts in updateLevelSelectionScreen, and slides back to the world screen.
 */
using UnityEngine;
using zaltevik;

public abstract class ZaltevikMenuLevel : ZaltevikMenuScreen
{
	public const string screenName = "MenuLevel";

	protected bool overrideLevelDesign;
	protected Texture2D textureLevelStar, textureLevelStarDisabled, textureButtonBack, textureButtonBackPressed, textureStatusNormal;
	protected ZaltevikGUIPanel mPanel;
	protected ZaltevikGUIPanel[] panelFils;
	protected ZaltevikGUISprite[][] levelStars;
	protected ZaltevikGUIImageButton mIButtonBack;
	protected ZaltevikGUISprite mSpriteStar, mStatusSprite;
	protected ZaltevikGUILabel mLabelNbStar, mLabelWorld, mStatusLabel;

	public void setTextureLevelStar(string _tex, string _texDisabled)
	{
		textureLevelStar = ZaltevikTextureManager.GetTexture(_tex);
		textureLevelStarDisabled = ZaltevikTextureManager.GetTexture(_texDisabled);
	}

	public void setTextureButtonBack(string _tex, string _texPressed)
	{
		textureButtonBack = ZaltevikTextureManager.GetTexture(_tex);
		textureButtonBackPressed = ZaltevikTextureManager.GetTexture(_texPressed);
	}

	public void loadStatusTextures()
	{
		// The path is fixed and does not depend on a setter.
		textureStatusNormal = ZaltevikTextureManager.GetTexture("ResourcesMenuLevel/status_normal");
	}

	public abstract void onLevelPressed(object _command);

	public void preOnLevelPressed(object _command)
	{
		// The command is a zero-based index, so 0 stands for level 1.
		if(ZaltevikGameManager.isLevelOpen(ZaltevikGameManager.CURRENT_WORLD, (int)_command + 1))
			onLevelPressed(_command);
	}

	public void onBackButtonPressed(object _command)
	{
		ZaltevikGUIMenu.instance.startMoveToScreen(screenName, ZaltevikMenuWorld.screenName);
	}

	// each panelFils holds, in order: the level's button, its locked sprite, its stars
	public void updateLevelSelectionScreen()
	{
		int world = ZaltevikGameManager.CURRENT_WORLD;
		mLabelWorld.setText("WORLD " + world);
		// With 20 levels per world the label reads, for example, "7/60".
		mLabelNbStar.setText(PlayerPrefs.GetInt("WORLD" + world + "_NB_STAR", 0) + "/" + ZaltevikGameManager.NB_LEVEL_PER_WORLD * 3);
		// levelStars needs one row of three sprites for each entry of panelFils.
		for(int i = 0; i < panelFils.Length; i++)
		{
			bool open = ZaltevikGameManager.isLevelOpen(world, i + 1);
			// A never-finished level reads -1, so s < stars is false for all three stars and they
			// take the disabled texture.
			int stars = ZaltevikGameManager.getLevelStars(world, i + 1);
			panelFils[i].mChildren[0].setVisible(open);
			panelFils[i].mChildren[1].setVisible(!open);
			for(int s = 0; s < 3; s++)
			{
				levelStars[i][s].setVisible(open);
				levelStars[i][s].setTexture(s < stars ? textureLevelStar : textureLevelStarDisabled);
			}
		}
	}

	public override void draw()
	{
		base.draw();
		mSpriteStar.draw();
		mLabelNbStar.draw();
		mStatusSprite.draw();
		mStatusLabel.draw();
	}

	public override void touch()
	{
		base.touch();
		mPanel.processTouch();
		mIButtonBack.processTouch();
	}
}
