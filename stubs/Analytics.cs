// Stand-in for the engine's analytics (UnityEngine.Analytics): each event is recorded and logged,
// nothing is sent.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static readonly List<(string Name, IDictionary<string, object> Properties)> Events = new List<(string, IDictionary<string, object>)>();

		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			Events.Add((customEventName, eventData));
			Debug.Log("Analytics: " + customEventName + " " + string.Join(", ", eventData));
		}
	}
}
