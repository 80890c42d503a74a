using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

/// <summary>
/// Saves _main and ProjectManager to "n.txt" (n = SavedGamesManager.saveslotnumber) as one JSON tree of
/// their public fields, beside the four header tags the saves list reads. Objects met twice are
/// written once and referenced, so shared projects stay shared after loading.
/// </summary>
public class _SaveManager {
	static ProjectManager loadedpm;
	static List<object> refs = new List<object>();
	static Type[] data = {typeof(Project), typeof(EmployeeData), typeof(PRService)};
	// Bound to scene avatars and level time, so they start fresh on load.
	static string[] runtime = {"placedinchair","endtasktime","starttasktime"};
	static JsonSerializerOptions opts = new JsonSerializerOptions{NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals};

	public static void SaveGame(pausemenuhandler pm){
		_main g = _main.vars();
		int n = SavedGamesManager.saveslotnumber;
		string f = n + ".txt?tag=" + n;
		g.saveslotnumber = n;
		ES2.Delete(n + ".txt");
		refs.Clear();
		ES2.Save(new JsonObject{["main"] = write(g), ["pm"] = write(ProjectManager.me)}, f + "game");
		ES2.Save(g.difficulty, f + "difficulty");
		ES2.Save(g.studioname, f + "studioname");
		ES2.Save(g.money, f + "money");
		ES2.Save(g.day, f + "day");
		SavedGamesManager.saveslotnumber = n + 1;
		// Same listing text as SavedGamesManager.recreateSavedGamesList builds.
		string date = ((g.day/28)%12 + 1) + "/" + (g.day%28 + 1) + "/" + (g.day/336 + 1);
		SavedGamesManager.addfile(n.ToString(), g.studioname + "\n" + date + " | $" + g.money.ToString("N2") + "K", false);
		pm.savedone = true;
		pm.StartCoroutine("checkforsave");
	}

	/// <summary>
	/// Reads save file name; its ProjectManager is kept for LoadProjectManager. Throws when the file or
	/// its data is missing or broken.
	/// </summary>
	public static _main LoadGame(string name){
		JsonObject o = ES2.Load<JsonObject>(name + ".txt?tag=" + name + "game");
		refs.Clear();
		_main g = (_main)read(o["main"], typeof(_main));
		loadedpm = (ProjectManager)read(o["pm"], typeof(ProjectManager));
		return g;
	}

	public static ProjectManager LoadProjectManager(){
		return loadedpm;
	}

	static IEnumerable<FieldInfo> fields(Type t){
		return t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(f => {
			Type e = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType.IsGenericType ? f.FieldType.GetGenericArguments()[0] : f.FieldType;
			return !runtime.Contains(f.Name) && (!typeof(UnityEngine.Object).IsAssignableFrom(e) || data.Contains(e));
		});
	}

	static bool plain(Type t){
		return t.IsPrimitive || t.IsEnum || t == typeof(string);
	}

	static JsonNode write(object v){
		if (v == null) return null;
		Type t = v.GetType();
		if (plain(t)) return JsonSerializer.SerializeToNode(v, t, opts);
		if (v is IEnumerable e) return new JsonArray(e.Cast<object>().Select(write).ToArray());
		if (!t.IsValueType){
			int r = refs.FindIndex(x => ReferenceEquals(x, v));
			if (r >= 0) return new JsonObject{["$ref"] = r};
			refs.Add(v);
		}
		JsonObject o = new JsonObject();
		foreach (FieldInfo f in fields(t)){
			o[f.Name] = write(f.GetValue(v));
		}
		return o;
	}

	static object read(JsonNode n, Type t){
		if (n == null) return null;
		if (plain(t)) return n.Deserialize(t, opts);
		if (n is JsonArray a){
			Type e = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
			object[] items = a.Select(x => read(x, e)).ToArray();
			if (t.IsArray){
				Array arr = Array.CreateInstance(e, items.Length);
				Array.Copy(items, arr, items.Length);
				return arr;
			}
			object c = Activator.CreateInstance(t);
			MethodInfo add = t.GetMethod(t.GetGenericTypeDefinition() == typeof(Queue<>) ? "Enqueue" : "Add");
			foreach (object x in items){
				add.Invoke(c, new[]{x});
			}
			return c;
		}
		JsonObject o = n.AsObject();
		if (o["$ref"] is JsonNode r) return refs[(int)r];
		object v = Activator.CreateInstance(t);
		if (!t.IsValueType) refs.Add(v);
		foreach (var kv in o){
			FieldInfo f = t.GetField(kv.Key, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			if (f != null) f.SetValue(v, read(kv.Value, f.FieldType));
		}
		return v;
	}
}
