// Stand-in for UnityEngine.UI: the components keep what the game sets; a Button runs its
// onClick when the host clicks it while it is interactable and active, a Slider clamps its
// value and reports changes, a Toggle keeps its group to one choice.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public abstract class Graphic : Behaviour
	{
		public Color color = Color.white;
		public Material material;
		/// <summary>Nothing is drawn, so a fade lands on its end value at once.</summary>
		public void CrossFadeAlpha (float alpha, float duration, bool ignoreTimeScale) { color.a = alpha; }
		public void CrossFadeColor (Color target, float duration, bool ignoreTimeScale, bool useAlpha) { color = useAlpha ? target : new Color (target.r, target.g, target.b, color.a); }
	}
	public class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic
	{
		public string text = "";
		public int fontSize = 14;
	}

	public enum ImageType { Simple, Sliced, Tiled, Filled }
	public class Image : MaskableGraphic
	{
		public Sprite sprite;
		public float fillAmount = 1;
		public ImageType type;
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
		public bool IsInteractable () { return interactable && isActiveAndEnabled; }
		/// <summary>
		/// Does nothing; Unity's Select makes this the selected object of the current EventSystem.
		/// </summary>
		public void Select () { }
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent ();
		/// <summary>A click from the host: runs onClick only while interactable and active; false when it did not run.</summary>
		public bool Click ()
		{
			if (!IsInteractable ()) return false;
			onClick.Invoke ();
			return true;
		}
	}

	public class Slider : Selectable
	{
		public class SliderEvent : UnityEvent<float> { }
		public SliderEvent onValueChanged = new SliderEvent ();
		public float minValue, maxValue = 1;
		public bool wholeNumbers;
		float current;
		public float value
		{
			get { return current; }
			set
			{
				float v = Mathf.Clamp (wholeNumbers ? Mathf.Round (value) : value, minValue, maxValue);
				if (v == current) return;
				current = v;
				onValueChanged.Invoke (v);
			}
		}
	}

	public class Toggle : Selectable
	{
		public class ToggleEvent : UnityEvent<bool> { }
		public ToggleEvent onValueChanged = new ToggleEvent ();
		public ToggleGroup group;
		bool on;
		public bool isOn
		{
			get { return on; }
			set
			{
				if (on == value || !value && group != null && !group.allowSwitchOff && group.ActiveToggle () == this) return;
				on = value;
				if (on && group != null) foreach (Toggle t in group.Members ()) if (t != this) t.isOn = false;
				onValueChanged.Invoke (on);
			}
		}
	}

	public class ToggleGroup : Behaviour
	{
		public bool allowSwitchOff;
		internal IEnumerable<Toggle> Members ()
		{
			// Members are found by searching the root's hierarchy, inactive toggles included;
			// Unity's group holds only the toggles that registered with it while active and
			// enabled.
			foreach (Toggle t in transform.root.GetComponentsInChildren<Toggle> (true)) if (t.group == this) yield return t;
		}
		internal Toggle ActiveToggle ()
		{
			foreach (Toggle t in Members ()) if (t.isOn) return t;
			return null;
		}
		public bool AnyTogglesOn () { return ActiveToggle () != null; }
		public void SetAllTogglesOff () { bool off = allowSwitchOff; allowSwitchOff = true; foreach (Toggle t in Members ()) t.isOn = false; allowSwitchOff = off; }
	}

	public class InputField : Selectable
	{
		public class OnChangeEvent : UnityEvent<string> { }
		public class SubmitEvent : UnityEvent<string> { }
		public OnChangeEvent onValueChanged = new OnChangeEvent ();
		public SubmitEvent onEndEdit = new SubmitEvent ();
		public Text textComponent;
		string current = "";
		public string text
		{
			get { return current; }
			set
			{
				string v = value ?? "";
				if (v == current) return;
				current = v;
				if (textComponent != null) textComponent.text = v;
				onValueChanged.Invoke (v);
			}
		}
		/// <summary>Typing from the host: sets the text and ends the edit.</summary>
		public void Type (string v) { text = v; onEndEdit.Invoke (current); }
	}

	public class Scrollbar : Selectable
	{
		public class ScrollEvent : UnityEvent<float> { }
		public ScrollEvent onValueChanged = new ScrollEvent ();
		public float size = 1;
		float current;
		public float value { get { return current; } set { float v = Mathf.Clamp01 (value); if (v == current) return; current = v; onValueChanged.Invoke (v); } }
	}

	public class ScrollRect : Behaviour
	{
		public bool horizontal = true, vertical = true;
		public Scrollbar verticalScrollbar, horizontalScrollbar;
		public float horizontalNormalizedPosition, verticalNormalizedPosition;
		public Vector2 normalizedPosition
		{
			get { return new Vector2 (horizontalNormalizedPosition, verticalNormalizedPosition); }
			set { horizontalNormalizedPosition = value.x; verticalNormalizedPosition = value.y; }
		}
	}

	/// <summary>
	/// Unity's LayoutElement starts every size at -1, meaning unset; here the min and flexible
	/// sizes start at 0.
	/// </summary>
	public class LayoutElement : Behaviour { public float minWidth, minHeight, preferredWidth = -1, preferredHeight = -1, flexibleWidth, flexibleHeight; }
	/// <summary>
	/// Unity's Shadow defaults to black at half alpha; here alpha is 1.
	/// </summary>
	public class Shadow : Behaviour { public Color effectColor = Color.black; }
	public class Outline : Shadow { }

	public class CanvasScaler : Behaviour
	{
		public float matchWidthOrHeight;
	}
}

namespace UnityEngine
{
	public class Canvas : Behaviour { }
}
