// Stand-in for iTween: ValueTo/MoveTo/MoveBy add an iTween component to the target that runs linearly
// over "time" seconds (real seconds with "ignoretimescale"), sends "onupdate" with the current value
// each frame and "oncomplete" at the end, then removes itself. "easetype" is not applied.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;
	string kind;
	float elapsed, done;
	Vector3 from;

	public static Hashtable Hash(params object[] pairs)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < pairs.Length; i += 2) h[pairs[i]] = pairs[i + 1];
		return h;
	}

	public static void ValueTo(GameObject target, Hashtable args) { launch(target, args, "value"); }
	public static void MoveTo(GameObject target, Hashtable args) { launch(target, args, "moveto"); }
	public static void MoveBy(GameObject target, Hashtable args) { launch(target, args, "moveby"); }

	static void launch(GameObject target, Hashtable args, string kind)
	{
		iTween t = target.AddComponent<iTween>();
		t.args = args;
		t.kind = kind;
		t.from = t.local ? target.transform.localPosition : target.transform.position;
	}

	bool local { get { return args["islocal"] is true; } }

	float num(string key, float otherwise) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise; }

	void Update()
	{
		elapsed += args["ignoretimescale"] is true ? Time.unscaledDeltaTime : Time.deltaTime;
		float time = num("time", 1f);
		float p = time > 0 ? Mathf.Min(1f, elapsed / time) : 1f;
		if (kind == "value")
		{
			if (args.ContainsKey("onupdate")) gameObject.SendMessage((string)args["onupdate"], Mathf.Lerp(num("from", 0), num("to", 0), p));
		}
		else if (kind == "moveby")
			transform.Translate(new Vector3(num("x", 0), num("y", 0), num("z", 0)) * (p - done));
		else
		{
			Vector3 pos = Vector3.Lerp(from, new Vector3(num("x", from.x), num("y", from.y), num("z", from.z)), p);
			if (local) transform.localPosition = pos; else transform.position = pos;
		}
		done = p;
		if (p < 1f) return;
		if (args.ContainsKey("oncomplete")) gameObject.SendMessage((string)args["oncomplete"]);
		Destroy(this);
	}
}
