// Stand-in for the Flurry analytics service: each tracked event prints an "analytics" line.
using System;

public static class Flurry {
	public static void TrackPaid (string eventName, string parameter, string error) {
		Console.WriteLine("analytics " + eventName + (parameter != null ? " " + parameter : "") + (error != null ? " (" + error + ")" : ""));
	}

	public static void TrackParental (string eventName) {
		Console.WriteLine("analytics Parental-" + eventName);
	}
}
