// Stand-in of the Playtomic analytics client: each logged event prints as a metric line.
using UnityEngine;

public static class Playtomic
{
	public static void Log(string eventName)
	{
		Debug.Log("[metric] " + eventName);
	}

	public static void Log(string eventName, object value)
	{
		Debug.Log("[metric] " + eventName + " " + System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
	}
}
