/*
 * Stores values as JSON files named after a key inside Application.persistentDataPath, reading
 * that path anew on each call. Public fields are included and enums are written by name.
 * LoadOrDefault returns the given default when no file exists, and Save creates the folder first.
 */
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using UnityEngine;

public static class DataManager
{
	public static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };

	public static void Save<T>(string key, T value)
	{
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(GetPath(key), JsonSerializer.Serialize(value, JsonOptions));
	}

	public static T LoadOrDefault<T>(string key, T defaultValue)
	{
		string path = GetPath(key);
		return File.Exists(path) ? JsonSerializer.Deserialize<T>(File.ReadAllText(path), JsonOptions) : defaultValue;
	}

	private static string GetPath(string key)
	{
		return Path.Combine(Application.persistentDataPath, key + ".json");
	}
}
