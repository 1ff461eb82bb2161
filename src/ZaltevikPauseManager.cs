/// <summary>
/// Static pause flag, set by the game GUI and cleared in each game manager's Awake.
/// </summary>
public class ZaltevikPauseManager
{
	public static bool isPaused = false;
}
