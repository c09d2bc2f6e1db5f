// Stand-in for the Unity 4 engine (UnityEngine), which can't be had here: objects, GameObjects, components,
// transforms and MonoBehaviour, with Unity 4's names. The player loop that drives them is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		public string name = "";
		internal bool destroyed;

		static bool Gone(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !Gone(o); }
		public static bool operator ==(Object a, Object b) { return Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }
		internal Object CloneFields() { return (Object)MemberwiseClone(); }

		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject;
			return Instantiate(original, source ? source.transform.position : Vector3.zero, source ? source.transform.rotation : Quaternion.identity);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject, clone = null;
			if (!source)
				throw new ArgumentException("The Object you want to instantiate is null.");
			Engine.Build(() =>
			{
				clone = Engine.Clone(source, null);
				clone.name = source.name + "(Clone)";
				clone.transform.position = position;
				clone.transform.rotation = rotation;
			});
			return clone;
		}

		public static void Destroy(Object obj, float t = 0) { Engine.Destroy(obj, t); }
		public static void DestroyObject(Object obj, float t = 0) { Engine.Destroy(obj, t); }
		public static void DontDestroyOnLoad(Object target) { ((target as Component) ? ((Component)target).gameObject : (GameObject)target).kept = true; }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, kept, asset;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value)
				Engine.RunAwakes();
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c)); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(string className)
		{
			return AddComponent(typeof(GameObject).Assembly.GetTypes().First(t => t.Name == className && typeof(Component).IsAssignableFrom(t)));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			// The name is copied once when the component is added, so renaming the GameObject
			// later leaves its components with the old name in this stub, unlike Unity, where a
			// component's name is always its GameObject's name.
			c.name = name;
			c.go = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		// Calls the method on every script of the object, private ones too, with the value if it takes one.
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				received |= Engine.Call(c, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			IEnumerable<GameObject> found = Engine.objects.Where(o => o.activeInHierarchy);
			if (name.StartsWith("/"))
				found = found.Where(o => o.transform.parent == null);
			found = found.Where(o => o.name == path[name.StartsWith("/") ? 1 : 0]);
			foreach (string part in path.Skip(name.StartsWith("/") ? 2 : 1))
				found = found.Select(o => o.transform.FindChild(part)).Where(t => t != null && t.gameObject.activeSelf).Select(t => t.gameObject);
			return found.FirstOrDefault();
		}

		/// <summary>
		/// A tag that no object uses gives null here, unlike Unity, which throws when the tag is
		/// not defined.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy); }
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public GUITexture guiTexture { get { return go.guiTexture; } }
		public AudioSource audio { get { return go.audio; } }

		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public void SendMessage(string methodName, object value = null) { go.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool awoken, started;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Later { owner = this, method = methodName, at = Time.time + time }); }

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null)); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.Step(c);
			return c;
		}
	}

	public sealed class Transform : Component
	{
		/// <summary>
		/// Position, rotation and scale are stored separately for each object, so moving or
		/// rotating a parent leaves its children where they are in this stub, unlike Unity, where
		/// children follow their parent.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		/// <summary>
		/// Only a direct child matched by its exact name is found here, unlike Unity's FindChild,
		/// which also accepts a slash-separated path to deeper children.
		/// </summary>
		public Transform FindChild(string childName) { return children.FirstOrDefault(t => t.gameObject.name == childName); }
		public void Translate(Vector3 translation) { position += rotation * translation; }
		public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers); }
		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
	}
}
