// Builds scene objects as a Unity scene file would set them: named objects with tags and layers,
// components with their serialized fields, blank placeholder art, and no null strings, arrays or lists.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Kit
{
	/// <summary>
	/// Cache of placeholder sprites by name, kept for the whole process: two calls with the same
	/// name return the same Sprite object, so every screen that asks for one name shares one
	/// sprite.
	/// </summary>
	static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite> ();

	/// <summary>
	/// The tag is set only when one is given. SetParent with false keeps the new object's local
	/// position, rotation and scale as they are. The active state is applied last, after parenting.
	/// </summary>
	public static GameObject Go (string name, Transform parent = null, string tag = null, bool active = true)
	{
		GameObject go = new GameObject (name);
		if (tag != null) go.tag = tag;
		if (parent != null) go.transform.SetParent (parent, false);
		go.SetActive (active);
		return go;
	}

	/// <summary>A UI object: a RectTransform under its parent.</summary>
	public static GameObject UI (string name, Transform parent, bool active = true)
	{
		GameObject go = new GameObject (name, typeof (RectTransform));
		if (parent != null) go.transform.SetParent (parent, false);
		go.SetActive (active);
		return go;
	}

	public static GameObject At (this GameObject go, float x, float y, float z = 0)
	{
		go.transform.localPosition = new Vector3 (x, y, z);
		return go;
	}

	/// <summary>
	/// set runs on the new component before it is returned, so a caller can fill its fields in the
	/// same expression that adds it.
	/// </summary>
	public static T Add<T> (this GameObject go, Action<T> set = null) where T : Component
	{
		T c = go.AddComponent<T> ();
		set?.Invoke (c);
		return c;
	}

	/// <summary>A blank placeholder sprite with that name (missing art).</summary>
	public static Sprite Sprite (string name)
	{
		// On a miss the sprite is created and stored in one step, so each name is created only
		// once.
		if (!sprites.TryGetValue (name, out Sprite s)) sprites[name] = s = UnityEngine.Sprite.Create (name);
		return s;
	}

	public static Sprite[] Sprites (string prefix, int count)
	{
		Sprite[] list = new Sprite[count];
		for (int i = 0; i < count; i++) list[i] = Sprite (prefix + i);
		return list;
	}

	public static Color[] Colors (int count)
	{
		Color[] list = new Color[count];
		// Shade i is i/count of the way from white to black, so black itself is never reached:
		// Colors (4) gives 0, 0.25, 0.5 and 0.75.
		for (int i = 0; i < count; i++) list[i] = Color.Lerp (Color.white, Color.black, (float)i / Mathf.Max (1, count));
		return list;
	}

	public static Text Label (string name, Transform parent, string text = "")
	{
		return UI (name, parent).Add<Text> (t => t.text = text);
	}

	public static Image Picture (string name, Transform parent, string sprite = null)
	{
		// A null sprite name leaves the Image's sprite null; any other name goes through the
		// shared sprite cache.
		return UI (name, parent).Add<Image> (i => i.sprite = sprite == null ? null : Sprite (sprite));
	}

	public static Button Press (string name, Transform parent)
	{
		GameObject go = UI (name, parent);
		go.Add<Image> (i => i.sprite = Sprite (name));
		return go.Add<Button> ();
	}

	/// <summary>Unity never leaves a serialized string, array or list null: the scene gives "" and empty ones.</summary>
	public static void Settle (IEnumerable<GameObject> objects)
	{
		// For each script, walks its class and its base classes up to MonoBehaviour, and stops at
		// the first type outside GameController's assembly. Each class contributes only its own
		// instance fields.
		foreach (GameObject go in objects)
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour> ())
				for (Type t = mb.GetType (); t != typeof (MonoBehaviour) && t.Assembly == typeof (GameController).Assembly; t = t.BaseType)
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						// Only null fields that Unity would serialize are touched: public ones, or
						// non-public ones marked SerializeField. Fields that already hold a value
						// are kept.
						if (f.GetValue (mb) != null || (!f.IsPublic && f.GetCustomAttribute<SerializeField> () == null)) continue;
						// Strings get "", arrays a zero-length array of their element type, and
						// generic IList types a new empty instance. Any other null field stays
						// null.
						if (f.FieldType == typeof (string)) f.SetValue (mb, "");
						else if (f.FieldType.IsArray) f.SetValue (mb, Array.CreateInstance (f.FieldType.GetElementType (), 0));
						else if (typeof (IList).IsAssignableFrom (f.FieldType) && f.FieldType.IsGenericType) f.SetValue (mb, Activator.CreateInstance (f.FieldType));
					}
	}

	public static IEnumerable<GameObject> Tree (GameObject root)
	{
		// Pre-order, depth first: the root, then each child's whole subtree in child order.
		yield return root;
		foreach (Transform child in root.transform)
			foreach (GameObject go in Tree (child.gameObject)) yield return go;
	}
}
