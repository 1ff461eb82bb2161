/*
 * Fades the material's alpha from one value to another over 1.5 seconds, then destroys the object.
 * Only the first launchDestroyArrow call starts the fade.
 */
using UnityEngine;
using System.Collections;
using zaltevik;

public class HelpScript : MonoBehaviour {
	private bool mLaunched = false;

	public void launchDestroyArrow(float _from, float _to) {
		if(mLaunched) {
			return;
		}
		mLaunched = true;
		StartCoroutine(destroyArrow(_from, _to));
	}

	IEnumerator destroyArrow(float _from, float _to) {
		Interpolator interpo = new LinearInterpolator(1.5f, _from, _to);

		while(! interpo.isFinished()) {
			Color color = renderer.material.color;
			color.a = interpo.getValueAsFloat();
			renderer.material.color = color;
			// Yielding 0 waits one frame, so the alpha is updated once per frame until the
			// interpolator finishes.
			yield return 0;
		}

		Destroy(gameObject);
	}
}
