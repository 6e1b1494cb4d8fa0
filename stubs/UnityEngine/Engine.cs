// Stand-in for the Unity player, not Unity itself: the frame loop, scene loads and the host side (Engine's
// public members), which the console host and the tests call in place of a device.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Frames a second of unscaled time.
		/// </summary>
		public const int FrameRate = 60;

		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static string levelToLoad;
		internal static int frame;
		internal static double time;
		internal static bool mouseDown;
		internal static bool mouseUp;

		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static List<MonoBehaviour> awakeQueue;

		/// <summary>
		/// A new app run: no objects, no scenes, time at 0 and the PlayerPrefs saved at that path.
		/// </summary>
		public static void Reset(string playerPrefsPath)
		{
			roots.Clear();
			destroyQueue.Clear();
			builders.Clear();
			levelToLoad = null;
			frame = 0;
			time = 0;
			mouseDown = mouseUp = false;
			Time.timeScale = 1;
			Application.loadedLevelName = null;
			Random.InitState(Environment.TickCount);
			PlayerPrefs.Load(playerPrefsPath);
		}

		/// <summary>
		/// The builder makes the scene's objects in code when Application.LoadLevel names it.
		/// </summary>
		public static void RegisterScene(string name, Action build)
		{
			builders[name] = build;
		}

		/// <summary>
		/// An object kept out of the scene until it is instantiated.
		/// </summary>
		public static GameObject Prefab(string name)
		{
			GameObject prefab = new GameObject(name);
			roots.Remove(prefab);
			prefab.prefab = true;
			return prefab;
		}

		/// <summary>
		/// Loads the scene at once: what DontDestroyOnLoad does not keep goes, the builder makes the new
		/// scene, then each of its behaviours gets Awake.
		/// </summary>
		public static void LoadLevel(string name)
		{
			foreach (GameObject root in roots.ToArray()) {
				if (!root.keep) {
					DestroyNow(root);
				}
			}
			Application.loadedLevelName = name;
			Debug.Log("[scene] " + name);
			awakeQueue = new List<MonoBehaviour>();
			try {
				if (builders.TryGetValue(name, out Action build)) {
					build();
				}
			} finally {
				List<MonoBehaviour> built = awakeQueue;
				awakeQueue = null;
				foreach (MonoBehaviour behaviour in built) {
					if (InScene(behaviour.gameObject) && behaviour.gameObject.activeInHierarchy) {
						Awake(behaviour);
					}
				}
			}
		}

		/// <summary>
		/// One frame: Start for new behaviours, Update, the coroutines that are due, then the
		/// destroys and the scene load asked for during the frame.
		/// </summary>
		public static void Frame()
		{
			frame++;
			Time.deltaTime = Time.timeScale / FrameRate;
			time += Time.deltaTime;
			List<MonoBehaviour> behaviours = Behaviours(null, true);
			foreach (MonoBehaviour behaviour in behaviours) {
				if (!behaviour.started && Runs(behaviour)) {
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours) {
				if (behaviour.started && Runs(behaviour)) {
					Call(behaviour, "Update");
				}
			}
			// A coroutine started during this frame is due next frame at the earliest, so the list of the
			// frame's start serves.
			foreach (MonoBehaviour behaviour in behaviours) {
				foreach (Coroutine coroutine in behaviour.coroutines.ToArray()) {
					if (!behaviour.destroyed && behaviour.gameObject.activeInHierarchy
						&& frame >= coroutine.resumeFrame && time >= coroutine.resumeTime - 1e-6) {
						Step(behaviour, coroutine);
					}
				}
			}
			while (destroyQueue.Count > 0) {
				Object obj = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(obj);
			}
			if (levelToLoad != null) {
				string level = levelToLoad;
				levelToLoad = null;
				LoadLevel(level);
			}
		}

		/// <summary>
		/// Frames for that many seconds at the fixed frame rate.
		/// </summary>
		public static void Run(float seconds)
		{
			for (int frames = (int)Math.Round(seconds * FrameRate); frames > 0; frames--) {
				Frame();
			}
		}

		/// <summary>
		/// A tap at a point of the screen: the button goes down in one frame and up in the next.
		/// </summary>
		public static void Tap(Vector2 point)
		{
			Press(point);
			Release();
		}

		/// <summary>
		/// A frame in which the button goes down at the point.
		/// </summary>
		public static void Press(Vector2 point)
		{
			Input.mousePosition = point;
			mouseDown = true;
			Frame();
			mouseDown = false;
		}

		/// <summary>
		/// A frame in which the button comes up.
		/// </summary>
		public static void Release()
		{
			mouseUp = true;
			Frame();
			mouseUp = false;
		}

		/// <summary>
		/// The app goes to the background (true) or comes back (false).
		/// </summary>
		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour behaviour in Behaviours(null, true)) {
				Call(behaviour, "OnApplicationPause", paused);
			}
		}

		/// <summary>
		/// The app quits: OnApplicationQuit, then the PlayerPrefs are saved.
		/// </summary>
		public static void Quit()
		{
			foreach (MonoBehaviour behaviour in Behaviours(null, true)) {
				Call(behaviour, "OnApplicationQuit");
			}
			PlayerPrefs.Save();
		}

		/// <summary>
		/// The active objects of the scene, each before its children.
		/// </summary>
		public static IEnumerable<GameObject> Objects
		{
			get {
				Stack<GameObject> stack = new Stack<GameObject>(roots.AsEnumerable().Reverse());
				while (stack.Count > 0) {
					GameObject gameObject = stack.Pop();
					if (!gameObject.active) {
						continue;
					}
					yield return gameObject;
					for (int i = gameObject.transform.children.Count - 1; i >= 0; i--) {
						stack.Push(gameObject.transform.children[i].gameObject);
					}
				}
			}
		}

		internal static List<MonoBehaviour> Behaviours(GameObject root, bool activeOnly)
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			IEnumerable<GameObject> objects = root == null ? Objects.ToList() : Tree(root);
			foreach (GameObject gameObject in objects) {
				if (!activeOnly || gameObject.activeInHierarchy) {
					behaviours.AddRange(gameObject.components.OfType<MonoBehaviour>());
				}
			}
			return behaviours;
		}

		static IEnumerable<GameObject> Tree(GameObject root)
		{
			yield return root;
			foreach (Transform child in root.transform.children.ToArray()) {
				foreach (GameObject gameObject in Tree(child.gameObject)) {
					yield return gameObject;
				}
			}
		}

		static bool Runs(MonoBehaviour behaviour)
		{
			return !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		static bool InScene(GameObject gameObject)
		{
			Transform transform = gameObject.transform;
			while (transform.parent != null) {
				transform = transform.parent;
			}
			return !transform.gameObject.prefab && !transform.gameObject.destroyed;
		}

		internal static T FindComponent<T>() where T : Component
		{
			foreach (GameObject gameObject in Objects) {
				T component = gameObject.GetComponent<T>();
				if (component != null) {
					return component;
				}
			}
			return null;
		}

		/// <summary>
		/// Calls a method by name, private too, as Unity calls its messages; what it throws is logged.
		/// </summary>
		internal static void Call(object target, string methodName, params object[] args)
		{
			(Type, string) key = (target.GetType(), methodName);
			if (!methods.TryGetValue(key, out MethodInfo method)) {
				method = key.Item1.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null && method.GetParameters().Length != args.Length) {
					method = null;
				}
				methods[key] = method;
			}
			if (method == null) {
				return;
			}
			try {
				method.Invoke(target, args);
			} catch (TargetInvocationException e) {
				Debug.LogException(e.InnerException);
			}
		}

		internal static void Step(MonoBehaviour behaviour, Coroutine coroutine)
		{
			bool running;
			try {
				running = coroutine.routine.MoveNext();
			} catch (Exception e) {
				Debug.LogException(e);
				running = false;
			}
			if (!running) {
				behaviour.coroutines.Remove(coroutine);
				return;
			}
			WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.resumeFrame = frame + 1;
			coroutine.resumeTime = wait == null ? 0 : time + wait.seconds;
		}

		static void Awake(MonoBehaviour behaviour)
		{
			if (!behaviour.awoken) {
				behaviour.awoken = true;
				Call(behaviour, "Awake");
			}
		}

		/// <summary>
		/// A component added while a scene is built wakes with the scene; one added during play, at once.
		/// </summary>
		internal static void Added(Component component)
		{
			if (component is MonoBehaviour behaviour) {
				if (awakeQueue != null) {
					awakeQueue.Add(behaviour);
				} else if (InScene(component.gameObject) && component.gameObject.activeInHierarchy) {
					Awake(behaviour);
				}
			}
		}

		internal static void AwakeTree(GameObject gameObject)
		{
			if (awakeQueue == null && InScene(gameObject)) {
				foreach (MonoBehaviour behaviour in Behaviours(gameObject, true)) {
					Awake(behaviour);
				}
			}
		}

		/// <summary>
		/// A copy of the object and its children with each component's field values, named
		/// original.name + "(Clone)"; references into the copied tree point at the copy.
		/// </summary>
		internal static GameObject Clone(GameObject original, Vector3? position)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject clone = Copy(original, null, copies);
			clone.name = original.name + "(Clone)";
			if (position.HasValue) {
				clone.transform.position = position.Value;
			}
			foreach (KeyValuePair<Object, Object> pair in copies) {
				if (pair.Key is Component && !(pair.Key is Transform)) {
					for (Type type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType) {
						foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
							if (!field.IsDefined(typeof(NonSerializedAttribute), false)) {
								object value = field.GetValue(pair.Key);
								if (value is Object reference && copies.TryGetValue(reference, out Object copy)) {
									value = copy;
								}
								field.SetValue(pair.Value, value);
							}
						}
					}
				}
			}
			foreach (Object copy in copies.Values) {
				if (copy is MonoBehaviour) {
					Added((Component)copy);
				}
			}
			return clone;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(original.name) { active = original.active };
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.eulerAngles = original.transform.eulerAngles;
			if (parent != null) {
				copy.transform.SetParent(parent, false);
			}
			foreach (Component component in original.components) {
				if (!(component is Transform)) {
					Component added = (Component)Activator.CreateInstance(component.GetType(), true);
					added.gameObject = copy;
					copy.components.Add(added);
					copies[component] = added;
				}
			}
			foreach (Transform child in original.transform.children) {
				Copy(child.gameObject, copy.transform, copies);
			}
			return copy;
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) {
				return;
			}
			if (obj is GameObject gameObject) {
				foreach (GameObject part in Tree(gameObject).ToList()) {
					foreach (Component component in part.components.ToArray()) {
						DestroyNow(component);
					}
					part.destroyed = true;
				}
				if (gameObject.transform.parent == null) {
					roots.Remove(gameObject);
				} else {
					gameObject.transform.parent.children.Remove(gameObject.transform);
				}
				return;
			}
			Component destroyed = (Component)obj;
			if (destroyed is MonoBehaviour behaviour) {
				behaviour.StopAllCoroutines();
				if (behaviour.awoken) {
					Call(behaviour, "OnDestroy");
				}
			}
			destroyed.destroyed = true;
			if (!(destroyed is Transform)) {
				destroyed.gameObject.components.Remove(destroyed);
			}
		}
	}
}
