// Stand-in for Easy Save 2: one file a key in Application.persistentDataPath, numbers written and
// read in the invariant culture.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class ES2
{
	static string path(string key) { return Path.Combine(Application.persistentDataPath, key + ".es2"); }

	public static void Save<T>(T value, string key)
	{
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(path(key), Convert.ToString(value, CultureInfo.InvariantCulture));
	}

	/// <summary>Throws where the key was never saved.</summary>
	public static T Load<T>(string key)
	{
		return (T)Convert.ChangeType(File.ReadAllText(path(key)), typeof(T), CultureInfo.InvariantCulture);
	}

	public static bool Exists(string key) { return File.Exists(path(key)); }
	public static void Delete(string key) { if (Exists(key)) File.Delete(path(key)); }
}
