/*
 * Base for the world-selection screen. It lets a world press through only when that world is open,
 * slides back to the main menu, and refreshes every world's lock, star count and levels-done count
 * by walking mPanel's children in order.
 */
using UnityEngine;
using zaltevik;

public abstract class ZaltevikMenuWorld : ZaltevikMenuScreen
{
	public const string screenName = "MenuWorld";

	protected bool overrideWorldDesign;
	protected Texture2D textureLevelStar;
	protected Color[] textWorldColor;
	protected ZaltevikGUIPanel mPanel;
	protected ZaltevikGUIImageButton mIButtonBack;
	protected ZaltevikGUISprite mSpriteStar;
	protected ZaltevikGUILabel mLabelTotalStar;

	public void setTextureLevelStar(string _tex)	{	textureLevelStar = ZaltevikTextureManager.GetTexture(_tex);	}
	public void setTextWorldColor(Color[] _colors)	{	textWorldColor = _colors;	}

	public abstract void onWorldPressed(object _command);

	public void preOnWorldPressed(object _command)
	{
		// The command is zero-based, so 0 checks world 1.
		if(ZaltevikGameManager.isWorldOpen((int)_command + 1))
			onWorldPressed(_command);
	}

	public void onBackButtonPressed(object _command)
	{
		ZaltevikGUIMenu.instance.startMoveToScreen(screenName, ZaltevikMenuCenter.screenName);
	}

	// mPanel holds, world after world: its button, its locked sprite, other sprites, its stars label, its levels done label
	public void updateWorldSelectionScreen()
	{
		// Each button starts a new world: it increments world and resets the counters. For
		// children button, sprite, sprite, label, label, the first sprite shows only when the
		// world is locked, the first label gets its stars out of 60 and the second its levels done
		// out of 20.
		int world = 0, sprites = 0, labels = 0;
		bool open = false;
		foreach(ZaltevikGUIWidget w in mPanel.mChildren)
		{
			if(w is ZaltevikGUIImageButton)
			{
				open = ZaltevikGameManager.isWorldOpen(++world);
				w.setVisible(open);
				sprites = labels = 0;
			}
			else if(w is ZaltevikGUILabel)
				((ZaltevikGUILabel)w).setText(labels++ == 0 ? PlayerPrefs.GetInt("WORLD" + world + "_NB_STAR", 0) + "/" + ZaltevikGameManager.NB_LEVEL_PER_WORLD * 3
					: levelsDone(world) + "/" + ZaltevikGameManager.NB_LEVEL_PER_WORLD);
			else if(sprites++ == 0)
				w.setVisible(!open);
		}
		mLabelTotalStar.setText("Total: " + PlayerPrefs.GetInt("GAME_NB_STAR", 0));
	}

	/// <summary>
	/// Counts the levels of the world with a stored result of 0 or more, that is, finished or
	/// skipped.
	/// </summary>
	private static int levelsDone(int _world)
	{
		int done = 0;
		for(int l = 1; l <= ZaltevikGameManager.NB_LEVEL_PER_WORLD; l++)
			if(ZaltevikGameManager.getLevelStars(_world, l) >= 0) done++;
		return done;
	}

	public override void draw()
	{
		base.draw();
		mIButtonBack.draw();
		mSpriteStar.draw();
		mLabelTotalStar.draw();
	}

	public override void touch()
	{
		base.touch();
		mPanel.processTouch();
		mIButtonBack.processTouch();
	}
}
