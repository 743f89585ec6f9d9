// Stand-in of the Unity engine: time, key input, the log, PlayerPrefs, levels, screen, resources
// and web requests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public enum KeyCode { A, D, P, S, W, Space, UpArrow, DownArrow, LeftArrow, RightArrow, Joystick1Button1 }

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static HashSet<KeyCode> before = new HashSet<KeyCode>();

		/// <summary>The host presses (true) or lets go of (false) a key for the frames that follow.</summary>
		public static void SetKey(KeyCode key, bool down)
		{
			if (down) held.Add(key); else held.Remove(key);
		}

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !before.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !held.Contains(key) && before.Contains(key); }

		internal static void EndFrame() { before = new HashSet<KeyCode>(held); }
		internal static void Clear() { held.Clear(); before.Clear(); }
	}

	public static class Debug
	{
		public static bool isDebugBuild { get { return true; } }
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
	}

	/// <summary>Ints and strings kept in a JSON file, read and written on each call.</summary>
	public static class PlayerPrefs
	{
		/// <summary>Where the file lies; the host may point it elsewhere.</summary>
		public static string path = "PlayerPrefs.json";

		class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static Store Read()
		{
			return File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();
		}

		static void Write(Store s) { File.WriteAllText(path, JsonSerializer.Serialize(s)); }

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Read().ints.TryGetValue(key, out int v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Store s = Read();
			s.ints[key] = value;
			s.strings.Remove(key);
			Write(s);
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Read().strings.TryGetValue(key, out string v) ? v : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Store s = Read();
			s.strings[key] = value;
			s.ints.Remove(key);
			Write(s);
		}

		public static void DeleteAll() { Write(new Store()); }
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer, WP8Player }

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>
		/// Clears the scene's objects, but those kept by DontDestroyOnLoad; the host builds the
		/// named scene's objects, since there are no scene files here.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Engine.LoadLevel();
			loadedLevelName = name;
		}
	}

	public static class Screen
	{
		public static bool autorotateToLandscapeRight { get; set; }
		public static bool autorotateToLandscapeLeft { get; set; }
		public static bool autorotateToPortrait { get; set; } = true;
		public static bool autorotateToPortraitUpsideDown { get; set; } = true;
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

		/// <summary>The host registers a prefab: the object leaves the scene and is loaded by name.</summary>
		public static void Register(string name, GameObject prefab)
		{
			foreach (GameObject g in prefab.Tree()) Engine.objects.Remove(g);
			prefabs[name] = prefab;
		}

		public static Object Load(string name)
		{
			return prefabs.TryGetValue(name, out Object o) ? o : null;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A real HTTP GET; a coroutine that yields it waits until it is done.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<(string text, string error)> request;

		public WWW(string url)
		{
			request = Get(url);
		}

		static async Task<(string, string)> Get(string url)
		{
			try
			{
				HttpResponseMessage response = await client.GetAsync(url);
				string body = await response.Content.ReadAsStringAsync();
				return response.IsSuccessStatusCode ? (body, null) : (body, ((int)response.StatusCode) + " " + response.ReasonPhrase);
			}
			catch (Exception e) { return ("", e.Message); }
		}

		public bool isDone { get { return request.IsCompleted; } }
		public string text { get { return request.Result.text; } }
		public string error { get { return request.Result.error; } }
	}
}
