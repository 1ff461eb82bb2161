/*
 * Toggles the renderer off and on every mDelay seconds; isHided tells whether the object is in its
 * hidden phase.
 */
using UnityEngine;

public class AnimationHiddenScript : MonoBehaviour {
	public float mDelay = 2f;
	private float mTime = 0f;
	private bool mHided = false;

	void Update() {
		mTime += Time.deltaTime;
		if(mTime >= mDelay) {
			mTime = 0f;
			mHided = ! mHided;
			renderer.enabled = ! mHided;
		}
	}

	public bool isHided() {
		return mHided;
	}
}
