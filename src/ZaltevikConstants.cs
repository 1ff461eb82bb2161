/// <summary>
/// Shared static texts: the win and lost messages, with the description and store link left empty.
/// </summary>
public class ZaltevikConstants
{
	public static string DESCRIPTION = string.Empty;
	public static string URL_LINK_STORE = string.Empty;
	public static string MESSAGE_WIN = "I just won a level";
	public static string MESSAGE_LOST = "I just lost a level";
}
