/*
 * Static helpers: optional log output prefixed with a level, a fixed image link, Unix time in
 * seconds and the local offset from UTC.
 */
using System;
using UnityEngine;

public class ZaltevikUtil
{
	public static bool displayLogs = true;

	public static void showLog(string _msg, int _level = 0)
	{
		if(displayLogs)
			Debug.Log("[" + _level + "] " + _msg);
	}

	public static string GetFacebookURLImage()
	{
		return "http://store.example/images/icon_prilaro.png";
	}

	public static long getTimestamp()
	{
		return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
	}

	// minutes east of UTC
	public static int getTimezoneOffset()
	{
		// For example, UTC+2 gives 120 and UTC-5 gives -300.
		return (int)TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalMinutes;
	}
}
