// Replacement for Easy Save 2 storage (it can't be had here): each file is a JSON object of tag and
// value under Application.persistentDataPath, kept across runs of the program.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using UnityEngine;

public static class ES2
{
	public static bool Exists(string file)
	{
		return File.Exists(PathOf(file));
	}

	public static void Delete(string file)
	{
		File.Delete(PathOf(file));
	}

	/// <summary>
	/// The identifier is "file?tag=name"; one value is kept per tag.
	/// </summary>
	public static void Save<T>(T value, string identifier)
	{
		string[] parts = Split(identifier);
		Dictionary<string, string> tags = Read(parts[0]);
		tags[parts[1]] = Convert.ToString(value, CultureInfo.InvariantCulture);
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(PathOf(parts[0]), JsonSerializer.Serialize(tags));
	}

	public static T Load<T>(string identifier)
	{
		string[] parts = Split(identifier);
		return (T)Convert.ChangeType(Read(parts[0])[parts[1]], typeof(T), CultureInfo.InvariantCulture);
	}

	static Dictionary<string, string> Read(string file)
	{
		return Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(PathOf(file))) : new Dictionary<string, string>();
	}

	static string[] Split(string identifier)
	{
		int tag = identifier.IndexOf("?tag=");
		return new[] { identifier.Substring(0, tag), identifier.Substring(tag + 5) };
	}

	static string PathOf(string file)
	{
		return Path.Combine(Application.persistentDataPath, file);
	}
}
