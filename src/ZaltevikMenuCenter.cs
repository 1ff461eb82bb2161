/*
 * Base for the main menu screen. The inherited Start runs the subclass's defineScreen and
 * initScreen, then builds one panel holding the share sprite, two share buttons, sound and melody
 * toggles, a more-games button and a no-more-ads button. draw and touch handle the subclass's part
 * first, then this panel. The sound toggles flip a 0/1 PlayerPrefs value that defaults to 1 and
 * swap the button textures to match.
 */
using UnityEngine;
using zaltevik;

public abstract class ZaltevikMenuCenter : ZaltevikMenuScreen
{
	public const string screenName = "MenuCenter";

	private string[] mTexSocial, mTexSound, mTexMoreGames, mTexNoMoreAds;
	private Vector2[] mPosSocial;
	private float[] mSizeSocial;
	private ZaltevikGUIPanel mPanelBase;
	private ZaltevikGUIImageButton mIButtonSound, mIButtonMelody, mIButtonNoMoreAds;

	// share sprite, facebook, facebook pressed, twitter, twitter pressed
	public void setTextureSocialButtons(params string[] _tex)				{	mTexSocial = _tex;	}
	/// <summary>
	/// Positions and sizes are indexed 0 for the share sprite, 1 for facebook and 2 for twitter.
	/// </summary>
	public void setPositionSocialButtons(params Vector2[] _pos)			{	mPosSocial = _pos;	}
	public void setSizeSocialButtons(params float[] _size)					{	mSizeSocial = _size;	}
	// sound, pressed, disabled, disabled pressed; then the same for melody
	public void setTextureSoundButtons(params string[] _tex)				{	mTexSound = _tex;	}
	public void setMoreGamesTexture(string _tex, string _texPressed)		{	mTexMoreGames = new[] { _tex, _texPressed };	}
	public void setNoMoreAdsTexture(string _tex, string _texPressed)		{	mTexNoMoreAds = new[] { _tex, _texPressed };	}

	protected override void Start()
	{
		// This runs defineScreen and initScreen first; every array read below must be set by then,
		// or the indexing throws.
		base.Start();
		mPanelBase = new ZaltevikGUIPanel(false, Vector2.zero, Vector2.one);
		new ZaltevikGUISprite(false, mPanelBase, mPosSocial[0], mSizeSocial[0], mTexSocial[0]);
		new ZaltevikGUIImageButton(false, mPanelBase, mPosSocial[1], mSizeSocial[1], mTexSocial[1], mTexSocial[2], onSharePressed, ZaltevikSocialManager.SOCIAL_NETWORK.FACEBOOK);
		new ZaltevikGUIImageButton(false, mPanelBase, mPosSocial[2], mSizeSocial[2], mTexSocial[3], mTexSocial[4], onSharePressed, ZaltevikSocialManager.SOCIAL_NETWORK.TWITTER);
		// The sound buttons start on their pairs at indexes 0 and 4, and the updateSoundButton
		// calls at the end correct them to the saved setting.
		mIButtonSound = new ZaltevikGUIImageButton(false, mPanelBase, new Vector2(0.02f, 0.84f), 0.08f, mTexSound[0], mTexSound[1], onSoundPressed, "SOUND");
		mIButtonMelody = new ZaltevikGUIImageButton(false, mPanelBase, new Vector2(0.11f, 0.84f), 0.08f, mTexSound[4], mTexSound[5], onSoundPressed, "MELODY");
		new ZaltevikGUIImageButton(false, mPanelBase, new Vector2(0.02f, 0.02f), 0.15f, mTexMoreGames[0], mTexMoreGames[1], onMoreGamesPressed);
		mIButtonNoMoreAds = new ZaltevikGUIImageButton(false, mPanelBase, new Vector2(0.19f, 0.02f), 0.15f, mTexNoMoreAds[0], mTexNoMoreAds[1], onNoMoreAdsPressed);
		updateSoundButton(mIButtonSound, "SOUND");
		updateSoundButton(mIButtonMelody, "MELODY");
	}

	public override void draw()
	{
		base.draw();
		// Visibility is refreshed on every draw, so the button disappears as soon as the purchase
		// is recorded.
		mIButtonNoMoreAds.setVisible(!ZaltevikWrapper.getInstance().isNoMoreAdsPurchased());
		mPanelBase.draw();
	}

	public override void touch()
	{
		base.touch();
		mPanelBase.processTouch();
	}

	private void updateSoundButton(ZaltevikGUIImageButton _button, string _key)
	{
		// Melody off gives 4 + 2 = 6, so textures 6 and 7 are used.
		int i = (_key == "SOUND" ? 0 : 4) + (PlayerPrefs.GetInt(_key, 1) == 0 ? 2 : 0);
		_button.setTextures(ZaltevikTextureManager.GetTexture(mTexSound[i]), ZaltevikTextureManager.GetTexture(mTexSound[i + 1]));
	}

	private void onSoundPressed(object _key)
	{
		string key = (string)_key;
		// 1 - value toggles between 1 and 0, and Save writes the change at once.
		PlayerPrefs.SetInt(key, 1 - PlayerPrefs.GetInt(key, 1));
		PlayerPrefs.Save();
		updateSoundButton(key == "SOUND" ? mIButtonSound : mIButtonMelody, key);
	}

	private void onSharePressed(object _network)	{	ZaltevikSocialManager.instance.PostShare((ZaltevikSocialManager.SOCIAL_NETWORK)_network);	}
	private void onMoreGamesPressed(object _c)		{	ZaltevikWrapper.getInstance().showMoreGames();	}
	private void onNoMoreAdsPressed(object _c)		{	ZaltevikWrapper.getInstance().buyNoMoreAds();	}
	public void onAccountPressed(object _command)	{	ZaltevikWrapper.getInstance().signIn();	}
}
