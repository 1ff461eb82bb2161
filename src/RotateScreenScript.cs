/*
 * On each unpaused frame, tilts this object around z by the device's y acceleration and gives the
 * help arrow a value pair chosen by tilt direction.
 */
using UnityEngine;

public class RotateScreenScript : MonoBehaviour {
	private GameObject goHelp;
	private bool orientationChanged = false;
	private bool leftOrientation = true;
	
	void Start () {
		goHelp = GameObject.Find ("HelpsArrow");
	}
	
	void Update () {
		if(ZaltevikPauseManager.isPaused) {
			return;
		}
		
		RotateScreen();
	}
	
	void RotateScreen() {
		// For example, y = 0.4 turns the object by -1.4 degrees this frame.
		transform.Rotate(new Vector3(0, 0, -Input.acceleration.y * 3.5f));
		
		// The flag is set just before it is checked, so the arrow call runs every frame whenever
		// HelpsArrow was found.
		orientationChanged = true;
		leftOrientation = (Input.acceleration.y > 0) ? true : false;
		
		if(orientationChanged && goHelp != null) {
			orientationChanged = false;
			
			if(leftOrientation) {
				goHelp.GetComponent<HelpScript>().launchDestroyArrow(1f, 0f);
			}
			else {
				goHelp.GetComponent<HelpScript>().launchDestroyArrow(0f, 1f);
			}
		}
	}
}
