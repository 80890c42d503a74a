// Small helpers for the scene builders: make GameObjects with the components and inspector
// references an editor scene would hold, and wire buttons to the game's methods.
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Ui
{
	public static GameObject Go (string name, GameObject parent = null, bool active = true)
	{
		GameObject g = new GameObject (name);
		if (parent != null) g.transform.SetParent (parent.transform, false);
		if (!active) g.SetActive (false);
		return g;
	}

	public static T Go<T> (string name, GameObject parent = null, bool active = true) where T : Component
	{
		return Go (name, parent, active).AddComponent<T> ();
	}

	public static TextMeshProUGUI Label (string name, GameObject parent, string text = "")
	{
		TextMeshProUGUI t = Go<TextMeshProUGUI> (name, parent);
		t.text = text;
		return t;
	}

	/// <summary>A button whose click calls target.method (with arg, when given), as a scene wires it.</summary>
	public static Button Button (string name, GameObject parent, Object target = null, string method = null, object arg = null)
	{
		Button b = Go<Button> (name, parent);
		b.gameObject.AddComponent<Image> ();
		if (target != null) b.onClick.AddPersistentListener (target, method, arg);
		return b;
	}

	public static Image Image (string name, GameObject parent)
	{
		return Go<Image> (name, parent);
	}

	public static InputField Input (string name, GameObject parent, Object target = null, string method = null)
	{
		InputField f = Go<InputField> (name, parent);
		f.textComponent = Go<Text> ("Text", f.gameObject);
		if (target != null) f.onEndEdit.AddPersistentListener (target, method);
		return f;
	}

	public static Slider Slider (string name, GameObject parent, float min, float max, Object target = null, string method = null)
	{
		Slider s = Go<Slider> (name, parent);
		s.minValue = min;
		s.maxValue = max;
		if (target != null) s.onValueChanged.AddPersistentListener (target, method);
		return s;
	}

	public static Toggle Toggle (string name, GameObject parent, ToggleGroup group = null, Object target = null, string method = null)
	{
		Toggle t = Go<Toggle> (name, parent);
		t.group = group;
		if (target != null) t.onValueChanged.AddPersistentListener (target, method);
		return t;
	}

	/// <summary>n labels named prefix0..prefix(n-1) under parent.</summary>
	public static TextMeshProUGUI[] Labels (string prefix, GameObject parent, int n)
	{
		TextMeshProUGUI[] a = new TextMeshProUGUI[n];
		for (int i = 0; i < n; i++) a[i] = Label (prefix + i, parent);
		return a;
	}
}
