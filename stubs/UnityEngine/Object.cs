// Stand-in for the game engine's object model (UnityEngine): Object, GameObject, Component,
// Behaviour, MonoBehaviour, coroutines and the script attributes. Runs scripts, draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objName = "";
		internal bool destroyed;

		public string name { get { return NameOf(); } set { SetName(value); } }
		internal virtual string NameOf() { return objName; }
		internal virtual void SetName(string value) { objName = value; }

		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public static bool operator ==(Object a, Object b)
		{
			// Two distinct objects that are both destroyed compare equal here; Unity compares
			// their instance IDs in that case, so there only the same object, or a destroyed
			// object against a null reference, compares equal.
			if (Dead(a) || Dead(b))
				return Dead(a) && Dead(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		/// <summary>
		/// A destroyed object's Equals(null) gives false here, because null fails the is test;
		/// Unity's Equals treats a destroyed object as equal to null.
		/// </summary>
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		// Instantiate of an object that is not in a hierarchy (a material, a texture): a copy.
		internal virtual Object CloneAsset()
		{
			Object o = (Object)MemberwiseClone();
			o.name = name + "(Clone)";
			return o;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Instantiate(original, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Instantiate(original, null, null); }
		public static void Destroy(Object obj) { Engine.Destroy(obj); }
		public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object target) { Engine.KeepOnLoad(target); }
		public static Object FindObjectOfType(Type type) { Object[] all = FindObjectsOfType(type); return all.Length > 0 ? all[0] : null; }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object[] FindObjectsOfType(Type type) { return Engine.FindObjects(type); }
		public static T[] FindObjectsOfType<T>() where T : Object { return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o); }
	}

	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal Transform tr;
		internal bool activeSelfFlag = true;
		internal bool isAsset;
		internal bool kept;
		public int layer;
		string tagName = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool withTransform)
		{
			this.name = name;
			if (withTransform)
			{
				tr = new Transform();
				Attach(tr);
			}
			Engine.Register(this);
		}
		internal void Attach(Component c)
		{
			c.go = this;
			components.Add(c);
		}

		/// <summary>
		/// Any string is accepted here, unlike Unity, which throws a UnityException when the tag is
		/// not defined in the project's tag list.
		/// </summary>
		public string tag { get { return tagName; } set { tagName = value; } }
		public Transform transform { get { return tr; } }
		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy
		{
			get { return !destroyed && activeSelfFlag && (tr.parent == null || tr.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value) { Engine.SetActive(this, value); }

		public Component AddComponent(Type type) { return Engine.AddComponent(this, type); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Engine.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) { return Engine.FindGameObject(name); }
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag) { GameObject[] all = FindGameObjectsWithTag(tag); return all.Length > 0 ? all[0] : null; }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.FindWithTag(tag); }

		// Component shortcuts
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
	}

	public class Component : Object
	{
		internal GameObject go;

		internal override string NameOf() { return go != null ? go.name : base.NameOf(); }
		internal override void SetName(string value) { if (go != null) go.name = value; else base.SetName(value); }
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go != null ? go.transform : null; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }

		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }

		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Renderer renderer { get { return go.renderer; } }
		public AudioSource audio { get { return go.audio; } }
		public Camera camera { get { return go.camera; } }
		public Animation animation { get { return go.animation; } }
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;          // what the routine yielded last
		internal int waitFrame;        // frame it yielded in
		internal double waitUntil;     // scaled time a WaitForSeconds ends
		internal bool done;
		internal List<Coroutine> waiters = new List<Coroutine>();
		internal Coroutine() { }
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class AsyncOperation : YieldInstruction
	{
		internal bool doneFlag;
		public bool isDone { get { return doneFlag; } }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		/// <summary>
		/// The menu name is dropped here; Unity keeps it as componentMenu for the editor's Add
		/// Component menu.
		/// </summary>
		public AddComponentMenu(string menuName) { }
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}
}
