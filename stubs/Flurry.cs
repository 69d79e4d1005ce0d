// Stand-in for the Flurry analytics SDK, a service these machines lack: each event is printed as "flurry: <event>".
using System;

public static class FlurryAgent
{
	public static void LogEvent(string eventName) => Console.WriteLine("flurry: " + eventName);
}
