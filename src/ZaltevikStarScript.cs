/*
 * A collectible star. Its lens flare brightness swings between min and max, one second each way.
 * When a collider that checkStarCollision accepts enters it while the game is RUNNING, it raises
 * the star count to at most 3, plays a sound if SOUND is on, and destroys itself.
 */
using UnityEngine;
using zaltevik;

public class ZaltevikStarScript : MonoBehaviour {
	public bool useOneStarSound = true;
	public AudioClip mStarSound;
	public AudioClip[] mStarSounds;

	private float mMinBrightness, mMaxBrightness;
	private bool mRising = false;
	private Interpolator mInterpo;

	void Start() {
		initLensFlare();
	}

	public virtual void initLensFlare() {}

	public virtual bool checkStarCollision(Collider _other) {
		return true;
	}

	public void setLensFlareColor(Color _color) {
		GetComponent<LensFlare>().color = _color;
	}

	public void setMinLensBrightness(float _brightness) {
		mMinBrightness = _brightness;
	}

	public void setMaxLensBrightness(float _brightness) {
		mMaxBrightness = _brightness;
	}

	void Update() {
		if(mInterpo == null || mInterpo.isFinished()) {
			// The first Update flips mRising to true, so the flare rises from min to max first.
			mRising = ! mRising;
			mInterpo = new LinearInterpolator(1f, mRising ? mMinBrightness : mMaxBrightness, mRising ? mMaxBrightness : mMinBrightness);
		}
		GetComponent<LensFlare>().brightness = mInterpo.getValueAsFloat();
	}

	void OnTriggerEnter(Collider _other) {
		if(! checkStarCollision(_other) || ZaltevikGameManager.gameMode != ZaltevikGameManager.GAME_MODE.RUNNING) {
			return;
		}
		if(ZaltevikGameManager.nbStar < 3) {
			ZaltevikGameManager.nbStar++;
		}
		if(PlayerPrefs.GetInt("SOUND", 1) == 1) {
			// Per-star clips use index nbStar - 1: the first star plays clip 0 and the third plays
			// clip 2. Once the count is already 3, clip 2 plays again.
			AudioSource.PlayClipAtPoint(useOneStarSound ? mStarSound : mStarSounds[ZaltevikGameManager.nbStar - 1], transform.position);
		}
		Destroy(gameObject);
	}
}
