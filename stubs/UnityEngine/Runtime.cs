// Engine stand-in: time, screen, input, logging, saved settings and resources.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public static class Time {
		public static float time => (float)Engine.now;
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	// The host's screen: blank, and of a fixed size.
	public static class Screen {
		public static int width = 1280, height = 720;
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public enum KeyCode { None, Escape }

	public struct Touch { }

	// Holds what the host pressed for the current frame.
	public static class Input {
		internal static bool mouseDown;
		internal static KeyCode keyDown;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetKeyDown(KeyCode key) => key == keyDown;
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetString(string key, string value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
	}

	// Textures from Resources/<name>.png beside the program; null when there is none.
	public static class Resources {
		public static Object Load(string path) {
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file))
				return null;
			Texture2D texture = new Texture2D(1, 1) { name = path };
			texture.LoadImage(File.ReadAllBytes(file));
			return texture;
		}
	}
}
