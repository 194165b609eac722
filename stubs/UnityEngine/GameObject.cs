// Stand-in for UnityEngine.GameObject (the Unity engine is not here): components, tag, layer, activation
// with the script messages it sends, SendMessage and the scene searches over active objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool activeSelfFlag = true;
		internal bool live;
		internal bool isPrefab;
		internal bool keepOnLoad;

		public string tag = "Untagged";
		public int layer;

		public Transform transform { get; private set; }

		public GameObject (string name, params Type[] componentTypes)
			: this (name, Array.IndexOf (componentTypes, typeof (RectTransform)) >= 0 ? typeof (RectTransform) : typeof (Transform),
				Array.FindAll (componentTypes, t => t != typeof (RectTransform))) { }

		internal GameObject (string name, Type transformType, Type[] componentTypes)
		{
			this.name = name;
			Engine.Register (this);
			transform = (Transform)Attach (transformType);
			foreach (Type t in componentTypes) AddComponent (t);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return activeSelfFlag; } }

		public bool activeInHierarchy {
			get {
				if (destroyed || !activeSelfFlag) return false;
				Transform p = transform.parent;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}

		public void SetActive (bool value)
		{
			if (value == activeSelfFlag) return;
			bool was = activeInHierarchy;
			activeSelfFlag = value;
			Engine.ActivationChanged (this, was);
		}

		internal Component Attach (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type, true);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public Component AddComponent (Type type)
		{
			Component c = Attach (type);
			Engine.ComponentAdded (c);
			return c;
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		public Component GetComponent (Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType (c) && !c.destroyed) return c;
			return null;
		}

		public T GetComponent<T> () { return (T)(object)GetComponent (typeof (T)); }

		public T[] GetComponents<T> ()
		{
			List<T> list = new List<T> ();
			foreach (Component c in components) if (c is T t && !c.destroyed) list.Add (t);
			return list.ToArray ();
		}

		public T[] GetComponentsInChildren<T> (bool includeInactive = false)
		{
			List<T> list = new List<T> ();
			Collect (transform, includeInactive, list);
			return list.ToArray ();
		}

		static void Collect<T> (Transform t, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !t.gameObject.activeInHierarchy) return;
			list.AddRange (t.gameObject.GetComponents<T> ());
			foreach (Transform child in t.Children ()) Collect (child, includeInactive, list);
		}

		public T GetComponentInParent<T> ()
		{
			for (Transform t = transform; t != null; t = t.parent) {
				T c = t.gameObject.GetComponent<T> ();
				if (c != null) return c;
			}
			return default (T);
		}

		public void SendMessage (string methodName, SendMessageOptions options) { SendMessage (methodName, null, options); }

		/// <summary>Calls the named method on every script of the object that has it (the scripts ask for no receiver check).</summary>
		public void SendMessage (string methodName, object value, SendMessageOptions options)
		{
			// Messages go to scripts even when this object is inactive, unlike Unity, which sends
			// no messages to inactive objects.
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour mb && !c.destroyed) Engine.Call (mb, methodName, value);
		}

		/// <summary>
		/// The name is compared whole, unlike Unity, which treats a name containing '/' as a path
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find (string name)
		{
			foreach (GameObject go in Engine.SceneObjects ())
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		/// <summary>
		/// A tag that is not defined simply finds nothing and gives null in this stub, unlike
		/// Unity, which throws for a tag missing from its tag list.
		/// </summary>
		public static GameObject FindWithTag (string tag)
		{
			foreach (GameObject go in Engine.SceneObjects ())
				if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}
	}
}
