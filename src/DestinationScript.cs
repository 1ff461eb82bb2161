/*
 * Ends the level with a win when the object named Player enters this trigger, as long as the
 * padlock is open or the level uses no padlock.
 */
using UnityEngine;
using zaltevik;

public class DestinationScript : MonoBehaviour {
	public enum GAME_PLAY {WITHOUT_PADLOCK, WITH_PADLOCK};
	public GAME_PLAY mGamePlay = GAME_PLAY.WITHOUT_PADLOCK;
	void OnTriggerEnter(Collider _other) {
		if(! _other.name.Equals("Player"))
			return;
		
		// && binds tighter than ||, so WITHOUT_PADLOCK always passes, whatever the padlock state.
		if(mGamePlay == GAME_PLAY.WITH_PADLOCK && PadlockScript.padlockState == PadlockScript.PADLOCK_STATE.OPEN || mGamePlay == GAME_PLAY.WITHOUT_PADLOCK) {
			// Making the body kinematic keeps physics from moving the player while the animation
			// started next runs.
			_other.rigidbody.isKinematic = true;
			
			//Animation du player
			StartCoroutine(_other.GetComponent<PlayerAniamtionScript>().Decrease(0.5f,_other.transform.localScale,Vector3.zero,_other.transform.position,new Vector3(transform.position.x,transform.position.y)));
			
			ZaltevikGameManager.instance.finishGameAndWin();
		}
	}
}
