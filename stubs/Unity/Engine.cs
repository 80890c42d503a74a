// Stand-in for the Unity engine's player loop, scenes, coroutines, Time, Application, Input,
// Debug and Object.Instantiate. A host registers scene builders and drives frames through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> roots = new List<GameObject> ();
		static readonly Dictionary<int, Tuple<string, Action>> scenes = new Dictionary<int, Tuple<string, Action>> ();
		static readonly List<Object> doomed = new List<Object> ();
		static readonly Dictionary<Tuple<Type, string, int>, MethodInfo> methods = new Dictionary<Tuple<Type, string, int>, MethodInfo> ();
		internal static bool building;
		internal static AsyncOperation pendingLoad;
		public static string SceneName = "";
		public static int SceneIndex = -1;
		/// <summary>Where the game's messages and opened URLs go; the host prints them.</summary>
		public static Action<string> Output = Console.WriteLine;
		/// <summary>Exceptions thrown by game callbacks, logged and survived as the engine does.</summary>
		public static readonly List<Exception> Errors = new List<Exception> ();

		public static void RegisterScene (int index, string name, Action build) { scenes[index] = Tuple.Create (name, build); }

		/// <summary>Destroys every object, as quitting does, and forgets the scene and time, for a fresh start.</summary>
		public static void Reset ()
		{
			foreach (GameObject r in roots.ToList ()) DestroyNow (r);
			roots.Clear (); doomed.Clear (); Errors.Clear (); pendingLoad = null;
			SceneName = ""; SceneIndex = -1;
			Time.time = Time.deltaTime = Time.timeSinceLevelLoad = Time.realtimeSinceStartup = Time.unscaledDeltaTime = 0;
			Time.timeScale = 1;
		}

		public static IEnumerable<GameObject> AllObjects ()
		{
			foreach (GameObject r in roots.ToArray ())
				foreach (GameObject g in Tree (r)) yield return g;
		}
		internal static IEnumerable<GameObject> Tree (GameObject g)
		{
			yield return g;
			foreach (Transform c in g.transform.children.ToArray ())
				foreach (GameObject d in Tree (c.gameObject)) yield return d;
		}
		public static GameObject Find (string name) { return AllObjects ().FirstOrDefault (g => g.name == name); }

		public static void LoadScene (int index)
		{
			pendingLoad = new AsyncOperation { index = index };
			FinishLoad ();
		}
		internal static AsyncOperation RequestLoad (object level)
		{
			int index = level is int i ? i : scenes.First (s => s.Value.Item1 == (string)level).Key;
			return pendingLoad = new AsyncOperation { index = index };
		}
		static void FinishLoad ()
		{
			AsyncOperation op = pendingLoad;
			pendingLoad = null;
			foreach (GameObject r in roots.Where (r => r.scene != null).ToList ()) DestroyNow (r);
			SceneIndex = op.index;
			SceneName = scenes[op.index].Item1;
			Time.timeSinceLevelLoad = 0;
			building = true;
			try { scenes[op.index].Item2 (); } finally { building = false; }
			foreach (GameObject r in roots.Where (r => r.scene == SceneName).ToList ()) Awaken (r);
			op.progress = 1; op.isDone = true;
		}

		/// <summary>One frame of dt real seconds: Start, Update, coroutines, Invoke, LateUpdate, OnGUI, then destruction and scene loads.</summary>
		public static void Frame (float dt)
		{
			Time.realtimeSinceStartup += dt;
			Time.unscaledDeltaTime = dt;
			// deltaTime is not capped here, so one long step passes in full; Unity clamps it to
			// Time.maximumDeltaTime.
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			List<MonoBehaviour> live = AllObjects ().Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour b in live)
				if (b.isActiveAndEnabled && !b.started) { b.started = true; Call (b, "Start"); }
			// FixedUpdate runs once per frame with the frame's variable step; Unity runs it on a
			// fixed timestep, zero or several times per frame.
			foreach (MonoBehaviour b in live) if (b.isActiveAndEnabled && b.started) Call (b, "FixedUpdate");
			foreach (MonoBehaviour b in live) if (b.isActiveAndEnabled && b.started) Call (b, "Update");
			foreach (MonoBehaviour b in live)
			{
				if (!b || !b.gameObject.activeInHierarchy) continue;
				foreach (Invocation inv in b.invokes.ToArray ())
				{
					if (inv.at > Time.time || !b.invokes.Contains (inv)) continue;
					if (inv.repeat >= 0) inv.at += Mathf.Max (inv.repeat, 0.0001f); else b.invokes.Remove (inv);
					Call (b, inv.method);
				}
				foreach (Coroutine c in b.coroutines.ToArray ()) if (!c.done) c.Step ();
				b.coroutines.RemoveAll (c => c.done);
			}
			foreach (MonoBehaviour b in live) if (b.isActiveAndEnabled && b.started) Call (b, "LateUpdate");
			GUI.Shown.Clear ();
			foreach (MonoBehaviour b in live) if (b.isActiveAndEnabled && b.started) Call (b, "OnGUI");
			GUI.EndFrame ();
			Input.down.Clear ();
			foreach (Object o in doomed.ToList ()) DestroyNow (o);
			doomed.Clear ();
			if (pendingLoad != null)
			{
				// A requested load reaches 0.9 at the end of one frame and finishes at the end of
				// the next, whatever allowSceneActivation says; Unity holds an async load at 0.9
				// while allowSceneActivation is false.
				if (pendingLoad.progress < 0.9f) pendingLoad.progress = 0.9f;
				else FinishLoad ();
			}
		}

		internal static void Destroy (Object o) { if (o) doomed.Add (o); }
		internal static void DestroyNow (Object o)
		{
			if (!o) return;
			if (o is GameObject g)
			{
				if (g.activeInHierarchy) ActivationChanged (g, false);
				foreach (GameObject d in Tree (g).ToList ())
				{
					foreach (Component c in d.components) { if (c is MonoBehaviour m && m.awoken) Call (m, "OnDestroy"); c.destroyed = true; }
					d.destroyed = true;
				}
				if (g.transform.parent != null) g.transform.parent.children.Remove (g.transform); else roots.Remove (g);
			}
			else if (o is Component c)
			{
				// A component destroyed alone gets OnDisable but no OnDestroy here; Unity also
				// calls OnDestroy on a destroyed MonoBehaviour that has awoken.
				if (c is Behaviour b && b.onEnabled) { b.onEnabled = false; Call (b, "OnDisable"); }
				c.gameObject.components.Remove (c);
				c.destroyed = true;
			}
		}

		internal static void Added (Component c)
		{
			if (!building && c.gameObject.activeInHierarchy && c is Behaviour b) Wake (b);
		}
		static void Wake (Behaviour b)
		{
			if (!b.awoken) { b.awoken = true; Call (b, "Awake"); }
			if (b.enabled && !b.onEnabled && b.gameObject.activeInHierarchy) { b.onEnabled = true; Call (b, "OnEnable"); }
		}
		internal static void Awaken (GameObject g)
		{
			foreach (GameObject d in Tree (g).ToList ())
				if (d.activeInHierarchy)
					foreach (Behaviour b in d.components.OfType<Behaviour> ().ToList ()) Wake (b);
		}
		internal static void ActivationChanged (GameObject g, bool nowActive)
		{
			if (building) return;
			if (nowActive) { Awaken (g); return; }
			foreach (GameObject d in Tree (g).ToList ())
			{
				if (d != g && !d.activeSelf) continue;
				foreach (Behaviour b in d.components.OfType<Behaviour> ().ToList ())
				{
					if (b is MonoBehaviour m) m.StopAllCoroutines ();
					if (b.onEnabled) { b.onEnabled = false; Call (b, "OnDisable"); }
				}
			}
		}
		internal static void EnabledChanged (Behaviour b)
		{
			if (building || b.gameObject == null || !b.gameObject.activeInHierarchy) return;
			if (b.enabled) Wake (b);
			else if (b.onEnabled) { b.onEnabled = false; Call (b, "OnDisable"); }
		}

		internal static MethodInfo Method (object target, string name, int args = 0)
		{
			Type t = target.GetType ();
			var key = Tuple.Create (t, name, args);
			if (!methods.TryGetValue (key, out MethodInfo m))
			{
				for (Type s = t; s != null && m == null; s = s.BaseType)
					m = s.GetMethods (BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (x => x.Name == name && x.GetParameters ().Length == args);
				methods[key] = m;
			}
			return m;
		}
		/// <summary>Calls a message method by name, as SendMessage and the player loop do; false when there is none.</summary>
		internal static bool CallMethod (object target, string name, object arg)
		{
			MethodInfo m = arg == null ? Method (target, name) ?? Method (target, name, 1) : Method (target, name, 1) ?? Method (target, name);
			if (m == null) return false;
			object[] args = m.GetParameters ().Length == 0 ? null : new[] { arg };
			try
			{
				object r = m.Invoke (target, args);
				if (r is IEnumerator e && target is MonoBehaviour mb) mb.StartCoroutine (e);
			}
			catch (TargetInvocationException ex) { Report (ex.InnerException); }
			return true;
		}
		static void Call (object target, string name) { if (Method (target, name) != null) CallMethod (target, name, null); }
		internal static void Report (Exception ex)
		{
			Errors.Add (ex);
			Console.Error.WriteLine (ex);
		}

		internal class Invocation { public string method; public float at, repeat; }
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds (float s) { seconds = s; } }

	public sealed class Coroutine : YieldInstruction
	{
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator> ();
		readonly MonoBehaviour owner;
		internal bool done;
		float until = -1;
		object waitFor;

		internal Coroutine (IEnumerator routine, MonoBehaviour owner) { stack.Push (routine); this.owner = owner; }
		internal bool Runs (IEnumerator r) { return stack.Contains (r); }

		internal void Step ()
		{
			if (Time.time < until) return;
			if (waitFor is Coroutine c && !c.done || waitFor is AsyncOperation a && !a.isDone) return;
			until = -1; waitFor = null;
			while (!done)
			{
				IEnumerator top = stack.Peek ();
				bool more;
				try { more = top.MoveNext (); }
				catch (Exception ex) { Engine.Report (ex); done = true; return; }
				if (!more) { stack.Pop (); if (stack.Count == 0) done = true; continue; }
				object y = top.Current;
				if (y is IEnumerator e) { stack.Push (e); continue; }
				if (y is WaitForSeconds w) until = Time.time + w.seconds;
				else if (y is Coroutine || y is AsyncOperation) { waitFor = y; Step (); }
				return;
			}
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		internal int index;
		public float progress;
		public bool isDone;
		public bool allowSceneActivation = true;
	}

	public static class Time
	{
		public static float time, deltaTime, timeSinceLevelLoad, realtimeSinceStartup, unscaledDeltaTime;
		public static float timeScale = 1;
	}

	public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, OSXPlayer, Android, IPhonePlayer }

	public static class Application
	{
		static string dataPath;
		public static int targetFrameRate = -1;
		public static bool isPlaying = true;
		/// <summary>
		/// platform stays LinuxPlayer unless the host changes it; Unity reports the platform the
		/// player runs on.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string unityVersion = "5.6.0";
		public static readonly List<string> OpenedURLs = new List<string> ();
		/// <summary>The game's data folder: GAME_DATA_DIR, or a folder in the user's local data.</summary>
		public static string persistentDataPath
		{
			get
			{
				if (dataPath == null)
					dataPath = Environment.GetEnvironmentVariable ("GAME_DATA_DIR") ?? System.IO.Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "studio-game-data");
				System.IO.Directory.CreateDirectory (dataPath);
				return dataPath;
			}
			set { dataPath = value; PlayerPrefs.Forget (); }
		}
		public static void LoadLevel (int index) { Engine.RequestLoad (index); }
		public static void LoadLevel (string name) { Engine.RequestLoad (name); }
		public static AsyncOperation LoadLevelAsync (int index) { return Engine.RequestLoad (index); }
		public static AsyncOperation LoadLevelAsync (string name) { return Engine.RequestLoad (name); }
		public static int loadedLevel { get { return Engine.SceneIndex; } }
		/// <summary>Opens nothing: the URL is recorded and printed.</summary>
		public static void OpenURL (string url) { OpenedURLs.Add (url); Engine.Output ("URL opened: " + url); }
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode> ();
		/// <summary>The host presses a key; GetKeyDown sees it for the next frame.</summary>
		public static void Press (KeyCode k) { down.Add (k); }
		public static bool GetKeyDown (KeyCode k) { return down.Contains (k); }
	}

	public static class Debug
	{
		/// <summary>
		/// Log prints nothing here, unlike Unity, which writes the message to the console and log.
		/// </summary>
		public static void Log (object message) { }
		public static void LogError (object message) { Console.Error.WriteLine (message); }
		public static void LogException (Exception ex) { Engine.Report (ex); }
	}

}

// The game names this namespace in `using` lines only.
namespace UnityEngine.SceneManagement { public static class SceneManager { } }
