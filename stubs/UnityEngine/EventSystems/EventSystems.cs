// Stand-in for UnityEngine.EventSystems (the Unity UI package is not here): UIBehaviour, the base of the UI
// components, and EventTrigger, which keeps the entries a scene wires (event type and callback); the host's
// finger on it runs its pointer-down entries, or its begin-drag and end-drag entries, while it is enabled.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
		protected UIBehaviour () { }

		/// <summary>Enabled on an active object.</summary>
		public virtual bool IsActive () { return isActiveAndEnabled; }
	}

	/// <summary>What an input event hands its listeners (nothing that the scripts read).</summary>
	public class BaseEventData { }

	public enum EventTriggerType { PointerDown, BeginDrag, EndDrag }

	public class EventTrigger : MonoBehaviour
	{
		public class TriggerEvent : UnityEvent<BaseEventData> { }

		public class Entry
		{
			public EventTriggerType eventID;
			public TriggerEvent callback = new TriggerEvent ();
		}

		public List<Entry> triggers = new List<Entry> ();
	}
}
