// Stand-in for Unity UI's graphics (the Unity UI package is not here): Graphic, Image, Text and
// BaseVertexEffect. Nothing is drawn, but a Graphic really rebuilds its vertices when they are made dirty
// (and when it is enabled): an Image one quad of its rect, a Text one quad (4 UIVertex: upper left, upper
// right, lower right, lower left) per character, "\n" included, each fontSize square, left to right from
// the line's aligned start, a line fontSize lower after each "\n". Then every enabled BaseVertexEffect on
// the object runs ModifyVertices on the list, which stays readable in `vertices`.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public struct UIVertex
	{
		public Vector3 position;
		public Color color;
		public Vector2 uv0;
	}
}

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		static Material defaultMaterial;

		Color m_Color = Color.white;
		Material m_Material;
		bool rebuilding;

		/// <summary>The vertices of the last rebuild, after the vertex effects.</summary>
		public readonly List<UIVertex> vertices = new List<UIVertex> ();

		/// <summary>Set when the vertices wait for a rebuild (made dirty while inactive).</summary>
		public bool verticesDirty { get; private set; }

		public static Material defaultGraphicMaterial {
			get { return defaultMaterial ?? (defaultMaterial = new Material ("Default UI Material")); }
		}

		public Color color {
			get { return m_Color; }
			set {
				if (m_Color == value) return;
				m_Color = value;
				SetVerticesDirty ();
			}
		}

		/// <summary>The material set, or the default UI material when none is.</summary>
		public virtual Material material {
			get { return m_Material != null ? m_Material : defaultGraphicMaterial; }
			set { m_Material = value; }
		}

		public RectTransform rectTransform { get { return transform as RectTransform; } }

		/// <summary>Rebuilds the vertices now when the graphic is enabled on an active object, else when it next is.</summary>
		public virtual void SetVerticesDirty ()
		{
			verticesDirty = true;
			if (!IsActive () || rebuilding) return;
			rebuilding = true;
			try {
				verticesDirty = false;
				vertices.Clear ();
				OnFillVertices (vertices);
				foreach (BaseVertexEffect effect in GetComponents<BaseVertexEffect> ())
					if (effect.enabled) effect.ModifyVertices (vertices);
			} finally {
				rebuilding = false;
			}
		}

		public virtual void SetAllDirty () { SetVerticesDirty (); }

		protected virtual void OnEnable () { SetAllDirty (); }

		/// <summary>One quad over the rect, centred on the pivot.</summary>
		protected virtual void OnFillVertices (List<UIVertex> verts)
		{
			Vector2 size = rectTransform != null ? rectTransform.sizeDelta : Vector2.zero;
			AddQuad (verts, -size.x / 2, size.y / 2, size.x, size.y);
		}

		protected void AddQuad (List<UIVertex> verts, float left, float top, float width, float height)
		{
			verts.Add (new UIVertex { position = new Vector3 (left, top, 0), color = m_Color, uv0 = new Vector2 (0, 1) });
			verts.Add (new UIVertex { position = new Vector3 (left + width, top, 0), color = m_Color, uv0 = new Vector2 (1, 1) });
			verts.Add (new UIVertex { position = new Vector3 (left + width, top - height, 0), color = m_Color, uv0 = new Vector2 (1, 0) });
			verts.Add (new UIVertex { position = new Vector3 (left, top - height, 0), color = m_Color, uv0 = new Vector2 (0, 0) });
		}
	}

	public class Image : Graphic
	{
		Sprite m_Sprite;
		float m_FillAmount = 1f;

		public Sprite sprite {
			get { return m_Sprite; }
			set {
				if (ReferenceEquals (m_Sprite, value)) return;
				m_Sprite = value;
				SetAllDirty ();
			}
		}

		/// <summary>Clamped to 0..1.</summary>
		public float fillAmount {
			get { return m_FillAmount; }
			set {
				float v = Mathf.Clamp01 (value);
				if (m_FillAmount == v) return;
				m_FillAmount = v;
				SetVerticesDirty ();
			}
		}

		/// <summary>Sizes the rect to the sprite's pixel size.</summary>
		public void SetNativeSize ()
		{
			if (sprite == null || rectTransform == null) return;
			rectTransform.sizeDelta = sprite.rect.size;
			SetAllDirty ();
		}
	}

	public class Text : Graphic
	{
		string m_Text = "";
		int m_FontSize = 14;
		TextAnchor m_Alignment = TextAnchor.UpperLeft;

		/// <summary>Never null: null is kept as "".</summary>
		public string text {
			get { return m_Text; }
			set {
				value = value ?? "";
				if (m_Text == value) return;
				m_Text = value;
				SetVerticesDirty ();
			}
		}

		public int fontSize {
			get { return m_FontSize; }
			set {
				if (m_FontSize == value) return;
				m_FontSize = value;
				SetVerticesDirty ();
			}
		}

		public TextAnchor alignment {
			get { return m_Alignment; }
			set {
				if (m_Alignment == value) return;
				m_Alignment = value;
				SetVerticesDirty ();
			}
		}

		protected override void OnFillVertices (List<UIVertex> verts)
		{
			float size = m_FontSize;
			float share = 0f;
			switch (m_Alignment) {
			case TextAnchor.UpperCenter: case TextAnchor.MiddleCenter: case TextAnchor.LowerCenter: share = 0.5f; break;
			case TextAnchor.UpperRight: case TextAnchor.MiddleRight: case TextAnchor.LowerRight: share = 1f; break;
			}
			string[] lines = m_Text.Split ('\n');
			for (int l = 0; l < lines.Length; l++) {
				float left = -lines[l].Length * size * share;
				float top = -l * size;
				int count = lines[l].Length + (l < lines.Length - 1 ? 1 : 0); // the line's "\n" too
				for (int i = 0; i < count; i++) AddQuad (verts, left + i * size, top, size, size);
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
