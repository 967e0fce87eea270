// Stand-in for the engine's application services: level loading, URLs, the device's language
// and system, stored settings in memory, log lines, and the Android bridge of a stand-in device
// that is not an Amazon one. What the game does comes out as printed lines.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Runtime.InteropServices;

namespace UnityEngine {
	public enum SystemLanguage { Chinese, Czech, Danish, Dutch, English, Finnish, French, German, Italian, Portuguese, Russian, Slovak, Spanish, Swedish, Thai, Turkish }

	public static class Application {
		public static int targetFrameRate;
		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// From the system's language (LANG); English when it is not one of these.
		/// </summary>
		public static SystemLanguage systemLanguage {
			get {
				string code = (Environment.GetEnvironmentVariable("LANG") ?? "").Split('_', '.', '-')[0];
				SystemLanguage language;
				try {
					if (code.Length == 2 && Enum.TryParse(new CultureInfo(code).EnglishName, out language)) return language;
				} catch (CultureNotFoundException) {
				}
				return SystemLanguage.English;
			}
		}

		/// <summary>
		/// The level loads at the end of the frame.
		/// </summary>
		public static void LoadLevel (string name) { Engine.pendingLevel = name; }

		public static void OpenURL (string url) { Console.WriteLine("url " + url); }
	}

	public static class PlayerPrefs {
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt (string key) { return values.TryGetValue(key, out object v) && v is int ? (int)v : 0; }
		public static void SetInt (string key, int value) { values[key] = value; }
		public static string GetString (string key) { return values.TryGetValue(key, out object v) && v is string ? (string)v : ""; }
		public static void SetString (string key, string value) { values[key] = value; }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine("log " + message); }
		public static void LogWarning (object message) { Console.WriteLine("warning " + message); }
	}

	public static class SystemInfo {
		public static string deviceModel { get { return Environment.MachineName; } }
		public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
	}

	public class WWW {
		/// <summary>
		/// Form encoding: spaces become '+'.
		/// </summary>
		public static string EscapeURL (string s) { return WebUtility.UrlEncode(s); }
	}

	/// <summary>
	/// The stand-in device's Java classes: android.os.Build names a maker that is not Amazon, unless
	/// a test's own call sets another.
	/// </summary>
	public class AndroidJavaClass {
		static readonly Dictionary<string, object> statics = new Dictionary<string, object> {
			{ "android.os.Build.MANUFACTURER", "Stand-in" }
		};
		readonly string className;

		public AndroidJavaClass (string className) { this.className = className; }

		public T GetStatic<T> (string fieldName) {
			return statics.TryGetValue(className + "." + fieldName, out object v) ? (T)v : default(T);
		}

		public void SetStatic<T> (string fieldName, T value) { statics[className + "." + fieldName] = value; }
	}
}
