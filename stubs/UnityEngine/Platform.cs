// Stand-in for the Unity engine (not Unity's code): the platform side (Application, Screen, Input, KeyCode,
// PlayerPrefs, Debug, SystemInfo, QualitySettings, Caching, Ping, the Android bridge) of a desktop player,
// fed by the host (Player) through Engine. Only what ATLAS calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		OSXWebPlayer = 3,
		WindowsWebPlayer = 5,
		WindowsEditor = 7,
		Android = 11
	}

	public enum SystemLanguage
	{
		English = 10,
		French = 14,
		German = 15,
		Italian = 21,
		Portuguese = 28,
		Spanish = 34,
		Unknown = 42
	}

	public enum NetworkReachability
	{
		ReachableViaLocalAreaNetwork = 2
	}

	// Unity's values, so that the host can send keys by name.
	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Tab = 9,
		Clear = 12,
		Return = 13,
		Escape = 27,
		Space = 32,
		Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52,
		Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
		A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
		N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
		Delete = 127,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
		Home = 278,
		F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, F6 = 287, F7 = 288, F8 = 289,
		F9 = 290, F10 = 291, F11 = 292, F12 = 293, F13 = 294, F14 = 295, F15 = 296,
		RightShift = 303,
		LeftShift = 304,
		RightControl = 305,
		LeftControl = 306,
		Menu = 319
	}

	public static class Application
	{
		static string folder = Path.Combine(Path.GetTempPath(), "atlas-unity-host");

		/// <summary>Folder that holds persistentDataPath, dataPath and the PlayerPrefs file (Engine.Folder).</summary>
		internal static string hostFolder
		{
			get { return folder; }
			set
			{
				folder = string.IsNullOrEmpty(value) ? Path.Combine(Path.GetTempPath(), "atlas-unity-host") : value;
				PlayerPrefs.Unload();
			}
		}

		/// <summary>Set by Quit: the host reads it and stops running frames.</summary>
		internal static bool quitRequested;

		public static RuntimePlatform platform { get { return RuntimePlatform.WindowsPlayer; } }
		public static bool isEditor { get { return false; } }
		public static bool isWebPlayer { get { return false; } }
		public static bool genuine { get { return true; } }
		public static string version { get { return "1.0"; } }
		public static string absoluteURL { get { return ""; } }
		public static string webSecurityHostUrl { get { return ""; } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static bool runInBackground { get; set; }
		public static int targetFrameRate { get; set; } = -1;

		public static string dataPath { get { return Folder("data"); } }
		public static string persistentDataPath { get { return Folder("persistent"); } }

		// A folder under hostFolder, created when first asked for; '/' separators as Unity gives them.
		static string Folder(string sub)
		{
			string path = Path.Combine(hostFolder, sub);
			Directory.CreateDirectory(path);
			return path.Replace('\\', '/');
		}

		public static void OpenURL(string url) { Console.Out.WriteLine("[Application.OpenURL] " + url); }

		public static void ExternalEval(string script) { Console.Out.WriteLine("[Application.ExternalEval] " + script); }

		public static void ExternalCall(string functionName, params object[] args)
		{
			var sb = new StringBuilder(functionName).Append('(');
			for (int i = 0; args != null && i < args.Length; i++)
			{
				if (i > 0) sb.Append(", ");
				if (args[i] is string s) sb.Append('"').Append(s.Replace("\\", "\\\\").Replace("\"", "\\\"")).Append('"');
				else sb.Append(Convert.ToString(args[i], CultureInfo.InvariantCulture));
			}
			Console.Out.WriteLine("[Application.ExternalCall] " + sb.Append(')'));
		}

		// Nothing is rendered: the request is printed, no file is written.
		public static void CaptureScreenshot(string filename) { Console.Out.WriteLine("[Application.CaptureScreenshot] " + filename); }

		// As a player does on quitting, the preferences are written.
		public static void Quit()
		{
			quitRequested = true;
			PlayerPrefs.Save();
		}
	}

	public static class Screen
	{
		static int w = 1024, h = 768;

		public static int width { get { return w; } }
		public static int height { get { return h; } }
		public static float dpi { get { return 96f; } }
		public static bool showCursor { get; set; } = true;
		public static bool fullScreen { get; set; }
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			w = width;
			h = height;
			fullScreen = fullscreen;
		}
	}

	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		internal const int SystemSetting = -2;
	}

	public static class Input
	{
		const float mouseSensitivity = 0.1f;
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static Vector2 lastFrameMouse;

		/// <summary>Mouse in GUI coordinates: origin top-left, y down.</summary>
		internal static Vector2 guiMouse;
		/// <summary>A click of button 0 in this frame (pressed and released).</summary>
		internal static bool clicked;
		/// <summary>Characters typed this frame ('\b' Backspace, '\n' Return).</summary>
		internal static string typed = "";

		internal static void HostMove(float x, float y) { guiMouse = new Vector2(x, y); }

		internal static void HostClick(float x, float y)
		{
			HostMove(x, y);
			clicked = true;
		}

		internal static void HostType(string text) { typed += text; }

		internal static void HostKey(KeyCode key)
		{
			keys.Add(key);
			if (key == KeyCode.Backspace) typed += "\b";
			else if (key == KeyCode.Return) typed += "\n";
		}

		internal static void HostEndFrame()
		{
			clicked = false;
			typed = "";
			keys.Clear();
			lastFrameMouse = guiMouse;
		}

		public static Vector3 mousePosition { get { return new Vector3(guiMouse.x, Screen.height - guiMouse.y, 0f); } }

		public static bool GetMouseButton(int button) { return button == 0 && clicked; }

		// A key the host sends is pressed and released within one frame: held, down and up all at once.
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keys.Contains(key); }

		public static float GetAxis(string axisName)
		{
			switch (axisName)
			{
				case "Mouse X": return (guiMouse.x - lastFrameMouse.x) * mouseSensitivity;
				case "Mouse Y": return (lastFrameMouse.y - guiMouse.y) * mouseSensitivity;
				case "Horizontal": return Pair(KeyCode.RightArrow, KeyCode.D) - Pair(KeyCode.LeftArrow, KeyCode.A);
				case "Vertical": return Pair(KeyCode.UpArrow, KeyCode.W) - Pair(KeyCode.DownArrow, KeyCode.S);
				default: return 0f; // "Mouse ScrollWheel": no wheel; unknown axes answer 0
			}
		}

		public static bool GetButton(string buttonName) { return Button(buttonName); }
		public static bool GetButtonUp(string buttonName) { return Button(buttonName); }

		static float Pair(KeyCode a, KeyCode b) { return keys.Contains(a) || keys.Contains(b) ? 1f : 0f; }

		// Unity's default buttons, and the project's own Shift, Ctrl and Escape.
		static bool Button(string name)
		{
			switch (name)
			{
				case "Fire1": return clicked || keys.Contains(KeyCode.LeftControl);
				case "Jump": return keys.Contains(KeyCode.Space);
				case "Submit": return keys.Contains(KeyCode.Return);
				case "Cancel":
				case "Escape": return keys.Contains(KeyCode.Escape);
				case "Shift": return keys.Contains(KeyCode.LeftShift) || keys.Contains(KeyCode.RightShift);
				case "Ctrl": return keys.Contains(KeyCode.LeftControl) || keys.Contains(KeyCode.RightControl);
				default: return false;
			}
		}
	}

	public static class PlayerPrefs
	{
		static readonly object gate = new object();
		static Dictionary<string, object> prefs; // values are int, float or string; null until loaded

		static string FilePath { get { return Path.Combine(Application.hostFolder, "PlayerPrefs.txt"); } }

		// Forgets what is in memory: the next access reads the file of the (new) host folder.
		internal static void Unload()
		{
			lock (gate) prefs = null;
		}

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, object>();
				if (!File.Exists(FilePath)) return prefs;
				foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
				{
					string[] p = line.Split('\t');
					if (p.Length != 3) continue;
					string key = Unescape(p[1]), value = Unescape(p[2]);
					switch (p[0])
					{
						case "i": prefs[key] = int.Parse(value, CultureInfo.InvariantCulture); break;
						case "f": prefs[key] = float.Parse(value, CultureInfo.InvariantCulture); break;
						case "s": prefs[key] = value; break;
					}
				}
				return prefs;
			}
		}

		public static bool HasKey(string key) { lock (gate) return Prefs.ContainsKey(key); }
		public static void DeleteKey(string key) { lock (gate) Prefs.Remove(key); }
		public static void DeleteAll() { lock (gate) Prefs.Clear(); }

		public static void SetString(string key, string value) { lock (gate) Prefs[key] = value ?? ""; }
		public static void SetInt(string key, int value) { lock (gate) Prefs[key] = value; }
		public static void SetFloat(string key, float value) { lock (gate) Prefs[key] = value; }

		public static string GetString(string key) { lock (gate) return Prefs.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static int GetInt(string key) { lock (gate) return Prefs.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static float GetFloat(string key) { lock (gate) return Prefs.TryGetValue(key, out object v) && v is float f ? f : 0f; }

		// One line a key: type (i, f, s), key, value, separated by tabs; \ tab CR LF escaped.
		public static void Save()
		{
			lock (gate)
			{
				var sb = new StringBuilder();
				foreach (var kv in Prefs)
				{
					string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
					string value = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
					sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(value)).Append('\n');
				}
				Directory.CreateDirectory(Application.hostFolder);
				File.WriteAllText(FilePath, sb.ToString(), new UTF8Encoding(false));
			}
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
		}

		static string Unescape(string s)
		{
			var sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c != '\\' || i + 1 == s.Length) { sb.Append(c); continue; }
				char n = s[++i];
				sb.Append(n == 't' ? '\t' : n == 'r' ? '\r' : n == 'n' ? '\n' : n);
			}
			return sb.ToString();
		}
	}

	public static class Debug
	{
		static string Text(object message) { return message == null ? "Null" : message.ToString(); }

		public static void Log(object message) { Console.Error.WriteLine(Text(message)); }
		public static void LogWarning(object message) { Console.Error.WriteLine("[Warning] " + Text(message)); }
		public static void LogError(object message) { Console.Error.WriteLine("[Error] " + Text(message)); }
	}

	public static class SystemInfo
	{
		public static int graphicsShaderLevel { get { return 50; } }
	}

	public static class QualitySettings
	{
		// Unity's default project has six levels, 0 (Fastest) to 5 (Fantastic).
		static int level = 3;

		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index) { level = Math.Clamp(index, 0, 5); }
	}

	// Nothing goes into Unity's download cache here (no WWW.LoadFromCacheOrDownload): nothing is cached.
	public static class Caching
	{
		public static bool ready { get { return true; } }
		public static bool IsVersionCached(string url, int version) { return false; }
	}

	// Measures nothing: done at once; 0 ms for this machine (loopback), -1 (no answer) for any other address.
	public sealed class Ping
	{
		readonly int ms;

		public Ping(string address)
		{
			ms = address == "localhost" || (IPAddress.TryParse(address, out IPAddress ip) && IPAddress.IsLoopback(ip)) ? 0 : -1;
		}

		public bool isDone { get { return true; } }
		public int time { get { return ms; } }
	}

	// The program runs as a desktop player: the Android bridge is never reached here. Calls answer default values.
	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className, params object[] args) { }

		public void Call(string methodName, params object[] args) { }
		public ReturnType Call<ReturnType>(string methodName, params object[] args) { return default(ReturnType); }
		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return default(ReturnType); }
		public FieldType GetStatic<FieldType>(string fieldName) { return default(FieldType); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
