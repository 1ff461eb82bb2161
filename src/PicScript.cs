/*
 * While the Player stays in this trigger and the object is not hidden, this script pushes the
 * player away and loses the game.
 */
using UnityEngine;
using zaltevik;

public class PicScript : MonoBehaviour {
	void OnTriggerStay(Collider _other) {
		if(_other.name.Equals("Player")) {
			if(GetComponent<AnimationHiddenScript>() && GetComponent<AnimationHiddenScript>().isHided()) {
				return;
			}			
			// Turning the player's collider into a trigger lets it pass through other colliders
			// while it is pushed.
			_other.transform.collider.isTrigger = true;
			_other.GetComponent<PlayerAniamtionScript>().LaunchAddPlayerForce(new Vector3(100,200,0));
			
			ZaltevikGameManager.instance.finishGameAndLose();
		}
	}
}
