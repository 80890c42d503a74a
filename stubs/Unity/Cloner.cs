// Stand-in for Unity's Object.Instantiate: copies a GameObject hierarchy and the serialized
// fields of its components, with references into the original pointing into the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
	static class Cloner
	{
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static Object Clone (Object original, Transform parent)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object> ();
			bool wasBuilding = Engine.building;
			Engine.building = true;
			GameObject copy;
			try
			{
				copy = CopyTree (src, null, map);
				copy.name = src.name + "(Clone)";
				foreach (var pair in map.ToList ())
					if (pair.Key is Component c) CopyFields (c, (Component)pair.Value, map);
				if (parent != null) copy.transform.SetParent (parent, false);
			}
			finally { Engine.building = wasBuilding; }
			if (!wasBuilding) Engine.Awaken (copy);
			return map[original];
		}

		static GameObject CopyTree (GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject (src.name) { tag = src.tag, layer = src.layer };
			if (!src.activeSelf) g.SetActive (false);
			map[src] = g;
			map[src.transform] = g.transform;
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance (c.GetType ());
				g.Attach (n);
				map[c] = n;
			}
			if (parent != null) g.transform.SetParent (parent, false);
			foreach (Transform child in src.transform.children) CopyTree (child.gameObject, g.transform, map);
			return g;
		}

		static void CopyFields (Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
			for (Type t = from.GetType (); t != typeof (MonoBehaviour) && t != typeof (Behaviour) && t != typeof (Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (All))
					if (Serialized (f, t)) f.SetValue (to, Copy (f.GetValue (from), map));
		}

		static bool Serialized (FieldInfo f, Type owner)
		{
			if (f.IsInitOnly || f.IsNotSerialized || typeof (Delegate).IsAssignableFrom (f.FieldType)) return false;
			if (owner == typeof (Transform)) return f.Name.StartsWith ("local");
			// Fields declared in this class's own assembly are copied even when private and
			// unmarked; Unity copies a private field only when it has SerializeField.
			return owner.Assembly == typeof (Cloner).Assembly || f.IsPublic || f.IsDefined (typeof (SerializeField), true);
		}

		static object Copy (object v, Dictionary<Object, Object> map)
		{
			if (v == null || v is string || v.GetType ().IsValueType) return v;
			if (v is Object o) return map.TryGetValue (o, out Object m) ? m : o;
			if (v is UnityEventBase e) return e.CloneFor (map);
			if (v is Array a)
			{
				Array n = Array.CreateInstance (a.GetType ().GetElementType (), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue (Copy (a.GetValue (i), map), i);
				return n;
			}
			Type t = v.GetType ();
			if (t.IsGenericType && t.GetGenericTypeDefinition () == typeof (List<>))
			{
				IList n = (IList)Activator.CreateInstance (t);
				foreach (object x in (IList)v) n.Add (Copy (x, map));
				return n;
			}
			if (t.IsSerializable && t.GetConstructor (Type.EmptyTypes) != null)
			{
				object n = Activator.CreateInstance (t);
				for (Type s = t; s != typeof (object); s = s.BaseType)
					foreach (FieldInfo f in s.GetFields (All))
						if (f.IsPublic && !f.IsInitOnly && !f.IsNotSerialized) f.SetValue (n, Copy (f.GetValue (v), map));
				return n;
			}
			// An object of a class not marked Serializable is shared by reference with the
			// original here; Unity does not serialize such a field, so the copy keeps its own
			// initial value.
			return v;
		}
	}
}
