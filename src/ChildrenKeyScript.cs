/*
 * Passes trigger entries on a child collider to the parent's KeyScript, when the parent has one.
 */
using UnityEngine;

public class ChildrenKeyScript : MonoBehaviour {
	
	void OnTriggerEnter(Collider _other) {		
		if(transform.parent.GetComponent<KeyScript>()) {
			transform.parent.GetComponent<KeyScript>().OnTriggerEnter(_other);
		}
	}
}
