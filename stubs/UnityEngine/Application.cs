// Stand-in for the Unity engine (not Unity's code): application, time, input, logging, saved settings
// and resources.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Application
	{
		internal static string data = "data";

		public static int targetFrameRate = -1;

		public static string dataPath
		{
			get { return data; }
		}

		public static string loadedLevelName
		{
			get { return Engine.scene; }
		}

		/// <summary>Loads the scene at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			Engine.nextScene = name;
		}

		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;

		public static float deltaTime
		{
			get { return timeScale / 60f; }
		}
	}

	public enum KeyCode
	{
		A,
		D,
		Escape,
	}

	public static class Input
	{
		/// <summary>True in the one frame after the host pressed the key.</summary>
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.down.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return Engine.up.Contains(key);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Log(message.ToString());
		}
	}

	/// <summary>Kept in a file in Application.dataPath, so saves outlive the program.</summary>
	public static class PlayerPrefs
	{
		static string File
		{
			get { return Path.Combine(Application.dataPath, "PlayerPrefs.json"); }
		}

		static Dictionary<string, string> Read()
		{
			if (!System.IO.File.Exists(File))
				return new Dictionary<string, string>();
			return JsonSerializer.Deserialize<Dictionary<string, string>>(System.IO.File.ReadAllText(File));
		}

		public static string GetString(string key)
		{
			string value;
			return Read().TryGetValue(key, out value) ? value : "";
		}

		public static void SetString(string key, string value)
		{
			Dictionary<string, string> all = Read();
			all[key] = value;
			Directory.CreateDirectory(Application.dataPath);
			System.IO.File.WriteAllText(File, JsonSerializer.Serialize(all));
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		/// <summary>
		/// A prefab the host registered under that name, else the file in the Resources folder beside the
		/// program whose name without extension is the path (a PNG gives a Texture2D, other files a
		/// TextAsset), else null.
		/// </summary>
		public static Object Load(string path)
		{
			GameObject prefab = Engine.Prefab(path);
			if (!ReferenceEquals(prefab, null))
				return prefab;
			string folder = Path.Combine(System.AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			if (!Directory.Exists(folder))
				return null;
			foreach (string file in Directory.GetFiles(folder))
			{
				if (Path.GetFileNameWithoutExtension(file) != Path.GetFileName(path))
					continue;
				if (Path.GetExtension(file) == ".png")
					return Texture2D.Load(file);
				return new TextAsset { text = System.IO.File.ReadAllText(file) };
			}
			return null;
		}
	}
}
