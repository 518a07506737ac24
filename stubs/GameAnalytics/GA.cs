// Stand-in for GameAnalytics: design events are logged and kept, with no server.
using System.Collections.Generic;
using UnityEngine;

namespace GA
{
	public static class API
	{
		public static class Design
		{
			public static readonly List<string> Sent = new List<string>();
			static Design() { Host.Resetting += () => Sent.Clear(); }

			public static void NewEvent(string eventName, float eventValue)
			{
				Sent.Add(eventName);
				Host.Print("[analytics] " + eventName);
			}
		}
	}
}
