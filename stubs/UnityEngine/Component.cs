// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour (the Unity engine is not here): the
// script base classes, with Invoke, InvokeRepeating, CancelInvoke and coroutines run by the engine stand-in.
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }

		public T[] GetComponents<T> () { return gameObject.GetComponents<T> (); }

		public T GetComponentInParent<T> () { return gameObject.GetComponentInParent<T> (); }
	}

	public class Behaviour : Component
	{
		internal bool enabledFlag = true;

		public bool enabled {
			get { return enabledFlag; }
			set {
				if (value == enabledFlag) return;
				enabledFlag = value;
				Engine.EnabledChanged (this);
			}
		}

		public bool isActiveAndEnabled { get { return enabledFlag && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, onEnableSent;

		public static void print (object message) { Debug.Log (message); }

		public void Invoke (string methodName, float time) { Engine.AddInvoke (this, methodName, time, -1f); }

		public void InvokeRepeating (string methodName, float time, float repeatRate) { Engine.AddInvoke (this, methodName, time, repeatRate); }

		public void CancelInvoke (string methodName) { Engine.CancelInvoke (this, methodName); }

		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartCoroutine (this, routine); }
	}

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }
}
