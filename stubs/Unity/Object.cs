// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// MonoBehaviour, Transform): a hierarchy of GameObjects with components whose Awake, OnEnable,
// Start, Update and OnDisable the frame loop in Engine.cs calls in Unity's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public HideFlags hideFlags;
		string objName;
		public virtual string name { get { return objName; } set { objName = value; } }

		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }
		public static bool operator == (Object a, Object b)
		{
			bool an = !a, bn = !b;
			return an || bn ? an && bn : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return o is Object ob ? this == ob : o == null && !this; }
		public override int GetHashCode () { return base.GetHashCode (); }
		public override string ToString () { return name; }

		public static T Instantiate<T> (T original) where T : Object { return (T)Cloner.Clone (original, null); }
		public static T Instantiate<T> (T original, Transform parent) where T : Object { return (T)Cloner.Clone (original, parent); }
		public static Object Instantiate (Object original) { return Cloner.Clone (original, null); }
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			Object o = Cloner.Clone (original, null);
			Transform t = o is GameObject g ? g.transform : ((Component)o).transform;
			t.position = position; t.rotation = rotation;
			return o;
		}
		public static void Destroy (Object o) { Engine.Destroy (o); }
		/// <summary>
		/// The delay t is ignored and the object goes to Engine.Destroy at once; Unity waits t
		/// seconds before destroying it.
		/// </summary>
		public static void Destroy (Object o, float t) { Engine.Destroy (o); }
		public static void DestroyImmediate (Object o) { Engine.DestroyNow (o); }
		public static void DontDestroyOnLoad (Object o)
		{
			GameObject g = o is Component c ? c.gameObject : o as GameObject;
			if (g != null) g.transform.root.gameObject.scene = null;
		}
		public static T FindObjectOfType<T> () where T : Object { return FindObjectsOfType<T> ().FirstOrDefault (); }
		public static T[] FindObjectsOfType<T> () where T : Object
		{
			return Engine.AllObjects ().Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<T> ()).ToArray ();
		}
	}

	[Flags] public enum HideFlags { None = 0, HideInHierarchy = 1, DontSave = 52, HideAndDontSave = 61 }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal string scene = Engine.SceneName;
		bool active = true;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }

		public GameObject () : this ("New Game Object") { }
		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			Attach (transform);
			Engine.roots.Add (this);
		}
		public GameObject (string name, params Type[] types) : this (name)
		{
			foreach (Type t in types) AddComponent (t);
		}
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Engine.ActivationChanged (this, !was);
		}

		internal void Attach (Component c) { c.gameObject = this; components.Add (c); }

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }
		public Component AddComponent (Type t)
		{
			foreach (RequireComponent r in t.GetCustomAttributes (typeof (RequireComponent), true))
				foreach (Type need in new[] { r.m_Type0, r.m_Type1 })
					if (need != null && GetComponent (need) == null) AddComponent (need);
			Component c = (Component)Activator.CreateInstance (t);
			Attach (c);
			Engine.Added (c);
			return c;
		}
		public T GetComponent<T> () { return (T)(object)GetComponent (typeof (T)); }
		public Component GetComponent (Type t) { return components.FirstOrDefault (c => t.IsInstanceOfType (c) && c); }
		public Component GetComponent (string type) { return components.FirstOrDefault (c => c.GetType ().Name == type); }
		public T[] GetComponents<T> () { return components.OfType<T> ().ToArray (); }
		public T GetComponentInChildren<T> () { return transform.GetComponentInChildren<T> (); }
		public T[] GetComponentsInChildren<T> (bool includeInactive = false) { return transform.GetComponentsInChildren<T> (includeInactive); }

		public void SendMessage (string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool got = false;
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour) got |= Engine.CallMethod (c, method, value);
			if (!got && options == SendMessageOptions.RequireReceiver) Debug.LogError ("SendMessage " + method + " has no receiver on " + name);
		}
		public void SendMessage (string method, SendMessageOptions options) { SendMessage (method, null, options); }

		/// <summary>
		/// Compares the whole name only; Unity also reads a name containing '/' as a path down the
		/// hierarchy.
		/// </summary>
		public static GameObject Find (string name) { return Engine.AllObjects ().FirstOrDefault (g => g.name == name && g.activeInHierarchy); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject == null ? null : gameObject.transform; } }
		public override string name { get { return gameObject == null ? base.name : gameObject.name; } set { if (gameObject == null) base.name = value; else gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T> () { return gameObject == null ? default (T) : gameObject.GetComponent<T> (); }
		public Component GetComponent (Type t) { return gameObject.GetComponent (t); }
		public Component GetComponent (string t) { return gameObject.GetComponent (t); }
		public T[] GetComponents<T> () { return gameObject.GetComponents<T> (); }
		public T GetComponentInChildren<T> () { return transform.GetComponentInChildren<T> (); }
		public T[] GetComponentsInChildren<T> (bool includeInactive = false) { return transform.GetComponentsInChildren<T> (includeInactive); }
		/// <summary>
		/// Walks up through inactive ancestors as well; Unity's GetComponentInParent without
		/// includeInactive returns only components on active GameObjects.
		/// </summary>
		public T GetComponentInParent<T> ()
		{
			for (Transform t = transform; t != null; t = t.parent) { T c = t.gameObject.GetComponent<T> (); if (c != null) return c; }
			return default (T);
		}
		public void SendMessage (string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObject.SendMessage (method, value, options); }
		public void SendMessage (string method, SendMessageOptions options) { gameObject.SendMessage (method, null, options); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken, started, onEnabled;
		public bool enabled
		{
			get { return isEnabled; }
			set { if (isEnabled == value) return; isEnabled = value; Engine.EnabledChanged (this); }
		}
		public bool isActiveAndEnabled { get { return isEnabled && gameObject != null && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal readonly List<Engine.Invocation> invokes = new List<Engine.Invocation> ();
		public bool useGUILayout;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine c = new Coroutine (routine, this);
			coroutines.Add (c);
			c.Step ();
			return c;
		}
		public Coroutine StartCoroutine (string method) { return StartCoroutine ((IEnumerator)Engine.Method (this, method).Invoke (this, null)); }
		public void StopCoroutine (Coroutine c) { if (c != null) c.done = true; }
		public void StopCoroutine (IEnumerator r) { foreach (Coroutine c in coroutines) if (c.Runs (r)) c.done = true; }
		public void StopAllCoroutines () { foreach (Coroutine c in coroutines) c.done = true; }
		public void Invoke (string method, float time) { invokes.Add (new Engine.Invocation { method = method, at = Time.time + time, repeat = -1 }); }
		public void InvokeRepeating (string method, float time, float repeat) { invokes.Add (new Engine.Invocation { method = method, at = Time.time + time, repeat = repeat }); }
		public void CancelInvoke () { invokes.Clear (); }
		public void CancelInvoke (string method) { invokes.RemoveAll (i => i.method == method); }
		public bool IsInvoking (string method) { return invokes.Any (i => i.method == method); }
		public static void print (object message) { Debug.Log (message); }
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentT;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition, localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent { get { return parentT; } set { SetParent (value); } }
		public void SetParent (Transform p) { SetParent (p, true); }
		public void SetParent (Transform p, bool worldPositionStays)
		{
			if (p == parentT) return;
			bool was = gameObject.activeInHierarchy;
			Vector3 world = position;
			if (parentT != null) parentT.children.Remove (this); else Engine.roots.Remove (gameObject);
			parentT = p;
			if (p != null) { p.children.Add (this); gameObject.scene = p.gameObject.scene; } else Engine.roots.Add (gameObject);
			// Only the world position is kept; Unity with worldPositionStays also keeps world
			// rotation and scale, so here a reparented object takes on the new parent's rotation
			// and scale.
			if (worldPositionStays) position = world;
			if (was != gameObject.activeInHierarchy) Engine.ActivationChanged (gameObject, !was);
		}
		public Transform root { get { return parentT == null ? this : parentT.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int i) { return children[i]; }
		public void SetSiblingIndex (int i)
		{
			if (parentT == null) return;
			parentT.children.Remove (this);
			parentT.children.Insert (Mathf.Clamp (i, 0, parentT.children.Count), this);
		}
		public void SetAsLastSibling () { SetSiblingIndex (int.MaxValue); }
		public Transform Find (string path)
		{
			Transform t = this;
			foreach (string part in path.Split ('/')) { t = t.children.FirstOrDefault (c => c.name == part); if (t == null) return null; }
			return t;
		}
		public Transform FindChild (string path) { return Find (path); }
		public IEnumerator GetEnumerator () { return children.ToList ().GetEnumerator (); }

		public Vector3 position
		{
			get { return parentT == null ? localPosition : parentT.position + parentT.rotation * Vector3.Scale (parentT.lossyScale, localPosition); }
			set { localPosition = parentT == null ? value : Vector3.Scale (Quaternion.Inverse (parentT.rotation) * (value - parentT.position), parentT.lossyScale.Inverse ()); }
		}
		public Quaternion rotation
		{
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse (parentT.rotation) * value; }
		}
		public Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale (parentT.lossyScale, localScale); } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler (value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 TransformPoint (Vector3 p) { return position + rotation * Vector3.Scale (lossyScale, p); }
		public Vector3 InverseTransformPoint (Vector3 p) { return Vector3.Scale (Quaternion.Inverse (rotation) * (p - position), lossyScale.Inverse ()); }
		/// <summary>
		/// Adds v straight to localPosition; Unity's Translate(Vector3) moves along the object's
		/// own axes (Space.Self), so the result differs once the object or its parents are rotated,
		/// or its parents scaled.
		/// </summary>
		public void Translate (Vector3 v) { localPosition += v; }
		public void Rotate (Vector3 euler) { localRotation = localRotation * Quaternion.Euler (euler); }
		public void Rotate (float x, float y, float z) { Rotate (new Vector3 (x, y, z)); }

		internal T GetComponentInChildren<T> () { return GetComponentsInChildren<T> (false).FirstOrDefault (); }
		internal T[] GetComponentsInChildren<T> (bool includeInactive)
		{
			List<T> found = new List<T> ();
			Collect (found, includeInactive);
			return found.ToArray ();
		}
		void Collect<T> (List<T> found, bool includeInactive)
		{
			if (!includeInactive && !gameObject.activeInHierarchy) return;
			found.AddRange (gameObject.components.OfType<T> ());
			foreach (Transform c in children) c.Collect (found, includeInactive);
		}
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1;
		public RequireComponent (Type t) { m_Type0 = t; }
		public RequireComponent (Type t, Type t2) { m_Type0 = t; m_Type1 = t2; }
	}
	public class AddComponentMenu : Attribute { public AddComponentMenu (string menu) { } }
	public class SerializeField : Attribute { }
	public class PropertyAttribute : Attribute { }
	public class TooltipAttribute : PropertyAttribute { public TooltipAttribute (string t) { } }
	public class HeaderAttribute : PropertyAttribute { public HeaderAttribute (string t) { } }
	/// <summary>
	/// Like the other attributes here, the arguments are dropped; Unity's RangeAttribute keeps min
	/// and max as fields.
	/// </summary>
	public class RangeAttribute : PropertyAttribute { public RangeAttribute (float min, float max) { } }
	public class SpaceAttribute : PropertyAttribute { public SpaceAttribute () { } public SpaceAttribute (float h) { } }
}

namespace UnityEngine.Serialization
{
	public class FormerlySerializedAsAttribute : System.Attribute { public FormerlySerializedAsAttribute (string old) { } }
}
