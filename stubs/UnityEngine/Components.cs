// Stand-in for the Unity 4 engine (UnityEngine), which can't be had here: the components, assets, GUI and
// platform classes that the scripts use. There is no renderer, no physics and no sound: what would be seen or
// heard is kept in fields or printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }
	public class Renderer : Component { public bool enabled = true; }
	public class Collider : Component { }
	public enum FontStyle { Normal, Bold }

	public class Collision
	{
		public GameObject gameObject;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		// As Unity: the scale is a share of the screen centred on the position (a share of the screen too),
		// and the pixel inset is added to it.
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			return new Rect(p.x * Screen.width - s.x * Screen.width / 2 + pixelInset.x, p.y * Screen.height - s.y * Screen.height / 2 + pixelInset.y,
				s.x * Screen.width + pixelInset.width, s.y * Screen.height + pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public FontStyle fontStyle;
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { GameObject o = Engine.objects.FirstOrDefault(x => x.tag == "MainCamera" && x.activeInHierarchy && x.GetComponent<Camera>()); return o ? o.GetComponent<Camera>() : null; }
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			PlayClipAtPoint(clip, transform.position);
		}

		public void Stop() { isPlaying = false; }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Debug.Log("Sound " + clip.name); }
	}

	public static class AudioListener
	{
		static float level = 1;
		public static float volume { get { return level; } set { level = value; Debug.Log("Volume " + value); } }
	}

	public class Animation : Behaviour
	{
		public string playing;
		public void CrossFade(string animationName) { playing = animationName; }
	}

	public struct AnimatorStateInfo
	{
		public int nameHash;
	}

	// The state machine is the host's part: controller gives the state to be in, from the parameters and the
	// time spent in the current state; null keeps it.
	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public string state = "Base Layer.Idle";
		public float stateTime;
		public Func<Animator, string> controller;

		public void SetBool(string id, bool value) { bools[id] = value; }
		public bool GetBool(string id) { bool v; return bools.TryGetValue(id, out v) && v; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { nameHash = StringToHash(state) }; }
		public static int StringToHash(string name) { return name.Aggregate(17, (h, c) => h * 31 + c); }

		void Update()
		{
			stateTime += Time.deltaTime;
			string next = controller == null ? null : controller(this);
			if (next != null && next != state)
			{
				state = next;
				stateTime = 0;
			}
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
		public float mass = 1;

		// No simulation: a force acts for one physics step of 0.02 s.
		public void AddForce(Vector3 force) { velocity += force * (0.02f / mass); }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }

		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
			Vector3 away = transform.position - explosionPosition;
			if (away.magnitude <= explosionRadius)
				AddForce(away.normalized * explosionForce * (1 - away.magnitude / explosionRadius));
		}
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
	}

	public static class GUI
	{
		public static GUISkin skin;
		internal static readonly List<string> labels = new List<string>();

		public static IEnumerable<string> Labels { get { return labels; } }
		public static void Label(Rect position, string text) { labels.Add(text); }
	}

	// A local path (from the program's folder) or a file:// URL is read from disk; there is no network here.
	public class WWW
	{
		public string error;
		public Texture2D texture;

		public WWW(string url)
		{
			string path = url.StartsWith("file://") ? url.Substring(7) : url.Contains("://") ? null : Path.Combine(AppContext.BaseDirectory, url);
			if (path == null)
				error = "no network: " + url;
			else if (!File.Exists(path))
				error = "file not found: " + url;
			else
				texture = new Texture2D { name = Path.GetFileNameWithoutExtension(path) };
		}
	}

	// There is no Android here: calls are printed.
	public class AndroidJavaObject
	{
		protected string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }
		public void Call(string methodName, params object[] args) { Debug.Log("Android " + className + "." + methodName + "(" + string.Join(", ", args) + ")"); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
		public void CallStatic(string methodName, params object[] args) { Call(methodName, args); }
	}
}
