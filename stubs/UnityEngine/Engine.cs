// Stand-in for the Unity 4 engine (UnityEngine), which can't be had here: the player loop, scenes, time, input,
// PlayerPrefs (in memory), Resources and logging. A host registers the scenes and calls Engine.Frame once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int resumeFrame;
	}

	// The host's side of the engine: scenes, the frame loop, and what Unity keeps behind the scripts.
	public static class Engine
	{
		public const float FrameTime = 1f / 60;
		internal class Later { public Object owner; public string method; public float at; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Later> invokes = new List<Later>();
		static readonly List<Later> destroys = new List<Later>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Behaviour> pendingAwake = new List<Behaviour>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static int building, frame, levelToLoad = -1;

		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

		public static void RegisterScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

		// Builds objects as a scene or prefabs do: their scripts wake once all of them are made.
		public static void Build(Action build)
		{
			building++;
			try { build(); }
			finally { building--; }
			RunAwakes();
		}

		public static void Reset()
		{
			foreach (GameObject o in objects.ToArray())
				DestroyNow(o);
			invokes.Clear(); destroys.Clear(); coroutines.Clear(); pendingAwake.Clear(); scenes.Clear();
			levelToLoad = -1; Application.loadedLevel = -1; Application.loadedLevelName = null;
			Time.time = Time.deltaTime = 0; Time.timeScale = 1; frame = 0;
			Input.Reset();
		}

		internal static void Added(Component c)
		{
			if (c is Behaviour)
				pendingAwake.Add((Behaviour)c);
			if (building == 0)
				RunAwakes();
		}

		internal static void RunAwakes()
		{
			pendingAwake.RemoveAll(b => b.destroyed || b.gameObject.asset);
			foreach (Behaviour b in pendingAwake.Where(b => b.gameObject.activeInHierarchy).ToArray())
			{
				pendingAwake.Remove(b);
				b.awoken = true;
				Call(b, "Awake", null);
			}
		}

		internal static MethodInfo Method(Type type, string name)
		{
			for (; type != null; type = type.BaseType)
			{
				MethodInfo m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
				if (m != null)
					return m;
			}
			return null;
		}

		internal static bool Call(Object target, string name, object value)
		{
			MethodInfo m = Method(target.GetType(), name);
			if (m == null)
				return false;
			try { m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			return true;
		}

		internal static GameObject Clone(GameObject source, Transform parent)
		{
			GameObject clone = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
			clone.transform.position = source.transform.position;
			clone.transform.rotation = source.transform.rotation;
			clone.transform.localScale = source.transform.localScale;
			clone.transform.parent = parent;
			foreach (Component c in source.components.Skip(1))
			{
				Component copy = (Component)c.CloneFields();
				copy.go = clone;
				if (copy is Behaviour)
					((Behaviour)copy).awoken = ((Behaviour)copy).started = false;
				clone.components.Add(copy);
				Added(copy);
			}
			foreach (Transform child in source.transform.children.ToArray())
				Clone(child.gameObject, clone.transform);
			return clone;
		}

		internal static void MakeAsset(GameObject o)
		{
			o.asset = true;
			objects.Remove(o);
			foreach (Transform child in o.transform.children)
				MakeAsset(child.gameObject);
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj)
				destroys.Add(new Later { owner = obj, at = Time.time + t });
		}

		static void DestroyNow(Object obj)
		{
			if (!obj)
				return;
			Component c = obj as Component;
			if (c != null)
			{
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				return;
			}
			GameObject o = (GameObject)obj;
			foreach (Transform child in o.transform.children.ToArray())
				DestroyNow(child.gameObject);
			o.transform.parent = null;
			foreach (Component part in o.components)
				part.destroyed = true;
			o.destroyed = true;
			objects.Remove(o);
		}

		internal static void Step(Coroutine c)
		{
			if (!c.routine.MoveNext())
			{
				coroutines.Remove(c);
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = wait != null ? Time.time + wait.seconds : 0;
			c.resumeFrame = frame + 1;
			if (!coroutines.Contains(c))
				coroutines.Add(c);
		}

		static IEnumerable<Behaviour> Running()
		{
			return objects.ToArray().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Behaviour>().ToArray())
				.Where(b => b.enabled && b.awoken);
		}

		internal static void LoadLevel(int index)
		{
			if (index < 0 || index >= scenes.Count)
				Debug.LogError("Level '" + index + "' couldn't be loaded because it has not been added to the build settings.");
			else
				levelToLoad = index;
		}

		internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }

		// One frame of Unity's player loop.
		public static void Frame()
		{
			frame++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.BeginFrame();
			foreach (Behaviour b in Running().Where(b => !b.started).ToArray())
			{
				b.started = true;
				Call(b, "Start", null);
			}
			foreach (Behaviour b in Running().Where(b => b.started))
				if (!b.destroyed && b.gameObject.activeInHierarchy)
					Call(b, "Update", null);
			foreach (Later l in invokes.Where(l => l.at <= Time.time).ToArray())
			{
				invokes.Remove(l);
				if (l.owner)
					Call(l.owner, l.method, null);
			}
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!c.owner || !c.owner.gameObject.activeInHierarchy)
					coroutines.Remove(c);
				else if (frame >= c.resumeFrame && Time.time >= c.resumeAt)
					Step(c);
			}
			GUI.labels.Clear();
			// OnGUI runs once a frame here, while Unity calls it once for each GUI event, so at
			// least for layout and for repaint.
			foreach (Behaviour b in Running().Where(b => b.started))
				Call(b, "OnGUI", null);
			foreach (Later l in destroys.Where(l => l.at <= Time.time).ToArray())
			{
				destroys.Remove(l);
				DestroyNow(l.owner);
			}
			Input.EndFrame();
			if (levelToLoad >= 0)
				Load();
		}

		static void Load()
		{
			int index = levelToLoad;
			levelToLoad = -1;
			foreach (GameObject o in objects.Where(o => o.transform.parent == null && !o.kept).ToArray())
				DestroyNow(o);
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].Key;
			Debug.Log("Loaded level " + scenes[index].Key);
			Build(scenes[index].Value);
			foreach (Behaviour b in Running().ToArray())
				Call(b, "OnLevelWasLoaded", index);
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		/// <summary>
		/// Each frame adds a fixed 1/60 s times timeScale here, while in Unity the step follows
		/// real elapsed time.
		/// </summary>
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(int index) { Engine.LoadLevel(index); }
		public static void LoadLevel(string name) { Engine.LoadLevel(Engine.SceneIndex(name)); }
		/// <summary>
		/// Only logs the URL here, where Unity opens it in the browser or app that handles it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		// The host's part: what the editor would have put in a Resources folder.
		public static void Register(string path, Object asset)
		{
			if (asset is GameObject)
				Engine.MakeAsset((GameObject)asset);
			assets[path] = asset;
		}

		public static Object Load(string path)
		{
			Object asset;
			if (assets.TryGetValue(path, out asset))
				return asset;
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault(f => f.EndsWith(".xml") || f.EndsWith(".txt")) : null;
			return file == null ? null : new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Prefs live only in memory here and are lost when the process ends, unlike Unity, which
		/// stores them on disk; Dump has no Unity counterpart.
		/// </summary>
		static readonly SortedDictionary<string, object> prefs = new SortedDictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
		public static string Dump() { return string.Join("\n", prefs.Select(p => p.Key + " = " + p.Value)); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	/// <summary>
	/// Only two keys exist here, where Unity's KeyCode lists every key.
	/// </summary>
	public enum KeyCode { None, Escape }

	public static class Input
	{
		static Vector3 mouse, lastMouse;
		static bool pressed, wasPressed;
		static KeyCode key, keyThisFrame;
		public static bool multiTouchEnabled = true;

		public static Vector3 mousePosition { get { return mouse; } }
		/// <summary>
		/// Only button 0 is tracked here, so other buttons give false, unlike Unity, which also
		/// reads the right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && pressed && !wasPressed; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !pressed && wasPressed; }
		public static bool GetKeyDown(KeyCode k) { return k == keyThisFrame; }

		public static float GetAxis(string axisName)
		{
			Vector3 d = mouse - lastMouse;
			return axisName == "Mouse X" ? d.x * 0.1f : axisName == "Mouse Y" ? d.y * 0.1f : 0;
		}

		// The host's part: the mouse in pixels from the bottom left, its button, a key pressed for the next frame.
		public static void MoveMouse(float x, float y) { mouse = new Vector3(x, y, 0); }
		public static void SetButton(bool down) { pressed = down; }
		public static void PressKey(KeyCode k) { key = k; }

		internal static void BeginFrame() { keyThisFrame = key; key = KeyCode.None; }
		internal static void EndFrame() { wasPressed = pressed; lastMouse = mouse; }
		internal static void Reset() { mouse = lastMouse = Vector3.zero; pressed = wasPressed = false; key = keyThisFrame = KeyCode.None; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed, settable fields here, where Unity reports the real window size through read-only
		/// properties.
		/// </summary>
		public static int width = 1366, height = 768, sleepTimeout;
	}
}
