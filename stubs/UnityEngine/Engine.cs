// Stands in for the Unity engine: time, settings, logging, saved prefs, input, resources and
// layers, then Engine, the host's own part (not Unity API) that runs frames for a program or test.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	// time and deltaTime are scaled: a timeScale of 0 stops them.
	public static class Time {
		public static float time, deltaTime, timeScale = 1;
	}

	public static class Application {
		public static int targetFrameRate;
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	// Kept in memory for as long as the program runs.
	public static class PlayerPrefs {
		private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		private static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

		public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static string GetString(string key) => strings.TryGetValue(key, out string value) ? value : string.Empty;
		public static void SetString(string key, string value) => strings[key] = value;

		public static void DeleteAll() {
			ints.Clear();
			strings.Clear();
		}
	}

	public enum KeyCode { LeftArrow, RightArrow, UpArrow, DownArrow, Space, LeftShift, R, C, E }

	public static class Input {
		public static bool GetKeyDown(KeyCode key) => Engine.pressed.Contains(key);
		public static bool GetKey(KeyCode key) => Engine.held.Contains(key) || Engine.pressed.Contains(key);
	}

	public static class Resources {
		internal static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();

		// Null where no prefab is registered under the path, as in Unity.
		public static Object Load(string path) => prefabs.TryGetValue(path, out Func<GameObject> build) ? new Object { name = path, build = build } : null;
	}

	public struct LayerMask {
		private static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Player" };
		public int value;

		public static implicit operator LayerMask(int value) => new LayerMask { value = value };

		public static string LayerToName(int layer) => layer >= 0 && layer < names.Length ? names[layer] : string.Empty;
		public static int NameToLayer(string name) => Array.IndexOf(names, name);
	}

	public class HideInInspector : Attribute {
	}

	// The host's part, not Unity API: frames, keys, prefab placeholders and clearing the scene.
	public static class Engine {
		internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		// Keys held down, and keys that go down in the next frame only.
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();

		public static void Prefab(string path, Func<GameObject> build) => Resources.prefabs[path] = build;

		// Start before a behaviour's first Update, then Update, FixedUpdate and the Invokes due.
		public static void Frame(float delta) {
			Time.deltaTime = delta * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> live = GameObject.scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components)
				.OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
			foreach (MonoBehaviour behaviour in live.Where(b => !b.started)) {
				behaviour.started = true;
				behaviour.call("Start");
			}
			live.ForEach(b => b.call("Update"));
			live.ForEach(b => b.call("FixedUpdate"));
			foreach (var due in invokes.Where(i => i.due <= Time.time).ToList()) {
				invokes.Remove(due);
				due.target.call(due.method);
			}
			pressed.Clear();
		}

		// Before another scene is loaded: its objects and their pending Invokes are gone.
		public static void Clear() {
			GameObject.scene.Clear();
			invokes.Clear();
		}
	}
}
