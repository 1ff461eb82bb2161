using UnityEngine;

public abstract class ZaltevikMenuScreen : MonoBehaviour
{
	protected virtual void Start()
	{
		defineScreen();
		initScreen();
	}

	public abstract void defineScreen();
	public abstract void initScreen();
	public abstract void drawScreen();
	public virtual void processTouch() {}

	// ZaltevikGUIMenu calls these: the subclass's part, then the base's own widgets
	public virtual void draw()	{	drawScreen();	}
	public virtual void touch()	{	processTouch();	}
}
