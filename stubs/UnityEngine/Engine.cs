// Stand-in for Unity's engine services (Time, Input, Screen, PlayerPrefs, Application, Resources, AudioListener).
// The host (player/) sets their state each frame; PlayerPrefs live in memory only, never in a file.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Escape = 27 }

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public static class Input
	{
		internal static bool down, held, up, keyHeld, keyUp;
		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get; internal set; }
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
		/// <summary>
		/// GetKey and GetKeyUp ignore which key is asked for and answer for any key, unlike Unity,
		/// which reports only the named key.
		/// </summary>
		public static bool GetKey(KeyCode key) => keyHeld;
		public static bool GetKeyUp(KeyCode key) => keyUp;
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is a fixed 640 by 960 here, where Unity reports the device's real size.
		/// </summary>
		public static int width => 640;
		public static int height => 960;
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object>();
		static T Get<T>(string key, T defaultValue) => values.TryGetValue(key, out var v) && v is T t ? t : defaultValue;
		public static int GetInt(string key, int defaultValue) => Get(key, defaultValue);
		public static float GetFloat(string key, float defaultValue) => Get(key, defaultValue);
		public static string GetString(string key, string defaultValue) => Get(key, defaultValue);
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static void SetString(string key, string value) => values[key] = value;
	}

	public static class Application
	{
		internal static string pendingLevel;
		internal static bool quitting;
		public static int targetFrameRate { get; set; }
		public static string loadedLevelName { get; internal set; } = "";
		public static void LoadLevel(string name) => pendingLevel = name;
		public static void Quit() => quitting = true;
	}

	public static class Resources
	{
		// The host hands over a prefab by name; Unity's asset database stands behind this on a phone.
		internal static Func<string, GameObject> loader;
		public static Object Load(string path) => loader(path);
		public static Object Load(string path, Type systemTypeInstance) => loader(path);
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}
}
