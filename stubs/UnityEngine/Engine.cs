// Stand-in for the Unity engine (not the engine itself): the engine's part of running a scene
// (frames, coroutines, Destroy) and the static services that the scripts call.
using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>The host's entry point: Frame runs one frame of the running scene.</summary>
	public static class Engine {
		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resumeAt;
		}

		static List<Routine> routines = new List<Routine>();
		internal static List<Object> pendingDestroy = new List<Object>();

		/// <summary>Start for scripts not yet started, Update, LateUpdate, OnGUI, coroutines,
		/// then Destroy and this frame's input are carried out.</summary>
		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var b in Scripts()) {
				if (!b || b.started) continue;
				b.started = true;
				var body = Invoke(b, "Start") as IEnumerator;
				if (body != null) StartCoroutine(b, body);
			}
			foreach (var method in new[] { "Update", "LateUpdate", "OnGUI" }) {
				foreach (var b in Scripts()) if (b && b.started) Invoke(b, method);
			}
			foreach (var r in routines.ToList()) {
				if (r.owner && Time.time >= r.resumeAt) Step(r);
			}
			foreach (var obj in pendingDestroy.ToList()) Remove(obj);
			pendingDestroy.Clear();
			routines.RemoveAll(r => !r.owner);
			Input.Clear();
		}

		static List<MonoBehaviour> Scripts () {
			return GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components)
				.OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator body) {
			var r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		static void Step (Routine r) {
			if (!r.body.MoveNext()) {
				routines.Remove(r);
				return;
			}
			var wait = r.body.Current as WaitForSeconds;
			r.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
		}

		internal static void Awake (Component c) {
			if (c.awoken) return;
			c.awoken = true;
			Invoke(c, "Awake");
		}

		/// <summary>Calls a method by name, private ones included, as the engine does.</summary>
		internal static object Invoke (Component target, string method, params object[] args) {
			var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || m.GetParameters().Length != args.Length) return null;
			return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void Remove (Object obj) {
			obj.destroyed = true;
			var go = obj as GameObject;
			if (go != null) {
				GameObject.scene.Remove(go);
				foreach (var c in go.components) c.destroyed = true;
			} else {
				var c = obj as Component;
				if (c != null) c.gameObject.components.Remove(c);
			}
		}
	}

	public class WaitForEndOfFrame {}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public enum KeyCode { C = 99 }
	public enum TouchPhase { Began }

	public struct Touch {
		public TouchPhase phase { get; set; }
		public Vector2 position { get; set; }
	}

	/// <summary>The host hands in one frame's key releases and touches; they clear at the frame's end.</summary>
	public static class Input {
		static List<Touch> touches = new List<Touch>();
		static List<KeyCode> released = new List<KeyCode>();

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch (int index) { return touches[index]; }
		public static bool GetKeyUp (KeyCode key) { return released.Contains(key); }
		public static void ReleaseKey (KeyCode key) { released.Add(key); }
		public static void AddTouch (Touch touch) { touches.Add(touch); }

		internal static void Clear () {
			touches.Clear();
			released.Clear();
		}
	}

	public static class Screen {
		public static int width { get; private set; } = 800;
		public static int height { get; private set; } = 480;

		public static void SetResolution (int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs {
		static Dictionary<string, int> values = new Dictionary<string, int>();
		public static bool HasKey (string key) { return values.ContainsKey(key); }
		public static int GetInt (string key) { return values.TryGetValue(key, out var v) ? v : 0; }
		public static void SetInt (string key, int value) { values[key] = value; }
		public static void DeleteAll () { values.Clear(); }
	}

	public enum SystemLanguage { English, German, Unknown }

	public static class Application {
		public static string loadedLevelName { get; private set; }

		/// <summary>Scenes are not written: loads an empty scene, destroying the running one's objects.</summary>
		public static void LoadLevel (string name) {
			loadedLevelName = name;
			foreach (var g in GameObject.scene.ToList()) Engine.Remove(g);
		}

		/// <summary>From the process's culture.</summary>
		public static SystemLanguage systemLanguage {
			get {
				SystemLanguage language;
				var englishName = CultureInfo.CurrentCulture.EnglishName.Split(' ')[0];
				return Enum.TryParse(englishName, out language) ? language : SystemLanguage.Unknown;
			}
		}
	}

	public static class AudioListener {
		public static float volume { get; set; } = 1;
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
		public static void LogWarning (object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError (object message) { Console.WriteLine("Error: " + message); }
	}

	/// <summary>Loads from the Resources folder beside the running program: a Texture2D from path.png
	/// (its size from the PNG header), a Font from path.fontsettings; null when missing.</summary>
	public static class Resources {
		public static T Load<T> (string path) where T : Object {
			var file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			Object asset = null;
			if (typeof(T) == typeof(Texture2D) && File.Exists(file + ".png")) {
				var png = File.ReadAllBytes(file + ".png");
				asset = new Texture2D(BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)));
			} else if (typeof(T) == typeof(Font) && File.Exists(file + ".fontsettings")) {
				asset = new Font();
			}
			if (asset != null) asset.name = Path.GetFileName(path);
			return asset as T;
		}
	}
}
