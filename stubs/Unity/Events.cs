// Stand-in for UnityEngine.Events: UnityEvent with runtime listeners and the persistent
// (scene-wired) listeners that a scene builder sets and Instantiate re-targets into the copy.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events
{
	public delegate void UnityAction ();
	public delegate void UnityAction<T0> (T0 arg0);

	public abstract class UnityEventBase
	{
		class Persistent { public Object target; public string method; public object arg; }
		readonly List<Persistent> persistent = new List<Persistent> ();

		/// <summary>Wires target.method as a scene does; arg is the fixed argument, or null to pass the event's value.</summary>
		public void AddPersistentListener (Object target, string method, object arg = null)
		{
			persistent.Add (new Persistent { target = target, method = method, arg = arg });
		}
		protected void InvokePersistent (object value)
		{
			foreach (Persistent p in persistent.ToList ())
				if (p.target) Engine.CallMethod (p.target, p.method, p.arg ?? value);
		}
		internal UnityEventBase CloneFor (Dictionary<Object, Object> map)
		{
			UnityEventBase n = (UnityEventBase)Activator.CreateInstance (GetType ());
			foreach (Persistent p in persistent)
				n.persistent.Add (new Persistent { target = p.target != null && map.TryGetValue (p.target, out Object m) ? m : p.target, method = p.method, arg = p.arg });
			return n;
		}
		protected static void Run (Delegate d, params object[] args)
		{
			try { d.DynamicInvoke (args); }
			catch (TargetInvocationException ex) { Engine.Report (ex.InnerException); }
		}
	}

	public class UnityEvent : UnityEventBase
	{
		readonly List<UnityAction> calls = new List<UnityAction> ();
		public void AddListener (UnityAction a) { calls.Add (a); }
		public void RemoveListener (UnityAction a) { calls.Remove (a); }
		public void RemoveAllListeners () { calls.Clear (); }
		public void Invoke ()
		{
			// Runtime listeners run before persistent ones here, in both event classes; Unity
			// invokes the persistent listeners first.
			foreach (UnityAction a in calls.ToList ()) Run (a);
			InvokePersistent (null);
		}
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>> ();
		public void AddListener (UnityAction<T0> a) { calls.Add (a); }
		public void RemoveListener (UnityAction<T0> a) { calls.Remove (a); }
		public void RemoveAllListeners () { calls.Clear (); }
		public void Invoke (T0 value)
		{
			foreach (UnityAction<T0> a in calls.ToList ()) Run (a, value);
			InvokePersistent (value);
		}
	}
}
