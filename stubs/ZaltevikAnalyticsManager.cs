// Stand-in for the analytics service: each event is recorded and printed.
using System;
using System.Collections.Generic;

public class ZaltevikAnalyticsManager
{
	public static ZaltevikAnalyticsManager instance = new ZaltevikAnalyticsManager();
	public List<string> events = new List<string>();

	public void TrackEvent(string _category, string _action, string _label, int _value)
	{
		events.Add(_action);
		Console.WriteLine("analytics " + _category + "/" + _action + "/" + _label + "/" + _value);
	}
}
