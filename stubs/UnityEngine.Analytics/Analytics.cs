// Stand-in for Unity Analytics (the analytics service is not here): CustomEvent prints the event with its
// data and keeps it, with a copy of the data, in Analytics.events.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult { Ok, InvalidData }

	public static class Analytics
	{
		/// <summary>Every event sent so far, oldest first: its name and its data.</summary>
		public static readonly List<KeyValuePair<string, Dictionary<string, object>>> events = new List<KeyValuePair<string, Dictionary<string, object>>> ();

		public static AnalyticsResult CustomEvent (string customEventName, IDictionary<string, object> eventData)
		{
			if (string.IsNullOrEmpty (customEventName)) return AnalyticsResult.InvalidData;
			Dictionary<string, object> data = eventData == null ? new Dictionary<string, object> () : new Dictionary<string, object> (eventData);
			events.Add (new KeyValuePair<string, Dictionary<string, object>> (customEventName, data));
			Debug.Log ("[Analytics] " + customEventName + " {" + string.Join (", ", data.Select (p => p.Key + "=" + p.Value)) + "}");
			return AnalyticsResult.Ok;
		}
	}
}
