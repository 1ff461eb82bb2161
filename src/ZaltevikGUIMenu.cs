/*
 * Slides between the three menu screens. startMoveToScreen turns screen names into indexes and
 * starts a 0.5-second interpolation of x from 0 to plus or minus the screen width. While it runs,
 * OnGUI draws both screens offset by x, and touches reach the shown screen only when no slide is
 * running.
 */
using UnityEngine;

public class ZaltevikGUIMenu : MonoBehaviour
{
	public static ZaltevikGUIMenu instance;

	private static readonly string[] screenNames = { ZaltevikMenuCenter.screenName, ZaltevikMenuWorld.screenName, ZaltevikMenuLevel.screenName };
	private ZaltevikMenuScreen[] mScreens;
	private int mShown, mNext;
	private zaltevik.Interpolator mSlide;
	private float mEnd;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		mScreens = new ZaltevikMenuScreen[] { GetComponent<ZaltevikMenuCenter>(), GetComponent<ZaltevikMenuWorld>(), GetComponent<ZaltevikMenuLevel>() };
	}

	// the next screen comes in from the right when it is deeper in the menus, else from the left
	public void startMoveToScreen(string _from, string _to)
	{
		mShown = System.Array.IndexOf(screenNames, _from);
		mNext = System.Array.IndexOf(screenNames, _to);
		// For example, going from MenuCenter (0) to MenuWorld (1) on an 800-pixel-wide screen
		// gives mEnd = -800. The old screen moves from 0 to -800 while the new one, drawn at x +
		// 800, moves from 800 to 0.
		mEnd = mNext > mShown ? -Screen.width : Screen.width;
		mSlide = new zaltevik.PowInterpolator(0.5f, 0f, mEnd, 2, null);
	}

	void Update()
	{
		if(mSlide == null)
			mScreens[mShown].touch();
		else if(mSlide.isFinished())
		{
			mSlide = null;
			// Once the slide finishes, the next screen becomes the shown one and receives touches
			// from the next Update.
			mShown = mNext;
		}
	}

	void OnGUI()
	{
		if(mSlide == null)
		{
			mScreens[mShown].draw();
			return;
		}
		float x = mSlide.getValueAsFloat();
		drawAt(mShown, x);
		drawAt(mNext, x - mEnd);
	}

	private void drawAt(int _screen, float _x)
	{
		GUI.BeginGroup(new Rect(_x, 0, Screen.width, Screen.height));
		mScreens[_screen].draw();
		GUI.EndGroup();
	}
}
