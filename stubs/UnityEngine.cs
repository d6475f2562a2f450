// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.Events,
// UnityEngine.SceneManagement): the members the game's scripts use, run by a frame loop that the
// host drives one frame at a time. No rendering, no sound, no window.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Reflection.Emit;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;
		public virtual string name { get => objectName; set => objectName = value; }
		public static implicit operator bool(Object o) => o is not null && !o.destroyed;
		public override string ToString() => name;
		public static void Destroy(Object o) => Engine.doomed.Add(o);
		public static void DontDestroyOnLoad(Object o) => ((o as GameObject) ?? ((Component)o).gameObject).keep = true;
		public static T FindObjectOfType<T>() => Engine.Live<T>().FirstOrDefault();

		/// <summary>Copies the object, its components and children; the copy wakes at once.</summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			var source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var copy = source.Copy(null);
			copy.name = source.name + "(Clone)";
			Engine.Wake(copy);
			return original is GameObject ? (T)(Object)copy : (T)(Object)copy.components[source.components.IndexOf((Component)(Object)original)];
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool keep;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			components.Add(types.Contains(typeof(RectTransform)) ? new RectTransform { gameObject = this } : new Transform { gameObject = this });
			Engine.objects.Add(this);
			foreach (var type in types.Where(t => t != typeof(RectTransform)))
				AddComponent(type);
		}

		public GameObject gameObject => this;
		public Transform transform => (Transform)components[0];
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			// Switching an object off calls no OnDisable, although Unity would call it. Only
			// switching an object on wakes its behaviours.
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy)
				Engine.Wake(this);
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b && activeInHierarchy)
				Engine.Activate(b);
			return c;
		}

		/// <summary>
		/// Only an exact name matches here, while Unity's Find also accepts a hierarchy path such
		/// as Parent/Child.
		/// </summary>
		public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);
		/// <summary>
		/// A message that no behaviour answers is ignored silently, whereas Unity's SendMessage
		/// logs an error for a missing receiver by default.
		/// </summary>
		public void SendMessage(string methodName, object value) => Engine.Send(this, methodName, value);

		internal GameObject Copy(Transform parent)
		{
			var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			copy.components.Clear();
			foreach (var c in components)
			{
				// MemberwiseClone is shallow, so a cloned behaviour's fields still point at the
				// original's objects, arrays and lists. Unity instead redirects references inside
				// the cloned hierarchy to the copies and copies serialized arrays.
				var clone = c.Clone();
				clone.gameObject = copy;
				if (clone is Transform t)
					t.children = new List<Transform>();
				if (clone is MonoBehaviour b)
					b.awoken = b.started = false;
				copy.components.Add(clone);
			}
			copy.transform.SetParent(parent, false);
			foreach (var child in transform.children)
				child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>() =>
			transform.Tree().Where(t => t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();
		internal Component Clone() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
		public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.behaviour == this && i.method == methodName);
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(this, routine);
			return new Coroutine();
		}
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class HideInInspector : Attribute { }

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			// Parent scale plays no part in position or InverseTransformPoint here, unlike in
			// Unity, which applies the parents' scale.
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}
		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;
		public Transform parent => parentTransform;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform p, bool worldPositionStays)
		{
			var (pos, rot) = (position, rotation);
			parentTransform?.children.Remove(this);
			parentTransform = p;
			p?.children.Add(this);
			if (worldPositionStays)
				(position, rotation) = (pos, rot);
		}

		public void LookAt(Transform target) => LookAt(target.position);
		public void LookAt(Vector3 point)
		{
			if ((point - position).magnitude > 1e-5f)
				rotation = Quaternion.LookRotation(point - position);
		}
		public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
		public Vector3 InverseTransformPoint(Vector3 point) => Quaternion.Inverse(rotation) * (point - position);
		internal IEnumerable<Transform> Tree() => children.ToList().SelectMany(c => c.Tree()).Prepend(this);
	}

	public class RectTransform : Transform { }

	/// <summary>The host's side of the engine: scenes, the frame loop and a fresh start.</summary>
	public static class Engine
	{
		const float FrameTime = 1f / 30;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		internal static List<(MonoBehaviour behaviour, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static List<(MonoBehaviour behaviour, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
		static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static int scene = -1;
		internal static int? pending;
		static bool loading;
		public static bool quit;
		/// <summary>How many scenes have loaded since the launch.</summary>
		public static int loads;

		public static IEnumerable<GameObject> Objects => objects;
		public static void Register(int buildIndex, Action build) => scenes[buildIndex] = build;

		/// <summary>Puts every static of the assembly back to its first value, as a new process has it.</summary>
		public static void ResetStatics(Assembly assembly)
		{
			foreach (var type in assembly.GetTypes().Where(t => !t.Name.StartsWith("<") && !t.IsGenericTypeDefinition))
			{
				foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
					f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
				if (type.TypeInitializer == null)
					continue;
				var rerun = new DynamicMethod("Rerun", null, Type.EmptyTypes, type.Module, true);
				var il = rerun.GetILGenerator();
				il.Emit(OpCodes.Call, type.TypeInitializer);
				il.Emit(OpCodes.Ret);
				rerun.Invoke(null, null);
			}
		}

		public static void Reset() => ResetStatics(typeof(Engine).Assembly);

		internal static IEnumerable<GameObject> Live() => objects.Where(g => g.activeInHierarchy).ToList();
		internal static List<T> Live<T>() => Live().SelectMany(g => g.components).OfType<T>().ToList();

		public static void Frame()
		{
			if (pending is int next)
				Load(next);
			// Every frame advances exactly 1/30 s times timeScale, whereas Unity's deltaTime
			// measures the real frame.
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			var live = Live<MonoBehaviour>();
			foreach (var b in live.Where(b => !b.started))
				if (Runs(b)) { b.started = true; Call(b, "Start"); }
			// FixedUpdate and LateUpdate are never called here, unlike in Unity.
			foreach (var b in live.Where(b => b.started))
				if (Runs(b)) Call(b, "Update");
			foreach (var i in invokes.Where(i => i.at <= Time.time).ToList())
			{
				invokes.Remove(i);
				if (!i.behaviour.destroyed) Call(i.behaviour, i.method);
			}
			foreach (var r in routines.Where(r => r.at <= Time.time).ToList())
			{
				routines.Remove(r);
				// A coroutine whose behaviour is disabled is dropped for good here, while Unity
				// keeps coroutines running on a disabled behaviour.
				if (Runs(r.behaviour)) Resume(r.behaviour, r.routine);
			}
			LeanTween.Step();
			Physics.Step();
			foreach (var o in doomed.ToList())
				Kill(o);
			doomed.Clear();
		}

		static bool Runs(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

		static void Load(int index)
		{
			pending = null;
			foreach (var g in objects.Where(g => !g.keep && g.transform.parent == null).ToList())
				Kill(g);
			scene = index;
			loads++;
			Time.timeSinceLevelLoad = 0;
			int first = objects.Count;
			loading = true;
			scenes[index]();
			loading = false;
			var fresh = objects.Skip(first).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (var b in fresh)
				Call(b, "OnDrawGizmos");
			foreach (var b in fresh.Where(b => b.gameObject.activeInHierarchy))
				Activate(b);
		}

		internal static void Wake(GameObject g)
		{
			foreach (var t in g.transform.Tree().Where(t => t.gameObject.activeInHierarchy))
				foreach (var b in t.gameObject.components.OfType<MonoBehaviour>().ToList())
					Activate(b);
		}

		internal static void Activate(MonoBehaviour b)
		{
			if (loading)
				return;
			if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			if (b.enabled) Call(b, "OnEnable");
		}

		static void Kill(Object o)
		{
			o.destroyed = true;
			if (o is Component c)
				c.gameObject.components.Remove(c);
			else if (o is GameObject g)
				foreach (var t in g.transform.Tree())
				{
					t.gameObject.destroyed = true;
					t.gameObject.components.ForEach(k => k.destroyed = true);
					objects.Remove(t.gameObject);
					if (t == g.transform) t.SetParent(null, false);
				}
		}

		static MethodInfo Method(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out var m))
				methods[(type, name)] = m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(x => x.Name == name);
			return m;
		}

		/// <summary>Calls a method by name, as Unity calls its messages; an exception is logged and the game goes on.</summary>
		static bool Call(MonoBehaviour b, string name, params object[] args)
		{
			var m = Method(b.GetType(), name);
			if (m == null || m.GetParameters().Length != args.Length)
				return false;
			try { m.Invoke(b, args); }
			catch (TargetInvocationException e) { Console.WriteLine("[exception] " + e.InnerException); }
			return true;
		}

		/// <summary>SendMessage: calls the method on every behaviour of the object, with or without its argument; counts the calls.</summary>
		public static int Send(GameObject g, string name, object value)
		{
			int calls = 0;
			foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
			{
				var m = Method(b.GetType(), name);
				if (m != null)
					calls += Call(b, name, m.GetParameters().Length == 0 || value == null ? new object[0] : new[] { Convert.ChangeType(value, m.GetParameters()[0].ParameterType) }) ? 1 : 0;
			}
			return calls;
		}

		internal static void Resume(MonoBehaviour b, IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((b, routine, routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0));
		}
	}

	public static class Time
	{
		public static float deltaTime, time, timeSinceLevelLoad;
		public static float timeScale = 1;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		/// <summary>
		/// Prefs live only in memory here, while Unity stores them on the device.
		/// </summary>
		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetString(string key, string value) => prefs[key] = value;
		public static void DeleteAll() => prefs.Clear();
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, IPhonePlayer, LinuxPlayer }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		static NetworkReachability? reachability;
		/// <summary>
		/// This always reports LinuxPlayer, while Unity reports the real platform.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
		/// <summary>The machine's own state unless a test has set it.</summary>
		public static NetworkReachability internetReachability
		{
			get => reachability ?? (NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable);
			set => reachability = value;
		}
		[Obsolete("Use SceneManager.GetActiveScene")]
		public static int loadedLevel => Engine.scene;
		public static void OpenURL(string url) => Console.WriteLine("[open] " + url);
		public static void Quit() { Engine.quit = true; Console.WriteLine("[quit]"); }
		[Obsolete("Use SceneManager.LoadScene")]
		public static void LoadLevel(int index) => Engine.pending = index;
	}

	public static class Input
	{
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		/// <summary>
		/// An axis that was never set reads 0, and a set axis comes back exactly, with none of
		/// Unity's smoothing. Unity throws for an axis missing from its input settings.
		/// </summary>
		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
		/// <summary>The host holds an axis at this value until it sets it again.</summary>
		public static void SetAxis(string axisName, float value) => axes[axisName] = value;
	}

	public static class Mathf
	{
		public static int RoundToInt(float f) => (int)Math.Round(f);
	}

	public static class Resources
	{
		/// <summary>Reads the Resources folder beside the game assembly: .txt as TextAsset, audio as AudioClip.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			var full = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", path);
			var dir = System.IO.Path.GetDirectoryName(full);
			var file = System.IO.Directory.Exists(dir) ? System.IO.Directory.GetFiles(dir, System.IO.Path.GetFileName(full) + ".*").FirstOrDefault() : null;
			if (file == null)
				return null;
			// Any type other than TextAsset and AudioClip gives null even when a file is found,
			// and the AudioClip holds no sound.
			Object asset = systemTypeInstance == typeof(TextAsset) ? new TextAsset(System.IO.File.ReadAllText(file)) : systemTypeInstance == typeof(AudioClip) ? new AudioClip() : null;
			if (asset != null)
				asset.name = System.IO.Path.GetFileNameWithoutExtension(file);
			return asset;
		}
	}

	public class TextAsset : Object
	{
		public string text;
		public TextAsset(string text) { this.text = text; }
		public override string ToString() => text;
	}

	public class AudioClip : Object { }
	public class Sprite : Object { }
	public enum AudioRolloffMode { Logarithmic, Linear }
	public class AudioSource : Behaviour
	{
		public AudioRolloffMode rolloffMode;
		public void PlayOneShot(AudioClip clip) { }
	}
	public static class AudioListener { public static float volume = 1; }

	public class Animation : Behaviour
	{
		public AnimationState clip = new AnimationState();
		public bool isPlaying;
		/// <summary>One clip an object: its state under the name asked for.</summary>
		public AnimationState this[string name] { get { clip.name = name; return clip; } }
		/// <summary>
		/// Play does not advance time, and isPlaying never turns false again, unlike Unity, where
		/// the clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
		public void CrossFade(string animation) { clip.name = animation; isPlaying = true; }
	}
	public class AnimationState
	{
		public string name;
		public float speed = 1, time, length = 1;
		public override string ToString() => $"{name} speed {speed} time {time}";
	}
	public class Animator : Behaviour
	{
		public string state;
		public void SetTrigger(string name) => state = name;
		public void SetFloat(string name, float value) => state = name + " " + value;
	}

	public class Camera : Behaviour { }
	public class Material
	{
		public Vector2 offset;
		public void SetTextureOffset(string name, Vector2 value) => offset = value;
		public override string ToString() => "offset " + offset;
	}
	public class Renderer : Component { public Material material = new Material(); }
	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[0];
		public int positionCount { get => positions.Length; set => Array.Resize(ref positions, value); }
		public void SetPosition(int index, Vector3 position) => positions[index] = position;
	}
	public static class Gizmos
	{
		public static Color color;
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}
	public static class GUI
	{
		/// <summary>
		/// This is always false, because no click ever reaches immediate-mode GUI here.
		/// </summary>
		public static bool Button(Rect position, string text) => false;
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public class UnityEvent
	{
		UnityAction listeners;
		public void AddListener(UnityAction call) => listeners += call;
		public void Invoke() => listeners?.Invoke();
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text = ""; }
	public class Image : Behaviour { public Sprite sprite; }
	public class Button : Behaviour
	{
		public bool interactable = true;
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene { public int buildIndex; }
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) => Engine.pending = sceneBuildIndex;
		public static Scene GetActiveScene() => new Scene { buildIndex = Engine.scene };
	}
}
