// Stand-in for Unity UI's controls (the Unity UI package is not here): Selectable, Button, Slider,
// ScrollRect and CanvasGroup keep their state; a ScrollRect moves its content along x by its velocity each
// frame, or with the host's finger while it drags. A Button's Press (the host's finger on it) invokes onClick
// when the button is interactable, enabled, active and no CanvasGroup above it blocks interaction;
// setting a Slider's value clamps it to minValue..maxValue and, when it changes, calls onValueChanged
// (min and max are kept as set: the host sets them before any value).
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public class CanvasGroup : Behaviour
	{
		public float alpha = 1f;
		public bool interactable = true;
		public bool blocksRaycasts = true;
	}
}

namespace UnityEngine.UI
{
	public class Selectable : UIBehaviour
	{
		public bool interactable = true;

		/// <summary>Interactable, and every CanvasGroup on this object and above it lets interaction through.</summary>
		public virtual bool IsInteractable ()
		{
			if (!interactable) return false;
			for (Transform t = transform; t != null; t = t.parent)
				foreach (CanvasGroup group in t.GetComponents<CanvasGroup> ())
					if (group.enabled && !group.interactable) return false;
			return true;
		}
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent ();

		/// <summary>The host's click: invokes onClick if the button can be used now; returns whether it did.</summary>
		public bool Press ()
		{
			if (!IsActive () || !IsInteractable ()) return false;
			onClick.Invoke ();
			return true;
		}
	}

	public class Slider : Selectable
	{
		public class SliderEvent : UnityEvent<float> { }

		float current;

		public float minValue;
		public float maxValue = 1f;

		public SliderEvent onValueChanged = new SliderEvent ();

		public float value {
			get { return current; }
			set {
				value = Mathf.Clamp (value, minValue, maxValue);
				if (current == value) return;
				current = value;
				onValueChanged.Invoke (value);
			}
		}
	}

	public class ScrollRect : UIBehaviour
	{
		public RectTransform content;
		public Vector2 velocity;
		bool held;

		/// <summary>The host's finger moves the content by dx this frame; its velocity becomes the finger's.</summary>
		public void Drag (float dx)
		{
			held = true;
			content.anchoredPosition += new Vector2 (dx, 0);
			velocity = new Vector2 (dx / Time.unscaledDeltaTime, 0);
		}

		/// <summary>The host's finger lets go: the content goes on at its velocity.</summary>
		public void Release () { held = false; }

		void LateUpdate ()
		{
			if (!held) content.anchoredPosition += new Vector2 (velocity.x * Time.deltaTime, 0);
		}
	}
}
