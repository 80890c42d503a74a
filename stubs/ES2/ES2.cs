// Stand-in for Easy Save 2 (ES2): a path is "file.txt?tag=name" (or a plain "file.txt" for the whole file);
// each file lives in Application.persistentDataPath as one JSON object of tag -> value.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;

public class ES2Reader { }
public class ES2Writer { }

public static class ES2
{
	static string file(string path, out string tag)
	{
		int q = path.IndexOf("?tag=");
		tag = q < 0 ? null : path.Substring(q + 5);
		return Path.Combine(Application.persistentDataPath, q < 0 ? path : path.Substring(0, q));
	}

	static JsonObject read(string f) => File.Exists(f) ? JsonNode.Parse(File.ReadAllText(f)).AsObject() : new JsonObject();

	public static void Save<T>(T value, string path)
	{
		string f = file(path, out string tag);
		var o = read(f);
		o[tag] = JsonSerializer.SerializeToNode(value);
		File.WriteAllText(f, o.ToJsonString());
	}

	/// <summary>Throws when the file or the tag is missing, or the value is not a T.</summary>
	public static T Load<T>(string path)
	{
		string f = file(path, out string tag);
		var node = read(f)[tag] ?? throw new KeyNotFoundException("ES2: no " + path);
		return node.Deserialize<T>();
	}

	public static List<T> LoadList<T>(string path) => Load<List<T>>(path);

	public static bool Exists(string path)
	{
		string f = file(path, out string tag);
		return File.Exists(f) && (tag == null || read(f).ContainsKey(tag));
	}

	public static void Delete(string path) => File.Delete(file(path, out _));

	public static void Rename(string path, string newPath) => File.Move(file(path, out _), file(newPath, out _), true);

	public static string[] GetFiles() => Directory.GetFiles(Application.persistentDataPath).Select(Path.GetFileName).ToArray();
}
