/// <summary>
/// Holds a single static debug switch, off by default.
/// </summary>
public class ZaltevikGUIUtil
{
	public static bool debug = false;
}
