// Stand-in for the Unity engine, not Unity itself: objects, components and their life cycle, as much as
// the game's scripts use. Engine.cs holds the frame loop and the host side.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>
		/// False for null and for an object that has been destroyed.
		/// </summary>
		public static implicit operator bool(Object exists)
		{
			return !ReferenceEquals(exists, null) && !exists.destroyed;
		}

		public static Object Instantiate(Object original)
		{
			return Engine.Clone((GameObject)original, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone((GameObject)original, position);
		}

		/// <summary>
		/// Destroys the object at the end of the frame; a GameObject goes with its children.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj) {
				Engine.destroyQueue.Add(obj);
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
			gameObject.keep = true;
		}

		public override string ToString()
		{
			return name;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool keep;
		internal bool prefab;

		public Transform transform { get; }

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.roots.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// An object that is switched off, and its children, get no Update and lose their coroutines.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
			if (value) {
				Engine.AwakeTree(this);
			} else {
				foreach (MonoBehaviour behaviour in Engine.Behaviours(this, false)) {
					behaviour.StopAllCoroutines();
				}
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			Component component = (Component)Activator.CreateInstance(componentType, true);
			component.gameObject = this;
			components.Add(component);
			Engine.Added(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components) {
				if (component is T found && !found.destroyed) {
					return found;
				}
			}
			return null;
		}

		/// <summary>
		/// The first active object of that name, children included.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject gameObject in Engine.Objects) {
				if (gameObject.name == name) {
					return gameObject;
				}
			}
			return null;
		}

		/// <summary>
		/// Calls the method of that name, private too, on each behaviour of this object.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components.ToArray()) {
				Engine.Call(component, methodName, value);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken;
		[NonSerialized] internal bool started;
		[NonSerialized] internal List<Coroutine> coroutines = new List<Coroutine>();

		/// <summary>
		/// Runs the routine to its first yield at once; the frames resume it from there.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { routine = routine };
			coroutines.Add(coroutine);
			Engine.Step(this, coroutine);
			return coroutine;
		}

		public void StopAllCoroutines()
		{
			coroutines.Clear();
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal int resumeFrame;
		internal double resumeTime;
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		/// <summary>
		/// Waits that many seconds of scaled time.
		/// </summary>
		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Transform : Component
	{
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localPosition;

		public Transform parent { get; private set; }

		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 eulerAngles;

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			Vector3 world = position;
			if (this.parent == null) {
				Engine.roots.Remove(gameObject);
			} else {
				this.parent.children.Remove(this);
			}
			this.parent = parent;
			if (parent == null) {
				Engine.roots.Add(gameObject);
			} else {
				parent.children.Add(this);
			}
			if (worldPositionStays) {
				position = world;
			}
		}
	}
}
