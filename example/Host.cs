// The engine's part of the game and no more: registers the two scene builders, runs the frame
// loop and carries out one action a line, as a player's clicks and keys would.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>Real seconds in one frame of the loop.</summary>
	public const float FrameSeconds = 0.05f;
	public static TextWriter Out = Console.Out;
	static string lastNews;

	public static void Start ()
	{
		Engine.Reset ();
		Engine.Output = s => Out.WriteLine (s);
		Engine.RegisterScene (0, "_MainMenu", MainMenuScene.Build);
		Engine.RegisterScene (1, "Game", GameScene.Build);
		Engine.LoadScene (0);
		Frame ();
	}

	public static void Frame ()
	{
		Engine.Frame (FrameSeconds);
		__MessageHandler news = __MessageHandler.me;
		if (!news) return;
		// Printed once, when the banner shows it: each message puts its own text into the banner.
		if (!ReferenceEquals (news.TextObj.text, lastNews) && !string.IsNullOrEmpty (news.TextObj.text)) Out.WriteLine ("News: " + news.TextObj.text);
		lastNews = news.TextObj.text;
	}

	/// <summary>The N-th active object of that name ("name#2" for the second), else the first inactive one.</summary>
	public static GameObject Find (string name)
	{
		int nth = 1;
		int hash = name.LastIndexOf ('#');
		if (hash > 0 && int.TryParse (name.Substring (hash + 1), out nth)) name = name.Substring (0, hash);
		List<GameObject> all = Engine.AllObjects ().Where (g => g.name == name).ToList ();
		return all.Where (g => g.activeInHierarchy).Skip (nth - 1).FirstOrDefault () ?? (nth == 1 ? all.FirstOrDefault () : null);
	}

	/// <summary>Carries out one input line; false once the line was not understood.</summary>
	public static bool Run (string line)
	{
		string[] words = line.Trim ().Split (new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith ("#")) return true;
		string verb = words[0].ToLowerInvariant ();
		if (verb == "wait" && words.Length == 2 && float.TryParse (words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float secs))
		{
			for (float t = 0; t < secs; t += FrameSeconds) Frame ();
			return true;
		}
		if (verb == "key" && words.Length == 2 && Enum.TryParse (words[1], true, out KeyCode key))
		{
			Input.Press (key);
			Frame ();
			return true;
		}
		if (verb == "status" && _main.vars () != null)
		{
			Out.WriteLine ("Day " + _main.vars ().day + " | Money " + _main.vars ().money.ToString ("0.##", CultureInfo.InvariantCulture) + "K");
			return true;
		}
		if (verb == "gui" && words.Length >= 2)
		{
			GUI.Press (line.Trim ().Substring (4));
			Frame ();
			return true;
		}
		if (verb == "show" && words.Length == 2 && words[1] == "GUI")
		{
			Out.WriteLine ("GUI: " + string.Join (" | ", GUI.Shown));
			return true;
		}
		if (words.Length < 2 || !new[] { "click", "type", "set", "show" }.Contains (verb)) return Fail ("Not understood: " + line.Trim ());
		GameObject g = Find (words[1]);
		if (g == null) return Fail ("No object named " + words[1]);
		// While the trial window shows it covers the screen and takes every click.
		GameObject trial = Find ("TrialWindow");
		if (verb != "show" && trial != null && trial.activeInHierarchy && !Under (g, trial))
		{
			Out.WriteLine (words[1] + " is behind the trial window");
			return true;
		}
		string arg = words.Length > 2 ? words[2] : "";
		switch (verb)
		{
		case "click":
			Button b = g.GetComponent<Button> ();
			if (b == null) return Fail (words[1] + " is not a button");
			if (!b.Click ()) Refused (g, words[1]);
			break;
		case "type":
			InputField f = g.GetComponent<InputField> ();
			if (f == null) return Fail (words[1] + " is not an input field");
			f.Type (arg);
			break;
		case "set":
			Slider s = g.GetComponent<Slider> ();
			Toggle t = g.GetComponent<Toggle> ();
			Selectable sel = s != null ? s : t;
			if (sel != null && !sel.IsInteractable ()) Refused (g, words[1]);
			else if (s != null && float.TryParse (arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float v)) s.value = v;
			else if (t != null && bool.TryParse (arg, out bool on)) t.isOn = on;
			else return Fail ("Cannot set " + words[1] + " to " + arg);
			break;
		case "show":
			Out.WriteLine (words[1] + ": " + string.Join (" | ", Texts (g)));
			return true;
		}
		Frame ();
		return true;
	}

	/// <summary>The active texts under an object, in hierarchy order.</summary>
	public static IEnumerable<string> Texts (GameObject g)
	{
		foreach (Component c in g.GetComponentsInChildren<Component> ())
		{
			if (c is TMP_Text tmp && tmp.enabled) yield return tmp.text;
			else if (c is Text txt && txt.enabled && txt.GetComponentInParent<InputField> () == null) yield return txt.text;
			else if (c is InputField inp) yield return inp.text;
			else if (c is WMG_Axis_Graph ax) yield return string.Join (" ", ax.xAxis.axisLabels);
			else if (c is WMG_Series ser) yield return ser.seriesName + ": " + string.Join (" ", ser.pointValues.Select (p => p.y.ToString ("0.##", CultureInfo.InvariantCulture)));
		}
	}

	static bool Under (GameObject g, GameObject parent)
	{
		for (Transform t = g.transform; t != null; t = t.parent) if (t.gameObject == parent) return true;
		return false;
	}

	static void Refused (GameObject g, string name)
	{
		Out.WriteLine (name + (g.activeInHierarchy ? " is not interactable" : " is not active"));
	}

	static bool Fail (string message)
	{
		Out.WriteLine (message);
		return false;
	}
}
