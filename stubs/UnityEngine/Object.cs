// Stand-in for UnityEngine.Object (the Unity engine is not here): names, null-equality once destroyed,
// Destroy, Instantiate and FindObjectOfType over the engine stand-in's scene.
using System;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator == (Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }

		public static implicit operator bool (Object o) { return o != null; }

		public override bool Equals (object other) { return other is Object o ? this == o : other == null && destroyed; }

		public override int GetHashCode () { return base.GetHashCode (); }

		public static void Destroy (Object obj, float t = 0f) { Engine.Destroy (obj, t); }

		public static void DestroyImmediate (Object obj) { Engine.DestroyNow (obj); }

		/// <summary>
		/// Marks the whole root to survive loads, whereas Unity honors this only for a root object
		/// or its components and otherwise just warns.
		/// </summary>
		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) { return Engine.Instantiate (original, position, rotation); }

		public static T Instantiate<T> (T original) where T : Object { return (T)Engine.Instantiate (original, null, null); }

		public static Object FindObjectOfType (Type type)
		{
			foreach (GameObject go in Engine.SceneObjects ()) {
				if (!go.activeInHierarchy) continue;
				Component c = go.GetComponent (type);
				if (c != null) return c;
			}
			return null;
		}

		public static T FindObjectOfType<T> () where T : Object { return (T)FindObjectOfType (typeof (T)); }
	}
}
