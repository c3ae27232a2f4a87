// Stand-in for the GameAnalytics plug-in: design events are recorded and printed, not sent.
using System.Collections.Generic;
using UnityEngine;

public static class GA
{
	public static readonly GA_API API = new GA_API();

	public class GA_API
	{
		public readonly GA_Design Design = new GA_Design();
	}

	public class GA_Design
	{
		public readonly List<string> events = new List<string>();
		public void NewEvent(string eventName)
		{
			events.Add(eventName);
			Debug.Log("GA event: " + eventName);
		}
	}
}
