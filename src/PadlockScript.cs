/*
 * Fades the padlock's material alpha from its current value to zero through a LinearInterpolator
 * with a 1.5 duration, then destroys the object 2 seconds later. Each instance that starts resets
 * the shared state to CLOSE.
 */
using UnityEngine;
using System.Collections;
using zaltevik;

public class PadlockScript : MonoBehaviour {
	void Start () {
		padlockState = PADLOCK_STATE.CLOSE;
	}
	
	void Update () {
	}
	
	public void launchDestroyPadlock() {
		StartCoroutine(destroyPadlock());
	}
	
	IEnumerator destroyPadlock() {
		Interpolator interpo = new LinearInterpolator(1.5f, renderer.material.color.a, 0f);
		
		while(! interpo.isFinished()) {
			setChildrenSpriteOpacity(interpo.getValueAsFloat());
			
			yield return 0;
		}
		
		Destroy(gameObject, 2f);
	}
	
	private void setChildrenSpriteOpacity(float _opacity) {
		Color color = renderer.material.color;
		
		color.a = _opacity;
		renderer.material.color = color;
	}
	
	/// <summary>
	/// Static, so one value is shared by every padlock; KeyScript sets it to OPEN.
	/// </summary>
	public static PADLOCK_STATE padlockState;
	
	public enum PADLOCK_STATE {OPEN, CLOSE};
}
