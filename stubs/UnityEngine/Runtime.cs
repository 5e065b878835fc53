// Stand-in for the engine's services: Time, Input, PlayerPrefs (kept in a file in the data
// folder), Resources (blank placeholders), Application, Debug, Screen, the yield instructions and
// the inspector attributes. Nothing is rendered and no sound is played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public const float Step = 1f / 30f;
		static int frames;
		public static float time { get { return frames * Step; } }
		public static float deltaTime { get { return Step; } }
		public static int frameCount { get { return frames; } }
		internal static void Advance() { frames++; }
		internal static void Reset() { frames = 0; }
	}

	public static class Input
	{
		static bool clickNext, clickNow;
		// The host's `click`: the mouse button goes down in the next frame.
		public static void Click() { clickNext = true; }
		internal static void BeginFrame() { clickNow = clickNext; clickNext = false; }
		internal static void EndFrame() { clickNow = false; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && clickNow; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "prefs.txt"); } }

		// One "key<TAB>value" a line; the file is read again when the data folder changes.
		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null || loadedFrom != FilePath)
				{
					loadedFrom = FilePath;
					values = new Dictionary<string, string>();
					if (File.Exists(FilePath))
					{
						foreach (string line in File.ReadAllLines(FilePath))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
						}
					}
				}
				return values;
			}
		}

		static void Set(string key, string value) { Values[key] = value; Save(); }
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value));
		}
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, value.Replace("\n", " ")); }
		public static int GetInt(string key, int defaultValue = 0)
		{
			return Values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;
		}
		public static string GetString(string key, string defaultValue = "")
		{
			return Values.TryGetValue(key, out string v) ? v : defaultValue;
		}
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
		public static IEnumerable<KeyValuePair<string, string>> All { get { return Values.OrderBy(p => p.Key, StringComparer.Ordinal); } }
	}

	public enum SystemLanguage { English, Spanish, French, German, Portuguese, Italian, Chinese, Japanese, Korean, Russian, Unknown }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		// The data folder: the host sets it from GAME_DATA (default ./data).
		public static string persistentDataPath = "data";
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static NetworkReachability internetReachability
		{
			get
			{
				bool up = System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
				return up ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
			}
		}
		public static readonly List<string> OpenedUrls = new List<string>();
		public static void OpenURL(string url)
		{
			OpenedUrls.Add(url);
			Console.WriteLine("[open url] " + url);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("[error] " + message); }
		public static void LogException(Exception e) { Console.WriteLine("[exception] " + e); }
	}

	public struct Resolution
	{
		public int width, height;
	}

	public static class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
	}

	// Missing art is blank: every load gives a placeholder of the asked type named after the path.
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object, new() { return new T { name = path }; }
		public static Object Load(string path) { return new Object { name = path }; }
		public static Object Load(string path, Type type)
		{
			Object placeholder = (Object)Activator.CreateInstance(type);
			placeholder.name = path;
			return placeholder;
		}
		// A sheet is read whole: a blank sheet of SheetSize placeholders named path_0, path_1...
		public const int SheetSize = 100;
		public static T[] LoadAll<T>(string path) where T : Object, new()
		{
			T[] sheet = new T[SheetSize];
			for (int i = 0; i < SheetSize; i++) sheet[i] = new T { name = path + "_" + i };
			return sheet;
		}
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
	[AttributeUsage(AttributeTargets.Method)] public class ContextMenu : Attribute { public ContextMenu(string name) { } }
}

namespace UnityEngine.SceneManagement
{
	// Scene loading: the host builds scenes in code, so it hands in the loader. As in Unity, the
	// new scene comes at the end of the frame in which it was asked for.
	public static class SceneManager
	{
		public static Action<string> Loader;
		static string pending;
		public static void LoadScene(string sceneName) { pending = sceneName; }
		internal static void LoadPending()
		{
			string scene = pending;
			pending = null;
			if (scene != null && Loader != null) Loader(scene);
		}
	}
}
