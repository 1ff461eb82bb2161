/*
 * Puts the game in RUNNING at gameAwake. Once the mode reaches BEFORE_END, it sets the popup delay
 * (0.5 on a win, 1 otherwise) and removes RotateScreenScript from the object named Scene.
 */
using UnityEngine;
using zaltevik;

public class GameManager : ZaltevikGameManager {
	private GameObject scene;
	
	public override void gameAwake() {
		ZaltevikGameManager.gameMode = GAME_MODE.RUNNING;
	}
	
	public override void gameStart() {
		scene = GameObject.Find("Scene");
	}
	
	public override void gameUpdate() {
		switch(ZaltevikGameManager.gameMode) {
			case ZaltevikGameManager.GAME_MODE.BEFORE_END:
				setTimeToWaitBeforePopup(ZaltevikGameManager.gameState == ZaltevikGameManager.GAME_STATE.WON ? 0.5f : 1f);
				
				if(scene != null) {
					Destroy(scene.GetComponent<RotateScreenScript>());
				}
				break;
		}
	}
}
