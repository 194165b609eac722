// Stand-in for Unity Analytics (the analytics service is not here): CustomEvent prints the event with its
// data and keeps it, with a copy of the data, in Analytics.events.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		/// <summary>Every event sent so far, oldest first: its name and its data.</summary>
		public static readonly List<KeyValuePair<string, Dictionary<string, object>>> events = new List<KeyValuePair<string, Dictionary<string, object>>> ();

		public static void CustomEvent (string name, IDictionary<string, object> values)
		{
			if (string.IsNullOrEmpty (name)) return;
			Dictionary<string, object> data = values == null ? new Dictionary<string, object> () : new Dictionary<string, object> (values);
			events.Add (new KeyValuePair<string, Dictionary<string, object>> (name, data));
			Debug.Log ("[Analytics] " + name + " {" + string.Join (", ", data.Select (p => p.Key + "=" + p.Value)) + "}");
		}
	}
}
