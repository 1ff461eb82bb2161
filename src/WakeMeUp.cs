using UnityEngine;

public class WakeMeUp : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
		// only works when we are not attached to the Platform
		// as the platform do not needs gravity
		if(rigidbody) {
			rigidbody.WakeUp();
		}
	}
}
