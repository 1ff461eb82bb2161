/*
 * Immediate-mode GUI widgets that store their rectangles as fractions of their parent panel, or of
 * the screen when there is no parent. getRect turns these into pixels on each call, so widgets
 * follow changes in screen size. A widget adds itself to its parent's child list when constructed,
 * and a panel draws its children and passes them touches in that order. Sprites and buttons take a
 * width fraction and get a height that keeps the texture's aspect, and buttons call their callback
 * with a stored command when a touch is released inside them.
 */
using System.Collections.Generic;
using UnityEngine;

namespace zaltevik
{
public abstract class ZaltevikGUIWidget
{
	protected bool mFlag;
	protected ZaltevikGUIPanel mParent;
	protected Rect mRect;
	protected bool mVisible = true;
	/// <summary>
	/// The angle is in degrees and is applied around the rectangle's centre.
	/// </summary>
	protected float mRotation;

	protected ZaltevikGUIWidget(bool _flag, ZaltevikGUIPanel _parent, Rect _rect)
	{
		mFlag = _flag;
		mParent = _parent;
		mRect = _rect;
		// Registration order is also the order in which children are drawn and receive touches.
		if(_parent != null) _parent.mChildren.Add(this);
	}

	protected static Rect parentRect(ZaltevikGUIPanel _parent)
	{
		return _parent == null ? new Rect(0, 0, Screen.width, Screen.height) : _parent.getRect();
	}

	protected static Rect fit(ZaltevikGUIPanel _parent, Vector2 _pos, float _size, Texture2D _tex)
	{
		Rect p = parentRect(_parent);
		// The height fraction keeps the texture's aspect. On a 1000 by 500 screen with size 0.1
		// and a 200 by 100 texture, height = 0.1 * 1000 * 100 / 200 / 500 = 0.1, which is 100 by
		// 50 pixels.
		return new Rect(_pos.x, _pos.y, _size, _size * p.width * _tex.height / _tex.width / p.height);
	}

	public Rect getRect()
	{
		Rect p = parentRect(mParent);
		// Ancestors are resolved recursively. A child at x 0.5 inside a panel at pixel x 100 and
		// 400 wide lands at 100 + 0.5 * 400 = 300.
		return new Rect(p.x + mRect.x * p.width, p.y + mRect.y * p.height, mRect.width * p.width, mRect.height * p.height);
	}

	public void setVisible(bool _visible)	{	mVisible = _visible;	}
	public bool isVisible()					{	return mVisible;	}
	public void setRotation(float _angle)	{	mRotation = _angle;	}

	public void draw()
	{
		if(!mVisible) return;
		Rect r = getRect();
		Vector2 pivot = new Vector2(r.x + r.width / 2, r.y + r.height / 2);
		// The rotation is undone after drawing so that later widgets are not turned.
		GUIUtility.RotateAroundPivot(mRotation, pivot);
		drawIn(r);
		GUIUtility.RotateAroundPivot(-mRotation, pivot);
	}

	protected abstract void drawIn(Rect _rect);
	public virtual void processTouch() {}
}

public class ZaltevikGUIPanel : ZaltevikGUIWidget
{
	public List<ZaltevikGUIWidget> mChildren = new List<ZaltevikGUIWidget>();
	private bool mFlag2;

	public ZaltevikGUIPanel(bool _flag, ZaltevikGUIPanel _parent, Vector2 _pos, Vector2 _size, bool _flag2)
		: base(_flag, _parent, new Rect(_pos.x, _pos.y, _size.x, _size.y)) { mFlag2 = _flag2; }
	public ZaltevikGUIPanel(bool _flag, Vector2 _pos, Vector2 _size, bool _flag2) : this(_flag, null, _pos, _size, _flag2) {}
	public ZaltevikGUIPanel(bool _flag, Vector2 _pos, Vector2 _size) : this(_flag, null, _pos, _size, false) {}

	protected override void drawIn(Rect _rect)
	{
		foreach(ZaltevikGUIWidget w in mChildren) w.draw();
	}

	public override void processTouch()
	{
		// A hidden panel passes no touches to its children, and its draw already skips them all.
		if(mVisible) foreach(ZaltevikGUIWidget w in mChildren) w.processTouch();
	}
}

public class ZaltevikGUISprite : ZaltevikGUIWidget
{
	private Texture2D mTexture;
	private ScaleMode mScaleMode;

	public ZaltevikGUISprite(bool _flag, ZaltevikGUIPanel _parent, Rect _rect, string _tex, ScaleMode _mode = ScaleMode.StretchToFill)
		: this(_flag, _parent, _rect, ZaltevikTextureManager.GetTexture(_tex), _mode) {}
	public ZaltevikGUISprite(bool _flag, ZaltevikGUIPanel _parent, Rect _rect, Texture2D _tex, ScaleMode _mode = ScaleMode.StretchToFill)
		: base(_flag, _parent, toFractions(_parent, _rect)) { mTexture = _tex; mScaleMode = _mode; }
	public ZaltevikGUISprite(bool _flag, ZaltevikGUIPanel _parent, Vector2 _pos, float _size, string _tex)
		: this(_flag, _parent, _pos, _size, ZaltevikTextureManager.GetTexture(_tex)) {}
	public ZaltevikGUISprite(bool _flag, ZaltevikGUIPanel _parent, Vector2 _pos, float _size, Texture2D _tex)
		: base(_flag, _parent, fit(_parent, _pos, _size, _tex)) { mTexture = _tex; }

	// a Rect is in pixels of the parent (the screen when null)
	private static Rect toFractions(ZaltevikGUIPanel _parent, Rect _r)
	{
		Rect p = parentRect(_parent);
		// Pixels are converted to fractions. For example, x = 200 on an 800-wide parent becomes
		// 0.25.
		return new Rect(_r.x / p.width, _r.y / p.height, _r.width / p.width, _r.height / p.height);
	}

	public void setTexture(Texture2D _tex)	{	mTexture = _tex;	}

	protected override void drawIn(Rect _rect)
	{
		GUI.DrawTexture(_rect, mTexture, mScaleMode);
	}
}

public class ZaltevikGUIImageButton : ZaltevikGUIWidget
{
	public delegate void buttonPressedCB(object _command);

	private Texture2D mTexture, mTexturePressed;
	private buttonPressedCB mCallback;
	private object mCommand;
	/// <summary>
	/// The touch area is given as fractions of the button's own rectangle; the default covers the
	/// whole button.
	/// </summary>
	private Rect mTouchRect = new Rect(0, 0, 1, 1);
	private bool mPressed;

	public ZaltevikGUIImageButton(bool _flag, ZaltevikGUIPanel _parent, Vector2 _pos, float _size, string _tex, string _texPressed, buttonPressedCB _cb, object _command = null)
		: this(_flag, _parent, _pos, _size, ZaltevikTextureManager.GetTexture(_tex), ZaltevikTextureManager.GetTexture(_texPressed), _cb, _command) {}
	public ZaltevikGUIImageButton(bool _flag, ZaltevikGUIPanel _parent, Vector2 _pos, float _size, Texture2D _tex, Texture2D _texPressed, buttonPressedCB _cb, object _command = null)
		: base(_flag, _parent, fit(_parent, _pos, _size, _tex))
	{
		setTextures(_tex, _texPressed);
		mCallback = _cb;
		mCommand = _command;
	}

	public void setTouchableRect(float _x, float _y, float _w, float _h)	{	mTouchRect = new Rect(_x, _y, _w, _h);	}
	public void setTextures(Texture2D _tex, Texture2D _texPressed)		{	mTexture = _tex; mTexturePressed = _texPressed;	}

	protected override void drawIn(Rect _rect)
	{
		GUI.DrawTexture(_rect, mPressed ? mTexturePressed : mTexture);
	}

	// fires when a touch that began inside the touchable rect ends inside it
	public override void processTouch()
	{
		if(!mVisible || Input.touchCount == 0) return;
		Touch t = Input.GetTouch(0);
		Rect r = getRect();
		// Touch y counts from the bottom and GUI y from the top. On an 800-high screen a touch at
		// y 100 is tested at GUI y 700.
		bool inside = new Rect(r.x + mTouchRect.x * r.width, r.y + mTouchRect.y * r.height, mTouchRect.width * r.width, mTouchRect.height * r.height)
			.Contains(new Vector2(t.position.x, Screen.height - t.position.y));
		// Only the first touch is read. The press state is taken from where that touch began.
		if(t.phase == TouchPhase.Began)
			mPressed = inside;
		else if(t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
		{
			// A cancelled touch never fires, and a touch that began outside never fires even if it
			// ends inside.
			bool fire = mPressed && inside && t.phase == TouchPhase.Ended;
			mPressed = false;
			// The pressed state is cleared before the callback runs.
			if(fire) mCallback(mCommand);
		}
	}
}

public class ZaltevikGUILabel : ZaltevikGUIWidget
{
	public enum LabelSize { SMALL, MEDIUM, BIG }

	private string mText;
	private LabelSize mSize;
	private Color mColor = Color.white;
	private TextAnchor mAnchor;

	public ZaltevikGUILabel(ZaltevikGUIPanel _parent, Vector2 _pos, Vector2 _size, string _text, LabelSize _labelSize = LabelSize.MEDIUM)
		: base(false, _parent, new Rect(_pos.x, _pos.y, _size.x, _size.y)) { mText = _text; mSize = _labelSize; }

	public void setText(string _text)			{	mText = _text;	}
	public string getText()						{	return mText;	}
	public void setTextColor(Color _color)		{	mColor = _color;	}
	public void setTextAnchor(TextAnchor _a)	{	mAnchor = _a;	}

	protected override void drawIn(Rect _rect)
	{
		GUIStyle style = new GUIStyle();
		style.alignment = mAnchor;
		// The font size grows with the screen height in integer steps: 800 pixels high gives 24
		// for SMALL, 32 for MEDIUM and 40 for BIG.
		style.fontSize = Screen.height * (3 + (int)mSize) / 100;
		style.normal.textColor = mColor;
		GUI.Label(_rect, mText, style);
	}
}
}
