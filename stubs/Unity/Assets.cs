// Stand-in for Unity's assets and devices: blank Sprite/Texture/Material/AudioClip placeholders,
// TextAsset and Resources (files under the game's Resources folder), PlayerPrefs kept in a file,
// Screen, QualitySettings, Camera, Animator, AudioSource, renderers and lights that keep the
// values set, and the immediate-mode GUI the demos use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Sprite : Object { public Texture2D texture; }
	public class Texture : Object { public int width, height; }
	public class Texture2D : Texture
	{
		public Texture2D () { }
		/// <summary>
		/// Only the size is kept and no pixel data exists, unlike Unity, which allocates a width by
		/// height texture.
		/// </summary>
		public Texture2D (int width, int height) { this.width = width; this.height = height; }
	}
	public class Cubemap : Texture { }
	public class Material : Object { }
	public class AudioClip : Object { public float length = 1; }

	public class TextAsset : Object
	{
		public string text { get; private set; }
		public TextAsset (string text) { this.text = text; }
	}

	public static class Resources
	{
		/// <summary>The file Resources/&lt;path&gt;.* beside the program (its name matched without case), as a TextAsset.</summary>
		public static Object Load (string path)
		{
			string dir = Path.Combine (AppContext.BaseDirectory, "Resources", Path.GetDirectoryName (path) ?? "");
			string stem = Path.GetFileName (path);
			string file = Directory.Exists (dir) ? Directory.GetFiles (dir).FirstOrDefault (f => string.Equals (Path.GetFileNameWithoutExtension (f), stem, StringComparison.OrdinalIgnoreCase)) : null;
			return file == null ? null : new TextAsset (File.ReadAllText (file)) { name = stem };
		}
		/// <summary>
		/// Only a TextAsset ever comes back, so asking for a Sprite or AudioClip gives null here,
		/// while Unity loads any asset type.
		/// </summary>
		public static T Load<T> (string path) where T : Object { return Load (path) as T; }
	}

	/// <summary>Kept in PlayerPrefs.txt in the game's data folder, written at every change.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs;
		static string FilePath { get { return Path.Combine (Application.persistentDataPath, "PlayerPrefs.txt"); } }
		internal static void Forget () { prefs = null; }
		static Dictionary<string, string> Prefs
		{
			get
			{
				if (prefs == null)
				{
					prefs = new Dictionary<string, string> ();
					if (File.Exists (FilePath))
						foreach (string line in File.ReadAllLines (FilePath))
						{
							int tab = line.IndexOf ('\t');
							if (tab > 0) prefs[line.Substring (0, tab)] = line.Substring (tab + 1);
						}
				}
				return prefs;
			}
		}
		/// <summary>
		/// Writes the file at every change, while Unity writes PlayerPrefs to disk only on Save or
		/// at quit.
		/// </summary>
		static void Set (string key, string value) { Prefs[key] = value; Save (); }
		static string Get (string key) { return Prefs.TryGetValue (key, out string v) ? v : null; }
		public static void SetInt (string key, int v) { Set (key, v.ToString (CultureInfo.InvariantCulture)); }
		public static void SetFloat (string key, float v) { Set (key, v.ToString ("R", CultureInfo.InvariantCulture)); }
		public static int GetInt (string key, int def = 0) { return int.TryParse (Get (key), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : def; }
		public static float GetFloat (string key, float def = 0) { return float.TryParse (Get (key), NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : def; }
		public static bool HasKey (string key) { return Prefs.ContainsKey (key); }
		public static void Save () { File.WriteAllLines (FilePath, Prefs.Select (p => p.Key + "\t" + p.Value)); }
	}

	public struct Resolution
	{
		public int width, height, refreshRate;
		public override string ToString () { return width + " x " + height + " @ " + refreshRate + "Hz"; }
	}

	public static class Screen
	{
		static Resolution current = new Resolution { width = 1920, height = 1080, refreshRate = 60 };
		public static bool fullScreen = true;
		public static Resolution currentResolution { get { return current; } }
		public static int width { get { return current.width; } }
		public static int height { get { return current.height; } }
		/// <summary>
		/// Applies at once, while Unity applies a resolution change at the end of the frame.
		/// </summary>
		public static void SetResolution (int w, int h, bool full) { current.width = w; current.height = h; fullScreen = full; }
		public static void SetResolution (int w, int h, bool full, int refresh) { SetResolution (w, h, full); current.refreshRate = refresh; }
	}

	public enum AnisotropicFiltering { Disable, Enable, ForceEnable }
	public static class QualitySettings
	{
		public static int antiAliasing, vSyncCount = 1;
		public static AnisotropicFiltering anisotropicFiltering = AnisotropicFiltering.Enable;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5, fieldOfView = 60;
		public Vector3 WorldToViewportPoint (Vector3 p)
		{
			// A plain perspective view along the camera's forward, to tell what is in view.
			Vector3 local = Quaternion.Inverse (transform.rotation) * (p - transform.position);
			// Always a perspective projection, so orthographicSize is ignored, unlike Unity for an
			// orthographic camera.
			float half = Mathf.Max (local.z, 1e-5f) * (float)Math.Tan (fieldOfView * Mathf.Deg2Rad / 2);
			return new Vector3 (local.x / (half * 2 * Screen.width / Screen.height) + 0.5f, local.y / (half * 2) + 0.5f, local.z);
		}
	}

	public struct AnimatorStateInfo
	{
		public int shortNameHash, fullPathHash;
		public float normalizedTime;
	}
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object> ();
		AnimatorStateInfo state;
		public float speed = 1;
		public void SetBool (string p, bool v) { parameters[p] = v; }
		public bool GetBool (string p) { return parameters.TryGetValue (p, out object v) && (bool)v; }
		public void SetFloat (string p, float v) { parameters[p] = v; }
		public float GetFloat (string p) { return parameters.TryGetValue (p, out object v) ? (float)v : 0; }
		public void SetInteger (string p, int v) { parameters[p] = v; }
		public void SetTrigger (string p) { parameters[p] = true; }
		public RuntimeAnimatorController runtimeAnimatorController;
		/// <summary>Enters the state: the behaviours the controller puts on it get OnStateEnter.</summary>
		public void Play (int stateHash, int layer)
		{
			state.shortNameHash = stateHash;
			if (runtimeAnimatorController != null && runtimeAnimatorController.states.TryGetValue (stateHash, out StateMachineBehaviour[] bs))
				foreach (StateMachineBehaviour b in bs) b.OnStateEnter (this, state, layer);
		}
		/// <summary>
		/// Hashes with string.GetHashCode to match AddState, not Animator.StringToHash as Unity
		/// does, so a StringToHash value finds no state here.
		/// </summary>
		public void Play (string stateName) { Play (stateName.GetHashCode (), 0); }
		/// <summary>
		/// The state never advances: normalizedTime stays 0 and no OnStateExit is sent, while Unity
		/// plays the state over time.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layer) { return state; }
	}
	/// <summary>The animator's states, each with the behaviours an editor would put on it.</summary>
	public class RuntimeAnimatorController : Object
	{
		internal readonly Dictionary<int, StateMachineBehaviour[]> states = new Dictionary<int, StateMachineBehaviour[]> ();
		public void AddState (string name, params StateMachineBehaviour[] behaviours) { states[name.GetHashCode ()] = behaviours; }
	}
	public abstract class StateMachineBehaviour : Object
	{
		public virtual void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public class AudioSource : Behaviour
	{
		float playingUntil = -1;
		public float volume = 1;
		public AudioClip clip;
		/// <summary>Plays nothing: the clip counts as playing for its length in real time; PlayOneShot prints what it plays.</summary>
		public bool isPlaying { get { return Time.realtimeSinceStartup < playingUntil; } }
		public void Play () { if (clip != null) playingUntil = Time.realtimeSinceStartup + clip.length; }
		public void PlayOneShot (AudioClip c) { if (c != null) { clip = c; playingUntil = Time.realtimeSinceStartup + c.length; Engine.Output ("Playing " + c.name + " at volume " + volume.ToString ("0.##", CultureInfo.InvariantCulture)); } }
		public void Stop () { playingUntil = -1; }
	}

	public class Renderer : Component { }
	public class SkinnedMeshRenderer : Renderer
	{
		public Transform[] bones = new Transform[0];
		public Bounds localBounds;
		public bool updateWhenOffscreen;
	}
	public class Light : Behaviour { }

	public class ReflectionProbe : Behaviour { }

	public static class GUI
	{
		static readonly HashSet<string> pressed = new HashSet<string> ();
		/// <summary>What the last frame's OnGUI calls drew: texts, and the names of textures.</summary>
		public static readonly List<string> Shown = new List<string> ();
		/// <summary>The host clicks a GUI button by its text; the next OnGUI that draws it sees the click.</summary>
		public static void Press (string text) { pressed.Add (text); }
		/// <summary>A click no button took that frame is gone.</summary>
		internal static void EndFrame () { pressed.Clear (); }
		public static void Label (Rect r, string text) { Shown.Add (text); }
		public static void Box (Rect r, string text) { Shown.Add (text); }
		public static bool Button (Rect r, string text) { Shown.Add (text); return pressed.Remove (text); }
		public static bool Toggle (Rect r, bool value, string text) { Shown.Add (text); return pressed.Remove (text) ? !value : value; }
		/// <summary>
		/// The handle can't be dragged and the value only comes back clamped, while Unity moves it
		/// with the mouse.
		/// </summary>
		public static float HorizontalSlider (Rect r, float value, float left, float right) { return Mathf.Clamp (value, Mathf.Min (left, right), Mathf.Max (left, right)); }
		public static void DrawTexture (Rect r, Texture t) { if (t != null) Shown.Add (t.name); }
	}
}
