// Stand-in for UnityEngine.Events (the Unity engine is not here): UnityEvent and UnityEvent<T> keep their
// listeners in order and call each on Invoke; the host adds what a scene's inspector would wire.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction ();

	public delegate void UnityAction<T0> (T0 arg0);

	public abstract class UnityEventBase
	{
		/// <summary>A copy with the same listeners, as Instantiate copies a serialized event.</summary>
		internal abstract UnityEventBase Copy ();
	}

	public class UnityEvent : UnityEventBase
	{
		readonly List<UnityAction> listeners = new List<UnityAction> ();

		public void AddListener (UnityAction call) { listeners.Add (call); }

		internal override UnityEventBase Copy ()
		{
			UnityEvent copy = (UnityEvent)Activator.CreateInstance (GetType ());
			copy.listeners.AddRange (listeners);
			return copy;
		}

		public void Invoke ()
		{
			foreach (UnityAction call in listeners.ToArray ()) call ();
		}
	}

	public abstract class UnityEvent<T0> : UnityEventBase
	{
		readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>> ();

		public void AddListener (UnityAction<T0> call) { listeners.Add (call); }

		internal override UnityEventBase Copy ()
		{
			UnityEvent<T0> copy = (UnityEvent<T0>)Activator.CreateInstance (GetType ());
			copy.listeners.AddRange (listeners);
			return copy;
		}

		public void Invoke (T0 arg0)
		{
			foreach (UnityAction<T0> call in listeners.ToArray ()) call (arg0);
		}
	}
}
