/*
 * Loses a running game when a Player-tagged object enters this boundary, after zeroing its
 * velocity and pushing it with mForce from the inspector.
 */
using UnityEngine;

public class ScreenLimitsScript : MonoBehaviour {
	public Vector3 mForce;

	void OnTriggerEnter(Collider _other) {
		if(ZaltevikGameManager.gameMode != ZaltevikGameManager.GAME_MODE.RUNNING) {
			return;
		}
		
		if(_other.gameObject.CompareTag("Player")) {
			if(_other.gameObject.rigidbody) {
				// Zeroing first means the push starts from rest.
				_other.gameObject.rigidbody.velocity = Vector3.zero;
			}
			if(_other.GetComponent<PlayerAniamtionScript>()) {
				_other.GetComponent<PlayerAniamtionScript>().LaunchAddPlayerForce(mForce);
			}
			
			//Lose game
			ZaltevikGameManager.instance.finishGameAndLose();
		}
	}
}
