// Stand-in for Unity's engine modules: time, input, screen, PlayerPrefs, application and scene
// loading, logging, box physics, cameras, sound and animation (which write what they play),
// renderers and meshes, and the immediate-mode GUI (which records what it draws).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, unscaledTime, fixedDeltaTime = 0.02f;
		public static int frameCount;
		static float scale = 1;
		public static float timeScale { get => scale; set => scale = Mathf.Max(0, value); }
		internal static void Reset() { time = deltaTime = unscaledTime = 0; fixedDeltaTime = 0.02f; scale = 1; frameCount = 0; }
		internal static void Advance(float step)
		{
			frameCount++;
			unscaledTime += step;
			deltaTime = step * scale;
			time += deltaTime;
		}
	}

	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	/// <summary>Input for the current frame, set by the host before each frame.</summary>
	public static class Input
	{
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		public static readonly bool[] mouseHeld = new bool[3], mouseDown = new bool[3], mouseUp = new bool[3];
		public static Vector3 mousePosition;
		public static readonly List<Touch> touches = new List<Touch>();
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int i) => touches[i];
		public static KeyCode Key(string name) => Enum.TryParse(name, true, out KeyCode k) ? k : KeyCode.None;
		public static bool GetKeyDown(KeyCode k) => keysDown.Contains(k);
		/// <summary>
		/// An unknown key name maps to KeyCode.None and reads as not pressed in this stub, while
		/// Unity throws an ArgumentException.
		/// </summary>
		public static bool GetKeyDown(string name) => GetKeyDown(Key(name));
		public static bool GetKeyUp(KeyCode k) => keysUp.Contains(k);
		public static bool GetMouseButton(int b) => mouseHeld[b];
		public static bool GetMouseButtonDown(int b) => mouseDown[b];
		public static bool GetMouseButtonUp(int b) => mouseUp[b];
		/// <summary>Ends the one-frame events: key and button presses and releases.</summary>
		public static void NextFrame()
		{
			keysDown.Clear();
			keysUp.Clear();
			Array.Clear(mouseDown);
			Array.Clear(mouseUp);
		}
		internal static void Clear()
		{
			NextFrame();
			Array.Clear(mouseHeld);
			touches.Clear();
			mousePosition = Vector3.zero;
		}
	}

	public static class Screen
	{
		public static int width = 1280, height = 720, sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	/// <summary>Saved values; kept in the file at path (none: memory only).</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static string path;
		public static IEnumerable<KeyValuePair<string, object>> All => values.OrderBy(v => v.Key, StringComparer.Ordinal);
		public static int GetInt(string key, int def = 0) => values.TryGetValue(key, out var v) && v is int i ? i : def;
		public static float GetFloat(string key, float def = 0) => values.TryGetValue(key, out var v) && v is float f ? f : def;
		public static void SetInt(string key, int v) => values[key] = v;
		public static void SetFloat(string key, float v) => values[key] = v;
		internal static void Clear() { values.Clear(); path = null; }
		public static void Save()
		{
			if (path == null) return;
			File.WriteAllLines(path, values.Select(v => $"{v.Key}\t{(v.Value is int ? "int" : "float")}\t{Convert.ToString(v.Value, CultureInfo.InvariantCulture)}"));
		}
		public static void Load(string file)
		{
			path = file;
			values.Clear();
			if (!File.Exists(file)) return;
			foreach (var parts in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(p => p.Length == 3))
				values[parts[0]] = parts[1] == "int" ? int.Parse(parts[2], CultureInfo.InvariantCulture) : (object)float.Parse(parts[2], CultureInfo.InvariantCulture);
		}
	}

	public class AsyncOperation
	{
		internal string scene;
		public float progress;
		public bool isDone;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; } = "";
		public static void LoadLevel(string name)
		{
			if (Engine.SceneIndex(name) < 0) Engine.Error($"Level '{name}' (-1) couldn't be loaded because it has not been added to the build settings.");
			else Engine.pendingLoad = name;
		}
		public static void LoadLevel(int index) => LoadLevel(Engine.SceneName(index) ?? "#" + index);
		public static AsyncOperation LoadLevelAsync(string name)
		{
			var op = new AsyncOperation { scene = name };
			if (Engine.SceneIndex(name) < 0) LoadLevel(name);
			else Engine.loading = op;
			return op;
		}
		public static void Quit() { Engine.Log("application: quit"); Engine.quit = true; }
		/// <summary>
		/// Only logs the address; Unity opens it in the system's browser.
		/// </summary>
		public static void OpenURL(string url) => Engine.Log("open url: " + url);
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Log(message?.ToString() ?? "Null");
		/// <summary>
		/// Draws nothing, where Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform => collider?.transform;
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		internal bool live => enabled && !destroyed && gameObject.activeInHierarchy;
		internal virtual (Vector3 min, Vector3 max) Box => (transform.position, transform.position);
	}

	/// <summary>A box, kept axis-aligned in the world: the object's rotation is not applied.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero, size = Vector3.one;
		internal override (Vector3 min, Vector3 max) Box
		{
			get
			{
				Vector3 c = transform.TransformPoint(center), h = Vector3.Scale(size, transform.lossyScale) / 2;
				h = new Vector3(Mathf.Abs(h.x), Mathf.Abs(h.y), Mathf.Abs(h.z));
				return (c - h, c + h);
			}
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public bool isKinematic;
		Vector3 force;
		public void AddForce(Vector3 f) => force += f;
		internal void Move(float dt)
		{
			// No gravity or drag is applied, whereas Unity's Rigidbody falls under gravity by
			// default.
			if (!isKinematic) { velocity += force / mass * dt; transform.position += velocity * dt; }
			force = Vector3.zero;
		}
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = float.PositiveInfinity)
		{
			hit = default;
			Vector3 d = direction.normalized;
			float best = maxDistance;
			foreach (var c in Colliders())
			{
				var (min, max) = c.Box;
				float t0 = 0, t1 = float.PositiveInfinity;
				bool inside = true, miss = false;
				for (int a = 0; a < 3 && !miss; a++)
				{
					float o = a == 0 ? origin.x : a == 1 ? origin.y : origin.z, v = a == 0 ? d.x : a == 1 ? d.y : d.z;
					float lo = a == 0 ? min.x : a == 1 ? min.y : min.z, hi = a == 0 ? max.x : a == 1 ? max.y : max.z;
					if (o < lo || o > hi) inside = false;
					if (Mathf.Abs(v) < 1e-8f) { miss = o < lo || o > hi; continue; }
					float ta = (lo - o) / v, tb = (hi - o) / v;
					t0 = Mathf.Max(t0, Mathf.Min(ta, tb));
					t1 = Mathf.Min(t1, Mathf.Max(ta, tb));
					miss = t0 > t1;
				}
				if (miss || inside || t0 > best) continue;
				best = t0;
				hit = new RaycastHit { collider = c, point = origin + d * t0, distance = t0 };
			}
			return hit.collider != null;
		}

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit) => Raycast(start, end - start, out hit, (end - start).magnitude);

		static List<Collider> Colliders() => Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider>()).Where(c => c.live).ToList();

		internal static void Simulate(float dt)
		{
			foreach (var rb in Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Rigidbody>()).ToList()) rb.Move(dt);
			var cs = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < cs.Count; i++)
				for (int j = i + 1; j < cs.Count; j++)
				{
					Collider a = cs[i], b = cs[j];
					if (!Body(a) && !Body(b)) continue;
					var (amin, amax) = a.Box;
					var (bmin, bmax) = b.Box;
					if (amin.x > bmax.x || bmin.x > amax.x || amin.y > bmax.y || bmin.y > amax.y || amin.z > bmax.z || bmin.z > amax.z) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					// Only OnCollisionEnter is sent, once when a pair starts to overlap, with no
					// stay, exit or trigger messages; nothing pushes the boxes apart, unlike
					// Unity's physics.
					Hit(a, b);
					Hit(b, a);
				}
			touching = now;
		}

		static bool Body(Collider c) => c.GetComponentInParent<Rigidbody>() != null;

		static void Hit(Collider self, Collider other)
		{
			var col = new Collision { collider = other };
			foreach (var c in self.gameObject.GetComponents<MonoBehaviour>()) Engine.Send(c, "OnCollisionEnter", col);
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, orthographicSize = 5;
		public bool orthographic;
		public int pixelWidth => Screen.width;
		public int pixelHeight => Screen.height;
		public static Camera main => Engine.Objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float half = orthographic ? orthographicSize : Mathf.Abs(p.z) * MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			float k = half / (pixelHeight / 2f);
			return transform.position + transform.right * ((p.x - pixelWidth / 2f) * k) + transform.up * ((p.y - pixelHeight / 2f) * k) + transform.forward * p.z;
		}
	}

	public class AudioListener : Behaviour { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public AudioClip clip;
		public bool isPlaying;
		/// <summary>
		/// Plays no sound: it sets isPlaying and logs a line, and isPlaying stays true until Pause
		/// because no clip length is tracked, unlike Unity, where it turns false when the clip
		/// ends.
		/// </summary>
		public void Play() { isPlaying = true; Engine.Log($"sound: {name} plays {clip?.name ?? "its clip"} at volume {volume:F2}"); }
		public void Pause() { isPlaying = false; Engine.Log($"sound: {name} paused"); }
		public void PlayOneShot(AudioClip c) => PlayOneShot(c, 1);
		public void PlayOneShot(AudioClip c, float scale) => Engine.Log($"sound: {c?.name} at volume {volume * scale:F2}");
		public static void PlayClipAtPoint(AudioClip c, Vector3 position) => PlayClipAtPoint(c, position, 1);
		public static void PlayClipAtPoint(AudioClip c, Vector3 position, float volume) => Engine.Log($"sound: {c?.name} at volume {volume:F2}");
	}

	public class AnimationClip : Object { }

	public class AnimationState
	{
		public string name;
		public float speed = 1;
		public static implicit operator bool(AnimationState s) => s != null;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;
		public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { name = newName };
		public AnimationState this[string clip] => states.TryGetValue(clip, out var s) ? s : null;
		public bool Play(string clip)
		{
			if (!states.ContainsKey(clip)) { Engine.Log($"The animation state {clip} could not be played because it couldn't be found!"); return false; }
			playing = clip;
			Engine.Log($"animation: {name} plays {clip}");
			return true;
		}
		/// <summary>
		/// Switches at once, as Play does; Unity blends to the clip over a fade time.
		/// </summary>
		public void CrossFade(string clip) => Play(clip);
	}

	public class Material : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { }

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		internal List<int[]> submeshes = new List<int[]> { new int[0] };
		public int subMeshCount => submeshes.Count;
		public int[] GetTriangles(int submesh) => submeshes[submesh];
		public void SetTriangles(int[] triangles, int submesh)
		{
			while (submeshes.Count <= submesh) submeshes.Add(new int[0]);
			submeshes[submesh] = triangles;
		}
		public int[] triangles { get => submeshes.SelectMany(t => t).ToArray(); set => submeshes = new List<int[]> { value }; }
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		/// <summary>
		/// Returns the shared mesh itself, while Unity's mesh getter gives this filter its own copy
		/// on first access.
		/// </summary>
		public Mesh mesh { get => sharedMesh; set => sharedMesh = value; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = new Material[0];
		public Material material
		{
			// Returns the shared material; Unity's material getter hands back an instance made for
			// this renderer.
			get => sharedMaterials.FirstOrDefault();
			set => sharedMaterials = new[] { value };
		}
	}

	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[0];
		public float startWidth, endWidth;
		public bool useWorldSpace = true;
		public void SetVertexCount(int count) => Array.Resize(ref positions, count);
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetPosition(int index, Vector3 position) => positions[index] = position;
	}

	public static class GUI
	{
		/// <summary>The textures drawn in this frame's OnGUI.</summary>
		public static readonly List<Texture> drawn = new List<Texture>();
		public static void DrawTexture(Rect position, Texture image) => drawn.Add(image);
	}

	public static class GUIUtility
	{
		/// <summary>
		/// Does nothing here; Unity rotates the GUI matrix around the pivot for later drawing.
		/// </summary>
		public static void RotateAroundPivot(float angle, Vector2 pivot) { }
	}
}
