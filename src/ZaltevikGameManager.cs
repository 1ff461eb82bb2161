/*
 * Tracks a level's result in static state and keeps star results in PlayerPrefs. finishGameAndWin
 * or finishGameAndLose moves the mode from RUNNING to BEFORE_END and sends level stats; calls made
 * in any other mode are ignored. Update then switches to END once the wait set by
 * setTimeToWaitBeforePopup has passed, which the GUI manager watches to show its popup. The static
 * helpers read per-level stars, where -1 means never finished, and derive which worlds and levels
 * are open.
 */
using UnityEngine;

public class ZaltevikGameManager : MonoBehaviour {
	public enum GAME_MODE {RUNNING, BEFORE_END, END};
	public enum GAME_STATE {WON, LOST};

	public const int NB_LEVEL_PER_WORLD = 20;
	public const int NB_WORLD = 3;
	public static int CURRENT_WORLD = 1, CURRENT_LEVEL = 1;

	public static ZaltevikGameManager instance;
	public static GAME_MODE gameMode;
	public static GAME_STATE gameState;
	public static int nbStar;

	private float mStartTime, mEndTime, mTimeToWait;

	void Awake() {
		instance = this;
		nbStar = 0;
		mStartTime = Time.time;
		ZaltevikPauseManager.isPaused = false;
		gameAwake();
	}

	void Start() {
		gameStart();
	}

	void Update() {
		gameUpdate();
		if(gameMode == GAME_MODE.BEFORE_END && Time.time - mEndTime >= mTimeToWait) {
			gameMode = GAME_MODE.END;
		}
	}

	public virtual void gameAwake() {}
	public virtual void gameStart() {}
	public virtual void gameUpdate() {}

	public void setTimeToWaitBeforePopup(float _time) {
		mTimeToWait = _time;
	}

	public void finishGameAndWin() {
		if(gameMode != GAME_MODE.RUNNING) {
			return;
		}
		// Only a better count is saved. An unfinished level reads -1, so even 0 stars is saved.
		if(nbStar > getLevelStars(CURRENT_WORLD, CURRENT_LEVEL)) {
			saveLevelStars(CURRENT_WORLD, CURRENT_LEVEL, nbStar);
		}
		finishGame(GAME_STATE.WON);
	}

	public void finishGameAndLose() {
		if(gameMode == GAME_MODE.RUNNING) {
			finishGame(GAME_STATE.LOST);
		}
	}

	private void finishGame(GAME_STATE _state) {
		gameState = _state;
		gameMode = GAME_MODE.BEFORE_END;
		mEndTime = Time.time;
		// The elapsed time runs from this manager's Awake to the finish, and the state is sent as
		// its enum number: 0 for won, 1 for lost.
		ZaltevikStatsManager.instance.StartSendLevelData(CURRENT_WORLD, CURRENT_LEVEL, nbStar, mEndTime - mStartTime, (int)_state);
	}

	public static int getLevelStars(int _world, int _level) {
		return PlayerPrefs.GetInt("WORLD" + _world + "_LEVEL" + _level + "_NB_STAR", -1);
	}

	public static void saveLevelStars(int _world, int _level, int _nbStar) {
		// added keeps the world and game totals consistent. With 1 stored and 3 new, added is 2.
		// With the level never done (-1) and 0 new, added is 0, not 1.
		int added = _nbStar - (isLevelDone(_world, _level) ? getLevelStars(_world, _level) : 0);
		PlayerPrefs.SetInt("WORLD" + _world + "_LEVEL" + _level + "_NB_STAR", _nbStar);
		PlayerPrefs.SetInt("WORLD" + _world + "_NB_STAR", PlayerPrefs.GetInt("WORLD" + _world + "_NB_STAR", 0) + added);
		PlayerPrefs.SetInt("GAME_NB_STAR", PlayerPrefs.GetInt("GAME_NB_STAR", 0) + added);
		PlayerPrefs.Save();
	}

	public static bool isLevelDone(int _world, int _level) {
		return getLevelStars(_world, _level) >= 0;
	}

	public static bool isWorldOpen(int _world) {
		// World 2 opens only once level 20 of world 1 has a stored result.
		return _world == 1 || isLevelDone(_world - 1, NB_LEVEL_PER_WORLD);
	}

	public static bool isLevelOpen(int _world, int _level) {
		return isWorldOpen(_world) && (_level == 1 || isLevelDone(_world, _level - 1));
	}
}
