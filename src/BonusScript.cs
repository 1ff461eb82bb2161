/*
 * Sets up a yellow lens flare with brightness between 0.2 and 0.7, and counts a star hit only from
 * the object named Player.
 */
using zaltevik;
using System;
using UnityEngine;

public class BonusScript : ZaltevikStarScript {
	 
	public override void initLensFlare() {
		setLensFlareColor(UnityEngine.Color.yellow);
		setMinLensBrightness(0.2f);
		setMaxLensBrightness(0.7f);
		useOneStarSound = false;
	}
	
	public override bool checkStarCollision(Collider _Other) {
		if(_Other.gameObject.name.Equals("Player")) {
			return true;
		}
		return false;
	}
}
