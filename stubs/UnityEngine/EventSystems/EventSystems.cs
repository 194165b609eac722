// Stand-in for UnityEngine.EventSystems (the Unity UI package is not here): UIBehaviour, the base of the UI
// components, and EventTrigger, a component the scripts only switch on and off (no pointer input reaches it).
namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
		protected UIBehaviour () { }

		/// <summary>Enabled on an active object.</summary>
		public virtual bool IsActive () { return isActiveAndEnabled; }
	}

	public class EventTrigger : MonoBehaviour { }
}
