// Unity stand-in: loads Resources/<path>.<any extension> beside the program; missing gives null.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			string directory = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string name = Path.GetFileName(path);
			string[] files = Directory.Exists(directory) ? Directory.GetFiles(directory, name + ".*") : new string[0];
			if (files.Length == 0)
			{
				return null;
			}
			if (typeof(T) == typeof(TextAsset))
			{
				return new TextAsset(name, File.ReadAllText(files[0])) as T;
			}
			if (typeof(T) == typeof(GameObject) || typeof(Component).IsAssignableFrom(typeof(T)))
			{
				GameObject prefab = new GameObject(name, false);
				return typeof(T) == typeof(GameObject) ? prefab as T : prefab.GetComponent<T>() ?? prefab.AddComponent(typeof(T)) as T;
			}
			T asset = Activator.CreateInstance<T>();
			asset.name = name;
			return asset;
		}
	}
}
