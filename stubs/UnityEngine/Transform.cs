// Stand-in for UnityEngine.Transform and RectTransform (the Unity engine is not here): local position,
// rotation and scale under a parent, world values that follow the parents, children and Translate.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's Transform: world position and rotation are computed on each read from the
	/// parent chain, and writes solve the local values back through the parent.
	/// </summary>
	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		protected Transform () { }

		public Transform parent { get { return parentTransform; } set { SetParent (value, true); } }

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) { return children[index]; }

		internal List<Transform> Children () { return new List<Transform> (children); }

		public IEnumerator GetEnumerator () { return Children ().GetEnumerator (); }

		public void SetParent (Transform newParent) { SetParent (newParent, true); }

		public void SetParent (Transform newParent, bool worldPositionStays)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			bool was = gameObject.activeInHierarchy;
			if (parentTransform != null) parentTransform.children.Remove (this);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add (this);
			// With worldPositionStays, position and rotation are restored but localScale is left
			// unchanged, unlike Unity, which also keeps the world scale.
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
			}
			Engine.ActivationChanged (gameObject, was);
		}

		public Vector3 lossyScale {
			get {
				if (parentTransform == null) return localScale;
				return Vector3.Scale (parentTransform.lossyScale, localScale);
			}
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint (localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value.x, value.y, value.z); } }

		public Vector3 TransformPoint (Vector3 point) { return position + rotation * Vector3.Scale (lossyScale, point); }

		public Vector3 InverseTransformPoint (Vector3 point)
		{
			Vector3 local = Quaternion.Inverse (rotation) * (point - position);
			Vector3 s = lossyScale;
			return new Vector3 (s.x == 0 ? 0 : local.x / s.x, s.y == 0 ? 0 : local.y / s.y, s.z == 0 ? 0 : local.z / s.z);
		}

		public void Translate (Vector3 translation) { Translate (translation, Space.Self); }

		public void Translate (Vector3 translation, Space relativeTo)
		{
			position += relativeTo == Space.World ? translation : rotation * translation;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;

		public Vector2 anchoredPosition {
			get { return new Vector2 (localPosition.x, localPosition.y); }
			set { localPosition = new Vector3 (value.x, value.y, localPosition.z); }
		}
	}
}
