// Stand-in for the vibration helper, a device call: it keeps each call and does nothing else.
using System.Collections.Generic;

public static class Vibration
{
	public static readonly List<long> calls = new List<long>();
	public static void Vibrate(long milliseconds) { calls.Add(milliseconds); }
}
