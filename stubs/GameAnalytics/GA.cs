// Stand-in for GameAnalytics' Unity SDK: a design event is logged, not sent.
using UnityEngine;

public static class GA
{
	public static class API
	{
		public static class Design
		{
			public static void NewEvent(string eventName)
			{
				Debug.Log("GA event: " + eventName);
			}
		}
	}
}
