// Stand-in for UnityEngine's static services: Time, Input, Screen, Application, Debug, PlayerPrefs, WWW.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		internal static double gameTime, realTime;
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)gameTime; } }
		public static float timeScale { get; set; } = 1f;
		public static float realtimeSinceStartup { get { return (float)realTime; } }

		internal static void Step(float frame)
		{
			deltaTime = frame * timeScale;
			gameTime += deltaTime;
			realTime += frame;
		}
		internal static void Reset() { gameTime = realTime = 0; deltaTime = 0f; timeScale = 1f; }
	}

	public enum KeyCode
	{
		None, D, K, Escape,
		JoystickButton0, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4,
		JoystickButton5, JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9,
		JoystickButton10, JoystickButton11, JoystickButton12, JoystickButton13, JoystickButton14,
		JoystickButton15, JoystickButton16, JoystickButton17, JoystickButton18, JoystickButton19
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), fresh = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		internal static void Step()
		{
			down.Clear();
			down.UnionWith(fresh);
			fresh.Clear();
		}
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public static class Application
	{
		/// <summary>
		/// The value has no effect in this stub, where each frame lasts Host.FrameTime; Unity uses
		/// it to pace its frame rate.
		/// </summary>
		public static int targetFrameRate { get; set; }
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(string name)
		{
			int index = Host.scenes.FindIndex(s => s.Key == name);
			if (index < 0) Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
			else World.pendingLevel = index;
		}
		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= Host.scenes.Count) Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
			else World.pendingLevel = index;
		}

		/// <summary>
		/// The link is only recorded and printed here, unlike Unity, which hands it to the system's
		/// browser.
		/// </summary>
		public static void OpenURL(string url)
		{
			Host.OpenedUrls.Add(url);
			Host.Print("[url] " + url);
		}

		/// <summary>
		/// A flag is set and the process keeps running, unlike a Unity player, which closes.
		/// </summary>
		public static void Quit()
		{
			Host.Quitted = true;
			Host.Print("[quit]");
		}

		// Writes a blank white PNG of the screen's size: there is no renderer to take a picture from.
		public static void CaptureScreenshot(string filename)
		{
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Optimal, true))
			{
				byte[] row = new byte[Screen.width * 3 + 1];
				for (int i = 1; i < row.Length; i++) row[i] = 255;
				for (int y = 0; y < Screen.height; y++) z.Write(row, 0, row.Length);
			}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			BigEndian(header, 0, Screen.width);
			BigEndian(header, 4, Screen.height);
			header[8] = 8;
			header[9] = 2;
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			File.WriteAllBytes(filename, png.ToArray());
			Host.Print("[screenshot] " + filename);
		}

		static void BigEndian(byte[] b, int at, int v)
		{
			for (int i = 0; i < 4; i++) b[at + i] = (byte)(v >> (24 - 8 * i));
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] head = new byte[8];
			BigEndian(head, 0, data.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
			uint crc = 0xFFFFFFFF;
			Action<byte> add = b => { crc ^= b; for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1; };
			for (int i = 4; i < 8; i++) add(head[i]);
			foreach (byte b in data) add(b);
			byte[] tail = new byte[4];
			BigEndian(tail, 0, (int)~crc);
			s.Write(head, 0, 8);
			s.Write(data, 0, data.Length);
			s.Write(tail, 0, 4);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Print(Convert.ToString(message)); }
		public static void LogWarning(object message) { Host.Print("[warning] " + message); }
		public static void LogError(object message)
		{
			Host.Errors.Add(Convert.ToString(message));
			Host.Print("[error] " + message);
		}
		/// <summary>
		/// Nothing is drawn in this stub, unlike the Unity editor, which shows the ray in the Scene
		/// view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	// Kept in a JSON file so that values last from one run to the next; the host may point it elsewhere or nowhere.
	public static class PlayerPrefs
	{
		internal sealed class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static Store store;
		internal static string file = Environment.GetEnvironmentVariable("TANKS_PREFS") ?? "playerprefs.json";

		internal static Store Values
		{
			get
			{
				if (store == null)
					store = file != null && File.Exists(file) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(file)) : new Store();
				return store;
			}
		}

		internal static void Use(string path) { file = path; store = null; }

		static void Forget(string key) { Values.ints.Remove(key); Values.floats.Remove(key); Values.strings.Remove(key); }
		public static void SetInt(string key, int value) { Forget(key); Values.ints[key] = value; }
		public static void SetFloat(string key, float value) { Forget(key); Values.floats[key] = value; }
		public static void SetString(string key, string value) { Forget(key); Values.strings[key] = value; }
		public static int GetInt(string key) { int v; return Values.ints.TryGetValue(key, out v) ? v : 0; }
		public static float GetFloat(string key) { float v; return Values.floats.TryGetValue(key, out v) ? v : 0f; }
		public static string GetString(string key) { string v; return Values.strings.TryGetValue(key, out v) ? v : ""; }
		public static void DeleteAll() { store = new Store(); }
		/// <summary>
		/// Values reach the file only through this call here, unlike Unity, which also writes them
		/// when the application quits.
		/// </summary>
		public static void Save()
		{
			if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(Values));
		}
	}

	public sealed class WWW
	{
		// Form encoding: letters, digits and -_.* stay, a space becomes '+', the rest %XX.
		public static string EscapeURL(string s)
		{
			System.Text.StringBuilder b = new System.Text.StringBuilder();
			foreach (byte c in System.Text.Encoding.UTF8.GetBytes(s))
			{
				if (char.IsAsciiLetterOrDigit((char)c) || "-_.*".IndexOf((char)c) >= 0) b.Append((char)c);
				else if (c == ' ') b.Append('+');
				else b.Append('%').Append(c.ToString("X2"));
			}
			return b.ToString();
		}
	}
}
