// Stand-in for Unity UI's graphics (the Unity UI package is not here): Graphic, Image, Text and
// BaseVertexEffect. Nothing is drawn, but a Graphic really rebuilds its vertices when they are made dirty
// (and when it is enabled): an Image one quad of its rect, a Text one quad (4 UIVertex: upper left, upper
// right, lower right, lower left) per character, "\n" included, each fontSize square, left to right from
// the line's aligned start, a line fontSize lower after each "\n". Then every enabled BaseVertexEffect on
// the object runs ModifyVertices on the list, which stays readable in `vertices`. The material is kept
// as set.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public struct UIVertex
	{
		public Vector3 position;
	}
}

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		Color tint = Color.white;
		bool rebuilding;

		/// <summary>The vertices of the last rebuild, after the vertex effects.</summary>
		public readonly List<UIVertex> vertices = new List<UIVertex> ();

		public Material material;

		public Color color { get { return tint; } set { Change (ref tint, value); } }

		public RectTransform rectTransform { get { return transform as RectTransform; } }

		/// <summary>Sets a field the vertices depend on, and rebuilds them when it changes.</summary>
		protected void Change<T> (ref T field, T value)
		{
			if (EqualityComparer<T>.Default.Equals (field, value)) return;
			field = value;
			SetVerticesDirty ();
		}

		/// <summary>Rebuilds the vertices now when the graphic is enabled on an active object (else OnEnable will).</summary>
		public void SetVerticesDirty ()
		{
			if (!IsActive () || rebuilding) return;
			rebuilding = true;
			try {
				vertices.Clear ();
				OnFillVertices (vertices);
				foreach (BaseVertexEffect effect in GetComponents<BaseVertexEffect> ())
					if (effect.enabled) effect.ModifyVertices (vertices);
			} finally {
				rebuilding = false;
			}
		}

		protected virtual void OnEnable () { SetVerticesDirty (); }

		/// <summary>One quad over the rect, centred on the pivot.</summary>
		protected virtual void OnFillVertices (List<UIVertex> verts)
		{
			Vector2 size = rectTransform != null ? rectTransform.sizeDelta : Vector2.zero;
			AddQuad (verts, -size.x / 2, size.y / 2, size.x, size.y);
		}

		protected void AddQuad (List<UIVertex> verts, float left, float top, float width, float height)
		{
			verts.Add (new UIVertex { position = new Vector3 (left, top, 0) });
			verts.Add (new UIVertex { position = new Vector3 (left + width, top, 0) });
			verts.Add (new UIVertex { position = new Vector3 (left + width, top - height, 0) });
			verts.Add (new UIVertex { position = new Vector3 (left, top - height, 0) });
		}
	}

	public class Image : Graphic
	{
		Sprite picture;
		float fill = 1f;

		public Sprite sprite { get { return picture; } set { Change (ref picture, value); } }

		/// <summary>Clamped to 0..1.</summary>
		public float fillAmount { get { return fill; } set { Change (ref fill, Mathf.Clamp01 (value)); } }

		/// <summary>Sizes the rect to the sprite's pixel size.</summary>
		public void SetNativeSize ()
		{
			if (sprite == null || rectTransform == null) return;
			rectTransform.sizeDelta = sprite.rect.size;
			SetVerticesDirty ();
		}
	}

	public class Text : Graphic
	{
		string content = "";
		int size = 14;
		TextAnchor anchor = TextAnchor.UpperLeft;

		/// <summary>Never null: null is kept as "".</summary>
		public string text { get { return content; } set { Change (ref content, value ?? ""); } }

		public int fontSize { get { return size; } set { Change (ref size, value); } }

		public TextAnchor alignment { get { return anchor; } set { Change (ref anchor, value); } }

		protected override void OnFillVertices (List<UIVertex> verts)
		{
			float share = 0f;
			switch (anchor) {
			case TextAnchor.UpperCenter: case TextAnchor.MiddleCenter: case TextAnchor.LowerCenter: share = 0.5f; break;
			case TextAnchor.UpperRight: case TextAnchor.MiddleRight: case TextAnchor.LowerRight: share = 1f; break;
			}
			string[] lines = content.Split ('\n');
			for (int l = 0; l < lines.Length; l++) {
				float left = -lines[l].Length * size * share;
				int count = lines[l].Length + (l < lines.Length - 1 ? 1 : 0); // the line's "\n" too
				for (int i = 0; i < count; i++) AddQuad (verts, left + i * size, -l * size, size, size);
			}
		}
	}

	/// <summary>A component that changes the vertices of the Graphic on its object at each rebuild.</summary>
	public abstract class BaseVertexEffect : UIBehaviour
	{
		protected BaseVertexEffect () { }

		protected Graphic graphic { get { return GetComponent<Graphic> (); } }

		public abstract void ModifyVertices (List<UIVertex> verts);

		protected virtual void OnEnable ()
		{
			if (graphic != null) graphic.SetVerticesDirty ();
		}

		protected virtual void OnDisable ()
		{
			if (graphic != null) graphic.SetVerticesDirty ();
		}
	}
}
