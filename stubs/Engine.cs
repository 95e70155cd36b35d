// Stand-in for the Unity engine's object model and player loop: objects, components, activation,
// Awake/OnEnable/Start/Update/FixedUpdate/LateUpdate/OnGUI messages, Invoke, coroutines, Destroy and
// scene loading. Engine is the host's handle on it: the scene registry, the frame step and the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		readonly int id = ++lastId;
		internal string _name = "";
		internal bool destroyed;
		public override int GetHashCode() => id;
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public virtual string name { get => _name; set => _name = value; }
		public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
		public static bool operator ==(Object a, Object b)
		{
			bool an = !a, bn = !b;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static void Destroy(Object o) => Destroy(o, 0);
		public static void Destroy(Object o, float t) { if (o) Engine.destroys.Add((o, Time.time + t)); }
		public static Object[] FindObjectsOfType(Type t)
		{
			var found = Engine.objects.Where(g => g && g.activeInHierarchy).SelectMany(g => g.comps).Where(t.IsInstanceOfType).ToArray();
			var arr = Array.CreateInstance(t, found.Length);
			Array.Copy(found, arr, found.Length);
			return (Object[])arr;
		}
		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectsOfType(typeof(T)).FirstOrDefault();
		public override string ToString() => name;
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		public Transform transform { get; }
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { go = this };
			comps.Add(transform);
			Engine.objects.Add(this);
		}
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public GameObject gameObject => this;

		/// <summary>
		/// Compares the whole name only; Unity's GameObject.Find also reads a name containing
		/// slashes as a path down the hierarchy, which here matches only an object literally named
		/// that way.
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g && g.name == name && g.activeInHierarchy);
		public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
		/// <summary>
		/// A tag that was never defined gives an empty array here, and so null from FindWithTag,
		/// unlike Unity, which throws for an undefined tag.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(g => g && g.tag == tag && g.activeInHierarchy).ToArray();

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			var tree = transform.Subtree().Select(t => t.gameObject).ToList();
			var was = tree.Select(g => g.activeInHierarchy).ToList();
			activeSelf = value;
			for (int i = 0; i < tree.Count; i++)
				if (was[i] != tree[i].activeInHierarchy) Engine.Activated(tree[i], !was[i]);
		}

		public Component AddComponent(Type t)
		{
			var c = (Component)Activator.CreateInstance(t);
			c.go = this;
			comps.Add(c);
			if (activeInHierarchy && !Engine.building) Engine.Wake(c);
			return c;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(string type) => AddComponent(Engine.TypeNamed(type));
		public Component GetComponent(Type t) => comps.FirstOrDefault(c => t.IsInstanceOfType(c) && !c.destroyed);
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(string type) => comps.FirstOrDefault(c => Engine.IsNamed(c.GetType(), type) && !c.destroyed);
		public T[] GetComponents<T>() => comps.Where(c => !c.destroyed).OfType<T>().ToArray();
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
			transform.Subtree().Where(t => includeInactive || t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.GetComponents<T>()).ToArray();
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public string tag { get => go.tag; set => go.tag = value; }
		public override string name { get => go.name; set => go.name = value; }
		public Component GetComponent(Type t) => go.GetComponent(t);
		public T GetComponent<T>() => go.GetComponent<T>();
		public Component GetComponent(string t) => go.GetComponent(t);
		public T[] GetComponents<T>() => go.GetComponents<T>();
		public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
		public T GetComponentInParent<T>()
		{
			for (var t = transform; t != null; t = t.parent)
				if (t.gameObject.activeInHierarchy && t.GetComponent<T>() is T c) return c;
			return default;
		}
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled
		{
			get => _enabled;
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (awoken && go.activeInHierarchy) Engine.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}
		public bool isActiveAndEnabled => _enabled && go.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string method, float time) => Engine.invokes.Add(new Engine.Call { mb = this, method = method, due = Time.time + time });
		public void InvokeRepeating(string method, float time, float repeat) =>
			Engine.invokes.Add(new Engine.Call { mb = this, method = method, due = Time.time + time, repeat = repeat });
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(co);
			Engine.Resume(co);
			return co;
		}
		public Coroutine StartCoroutine(string method) => StartCoroutine((IEnumerator)Engine.Method(GetType(), method, 0).Invoke(this, null));
		public void StopAllCoroutines() { foreach (var c in Engine.coroutines.Where(c => c.owner == this)) c.done = true; }
		public static void print(object message) => Debug.Log(message);
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float waitUntil;
		internal int frame = -1;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component, IEnumerable
	{
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		public Transform parent { get => _parent; set => SetParent(value); }
		public void SetParent(Transform p, bool worldPositionStays = true)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			_parent?.children.Remove(this);
			_parent = p;
			p?.children.Add(this);
			// Only position and rotation are restored; unlike Unity, localScale is left unchanged,
			// so lossyScale changes when the new parent is scaled.
			if (worldPositionStays) { position = pos; rotation = rot; }
		}
		public Transform root => _parent == null ? this : _parent.root;
		/// <summary>
		/// Searches direct children only and takes the name literally; Unity's Transform.Find also
		/// follows a slash-separated path to deeper descendants.
		/// </summary>
		public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);
		public Transform FindChild(string n) => Find(n);
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
		internal IEnumerable<Transform> Subtree() => new[] { this }.Concat(children.ToList().SelectMany(c => c.Subtree()));

		public Matrix4x4 localToWorldMatrix => _parent == null
			? Matrix4x4.TRS(localPosition, localRotation, localScale)
			: _parent.localToWorldMatrix * Matrix4x4.TRS(localPosition, localRotation, localScale);
		public Matrix4x4 worldToLocalMatrix => localToWorldMatrix.inverse;
		public Vector3 position
		{
			get => _parent == null ? localPosition : _parent.TransformPoint(localPosition);
			set => localPosition = _parent == null ? value : _parent.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => _parent == null ? localRotation : _parent.rotation * localRotation;
			set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 lossyScale => _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;
		public Vector3 TransformPoint(Vector3 p) => localToWorldMatrix.MultiplyPoint(p);
		public Vector3 InverseTransformPoint(Vector3 p) => worldToLocalMatrix.MultiplyPoint(p);
		public Vector3 TransformDirection(Vector3 d) => rotation * d;
		public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
		public void Rotate(Vector3 e) => Rotate(e.x, e.y, e.z);
		public void Translate(Vector3 v) => position += TransformDirection(v);
		public void LookAt(Transform t) => LookAt(t.position);
		public void LookAt(Vector3 p) { if (p != position) rotation = Quaternion.LookRotation(p - position); }
	}

	[AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string t) { } }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string m) { } }

	public static class Engine
	{
		public const float Step = 0.02f;
		internal class Call { public MonoBehaviour mb; public string method; public float due, repeat; }
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Call> invokes = new List<Call>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<(Object o, float due)> destroys = new List<(Object, float)>();
		internal static bool building;
		internal static string pendingLoad;
		internal static AsyncOperation loading;
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static readonly HashSet<(Component, string)> keepEmpty = new HashSet<(Component, string)>();
		static float fixedTime;

		public static TextWriter output = Console.Out;
		public static readonly List<string> lines = new List<string>();
		public static readonly List<string> errors = new List<string>();
		public static bool quit;
		public static int loads;

		public static void Log(string line) { lines.Add(line); output.WriteLine(line); }
		public static void Error(string line) { errors.Add(line); Log("error: " + line); }

		public static void AddScene(string name, Action build) => scenes.Add((name, build));
		internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);
		internal static string SceneName(int i) => i >= 0 && i < scenes.Count ? scenes[i].name : null;
		public static IEnumerable<GameObject> Objects => objects.Where(g => g);

		/// <summary>Leaves a public field of a game script empty, where a scene would have left it unset.</summary>
		public static void KeepEmpty(Component c, string field) => keepEmpty.Add((c, field));

		public static void Reset(int seed = 1)
		{
			Clear();
			Time.Reset();
			Input.Clear();
			PlayerPrefs.Clear();
			Random.rng = new System.Random(seed);
			pendingLoad = null;
			loading = null;
			quit = false;
			lines.Clear();
			errors.Clear();
		}

		static void Clear()
		{
			foreach (var g in objects.ToList()) Kill(g);
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			destroys.Clear();
			keepEmpty.Clear();
		}

		/// <summary>Clears the current scene and builds the named one, as a scene load does.</summary>
		public static void Load(string name)
		{
			int i = SceneIndex(name);
			if (i < 0) { Error($"Scene '{name}' couldn't be loaded because it has not been added to the build settings."); return; }
			Clear();
			Application.loadedLevel = i;
			Application.loadedLevelName = name;
			loads++;
			Log("scene: " + name);
			building = true;
			try { scenes[i].build(); }
			finally { building = false; }
			var all = objects.ToList();
			foreach (var c in all.SelectMany(g => g.comps.ToList())) FillFields(c);
			foreach (var g in all.Where(g => g.activeInHierarchy).ToList())
				foreach (var c in g.comps.ToList()) Wake(c);
		}

		internal static void Wake(Component c)
		{
			if (!c.awoken) { c.awoken = true; Send(c, "Awake"); }
			if (c is Behaviour b && b.enabled && !c.destroyed) Send(c, "OnEnable");
		}

		internal static void Activated(GameObject g, bool active)
		{
			if (!active) coroutines.ForEach(c => { if (c.owner.go == g) c.done = true; });
			foreach (var c in g.comps.ToList())
				if (active) Wake(c);
				else if (c is Behaviour b && b.enabled && c.awoken) Send(c, "OnDisable");
		}

		// A scene left public references to assets and UI unset: blank stand-ins named after the field.
		static void FillFields(Component c)
		{
			if (c.GetType().Assembly == typeof(Object).Assembly) return;
			foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (f.DeclaringType.Assembly == typeof(Object).Assembly || f.GetValue(c) != null || keepEmpty.Contains((c, f.Name))) continue;
				Type t = f.FieldType;
				object v = null;
				if (t == typeof(string)) v = "";
				else if (t.IsArray) v = Array.CreateInstance(t.GetElementType(), 0);
				else if (t == typeof(GameObject)) { var g = new GameObject(f.Name); g.SetActive(false); v = g; }
				else if (t == typeof(AudioSource) || t.Namespace == "UnityEngine.UI") v = new GameObject(f.Name).AddComponent(t);
				else if (t == typeof(AudioClip) || t == typeof(Sprite) || t == typeof(Texture2D) || t == typeof(Material) || t == typeof(AnimationClip))
				{ var o = (Object)Activator.CreateInstance(t); o.name = f.Name; v = o; }
				if (v != null) f.SetValue(c, v);
			}
		}

		/// <summary>Runs one frame of Step seconds.</summary>
		public static void Frame()
		{
			Time.Advance(Step);
			foreach (var c in Live().ToList())
				if (!c.started && c.isActiveAndEnabled) { c.started = true; Send(c, "Start"); }
			fixedTime += Time.deltaTime;
			float dt = Time.deltaTime;
			for (int n = 0; fixedTime >= Time.fixedDeltaTime && n < 50; n++)
			{
				fixedTime -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				SendAll("FixedUpdate");
				Physics.Simulate(Time.fixedDeltaTime);
			}
			if (fixedTime > Time.fixedDeltaTime) fixedTime = 0;
			Time.deltaTime = dt;
			SendAll("Update");
			foreach (var call in invokes.Where(c => c.due <= Time.time).OrderBy(c => c.due).ToList())
			{
				if (!invokes.Contains(call)) continue;
				if (!call.mb) { invokes.Remove(call); continue; }
				if (call.repeat > 0) call.due += call.repeat; else invokes.Remove(call);
				var m = Method(call.mb.GetType(), call.method, 0);
				if (m == null) Error($"Trying to Invoke method: {call.mb.GetType().Name}.{call.method} couldn't be called.");
				else Run(call.mb, m, null);
			}
			foreach (var co in coroutines.ToList())
				if (!co.done && co.frame != Time.frameCount && co.waitUntil <= Time.time) Resume(co);
			coroutines.RemoveAll(c => c.done);
			SendAll("LateUpdate");
			GUI.drawn.Clear();
			SendAll("OnGUI");
			EndFrame();
		}

		static void EndFrame()
		{
			foreach (var d in destroys.Where(d => d.due <= Time.time).ToList())
			{
				destroys.Remove(d);
				if (!d.o) continue;
				if (d.o is GameObject g) Kill(g);
				else if (d.o is Component c) { c.destroyed = true; c.go.comps.Remove(c); }
				else d.o.destroyed = true;
			}
			// An async load moves progress up by 0.1 at each frame end and switches scene once it
			// reaches 1; Unity's progress follows the actual loading work instead.
			if (loading != null && (loading.progress = Mathf.Min(1, loading.progress + 0.1f)) >= 1)
			{
				var op = loading;
				loading = null;
				pendingLoad = op.scene;
				op.isDone = true;
			}
			objects.RemoveAll(o => o.destroyed);
			if (pendingLoad != null) { string n = pendingLoad; pendingLoad = null; Load(n); }
		}

		static void Kill(GameObject g)
		{
			var tree = g.transform.Subtree().Select(t => t.gameObject).ToList();
			foreach (var x in tree.Where(x => x.activeInHierarchy).ToList())
				foreach (var c in x.comps.ToList()) if (c is Behaviour b && b.enabled && c.awoken) Send(c, "OnDisable");
			foreach (var x in tree)
			{
				x.destroyed = true;
				foreach (var c in x.comps) c.destroyed = true;
			}
			g.transform.parent?.children.Remove(g.transform);
			invokes.RemoveAll(c => !c.mb);
			coroutines.ForEach(c => { if (!c.owner) c.done = true; });
		}

		static IEnumerable<MonoBehaviour> Live() => objects.Where(g => g && g.activeInHierarchy).SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToList();

		static void SendAll(string message)
		{
			foreach (var c in Live())
				if (c.started && c.isActiveAndEnabled && !c.destroyed) Send(c, message);
		}

		internal static void Resume(Coroutine co)
		{
			co.frame = Time.frameCount;
			try { co.done = !co.routine.MoveNext(); }
			catch (Exception e) { Report(e, co.owner.GetType().Name + " coroutine"); co.done = true; return; }
			// Only WaitForSeconds delays a coroutine here; any other yielded value, including a
			// nested Coroutine, WaitForEndOfFrame or WaitForFixedUpdate, resumes it at the next
			// frame's coroutine pass, whereas Unity waits for the nested coroutine to finish or
			// for that point in the frame.
			co.waitUntil = co.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
		}

		internal static MethodInfo Method(Type t, string name, int args)
		{
			if (methods.TryGetValue((t, name, args), out var m)) return m;
			for (var k = t; k != null && m == null; k = k.BaseType)
				m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
			return methods[(t, name, args)] = m;
		}

		/// <summary>Sends a Unity message: calls the component's method of that name, if it has one.</summary>
		public static void Send(Component c, string message, params object[] args)
		{
			var m = Method(c.GetType(), message, args.Length);
			if (m != null) Run(c, m, args);
		}

		static void Run(object target, MethodInfo m, object[] args)
		{
			if (m == null) return;
			try { m.Invoke(target, args); }
			catch (TargetInvocationException e) { Report(e.InnerException, m.DeclaringType.Name + "." + m.Name); }
		}

		public static void Report(Exception e, string where) =>
			Error($"{e.GetType().Name} in {where}: {e.Message} {e.StackTrace?.Split('\n').FirstOrDefault()?.Trim()}");

		internal static Type TypeNamed(string name) => AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
			.First(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
		internal static bool IsNamed(Type t, string name)
		{
			for (; t != null; t = t.BaseType) if (t.Name == name) return true;
			return false;
		}
	}
}
