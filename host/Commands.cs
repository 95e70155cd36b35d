using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>The player's side of the host: each typed command, and the frames it runs.</summary>
public static class Commands
{
	public const string Help = @"commands:
  wait SECONDS                        run the game for that long
  call OBJECT COMPONENT.METHOD [ARG]  what a button or an event of the scene does (ARG: a number, a word, or an object)
  click OBJECT                        press the UI button on OBJECT, if it is shown
  key NAME                            press a key for one frame (escape)
  aim OBJECT                          turn the player's gun camera toward OBJECT
  mouse X Y                           click the mouse at X,Y
  drag X1 Y1 X2 Y2 SECONDS            hold the mouse from X1,Y1 to X2,Y2
  touch X1 Y1 X2 Y2 SECONDS           move one finger from X1,Y1 to X2,Y2
  pinch AX AY BX BY AX2 AY2 BX2 BY2 SECONDS  move two fingers from A,B to A2,B2
  set CLASS.FIELD VALUE               set a static field of the game
  show [OBJECT]                       the scene, or one object
  prefs                               the saved PlayerPrefs";

	static readonly CultureInfo C = CultureInfo.InvariantCulture;

	public static void Run(string line)
	{
		var a = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToArray();
		if (a.Length == 0 || a[0].StartsWith("#")) return;
		try
		{
			switch (a[0])
			{
				case "wait": Wait(F(a[1])); break;
				case "call": Call(Find(a[1]), a[2], a.Length > 3 ? a[3] : null); Frame(); break;
				case "click":
					var button = Find(a[1]).GetComponent<Button>();
					if (!button.isActiveAndEnabled) throw new ArgumentException(a[1] + " is hidden, and a hidden button can't be pressed");
					button.onClick.Invoke();
					Frame();
					break;
				case "key":
					var k = Input.Key(a[1]);
					Frame(() => Input.keysDown.Add(k));
					Frame(() => Input.keysUp.Add(k));
					break;
				case "aim": Aim(Find(a[1])); break;
				case "mouse": Drag(F(a[1]), F(a[2]), F(a[1]), F(a[2]), 0); break;
				case "drag": Drag(F(a[1]), F(a[2]), F(a[3]), F(a[4]), F(a[5])); break;
				case "touch": Fingers(F(a[5]), new Vector2(F(a[1]), F(a[2])), new Vector2(F(a[3]), F(a[4]))); break;
				case "pinch":
					Fingers(F(a[9]), new Vector2(F(a[1]), F(a[2])), new Vector2(F(a[5]), F(a[6])), new Vector2(F(a[3]), F(a[4])), new Vector2(F(a[7]), F(a[8])));
					break;
				case "set": Set(a[1], a[2]); break;
				case "show": Engine.Log((a.Length > 1 ? Show(Find(a[1]), 0, true) : Show()).TrimEnd()); break;
				case "prefs": Engine.Log(string.Join("\n", PlayerPrefs.All.Select(p => $"{p.Key} = {Convert.ToString(p.Value, C)}"))); break;
				default: Engine.Log("unknown command: " + a[0] + "\n" + Help); break;
			}
		}
		catch (Exception e) when (!(e is TargetInvocationException))
		{
			Engine.Log($"cannot {line}: {e.Message}");
		}
	}

	static float F(string s) => float.Parse(s, C);

	/// <summary>Runs a frame with that input; a scene loaded in it gets its first frame too, as before any input.</summary>
	public static void Frame(Action input = null)
	{
		if (Engine.quit) return;
		Input.NextFrame();
		input?.Invoke();
		int loads = Engine.loads;
		Engine.Frame();
		if (Engine.loads != loads) Engine.Frame();
	}

	public static void Wait(float seconds)
	{
		for (int i = Math.Max(1, (int)Math.Round(seconds / Engine.Step)); i > 0 && !Engine.quit; i--) Frame();
	}

	/// <summary>The active object of that name, else an inactive one.</summary>
	public static GameObject Find(string name) =>
		GameObject.Find(name) ?? Engine.Objects.FirstOrDefault(g => g.name == name) ?? throw new ArgumentException("no object " + name);

	static void Call(GameObject g, string target, string arg)
	{
		var parts = target.Split('.');
		var c = g.GetComponent(parts[0]) ?? throw new ArgumentException($"{g.name} has no {parts[0]}");
		var m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			.FirstOrDefault(x => x.Name == parts[1] && x.GetParameters().Length == (arg == null ? 0 : 1)) ?? throw new ArgumentException($"{parts[0]} has no {parts[1]}");
		object[] args = arg == null ? null : new[] { Value(m.GetParameters()[0].ParameterType, arg) };
		try { m.Invoke(c, args); }
		catch (TargetInvocationException e) { Engine.Report(e.InnerException, target); }
	}

	static object Value(Type t, string s) =>
		typeof(Component).IsAssignableFrom(t) ? Find(s).GetComponent(t)
		: t == typeof(GameObject) ? Find(s)
		: t == typeof(string) ? s
		: Convert.ChangeType(s, t, C);

	static void Set(string target, string value)
	{
		int dot = target.LastIndexOf('.');
		var type = typeof(UserInterface).Assembly.GetType(target.Substring(0, dot)) ?? throw new ArgumentException("no class " + target.Substring(0, dot));
		var f = type.GetField(target.Substring(dot + 1), BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic) ?? throw new ArgumentException("no field " + target);
		f.SetValue(null, Value(f.FieldType, value));
	}

	static void Aim(GameObject g)
	{
		var box = g.GetComponent<BoxCollider>();
		UnityEngine.Object.FindObjectOfType<Gun>().NormalCamera.transform.LookAt(box ? g.transform.TransformPoint(box.center) : g.transform.position);
	}

	static void Drag(float x1, float y1, float x2, float y2, float seconds)
	{
		int n = Math.Max(2, (int)Math.Round(seconds / Engine.Step) + 1);
		for (int i = 0; i < n; i++)
		{
			int f = i;
			Frame(() =>
			{
				Input.mousePosition = new Vector3(x1 + (x2 - x1) * f / (n - 1), y1 + (y2 - y1) * f / (n - 1), 0);
				Input.mouseHeld[0] = f < n - 1;
				if (f == 0) Input.mouseDown[0] = true;
				if (f == n - 1) Input.mouseUp[0] = true;
			});
		}
	}

	/// <summary>Fingers given as start and end pairs; as in Unity, a touch begins with no movement.</summary>
	static void Fingers(float seconds, params Vector2[] ends)
	{
		int n = Math.Max(2, (int)Math.Round(seconds / Engine.Step) + 1);
		for (int i = 0; i < n; i++)
		{
			Input.touches.Clear();
			for (int k = 0; k < ends.Length; k += 2)
			{
				Vector2 step = (ends[k + 1] - ends[k]) / (n - 1);
				Input.touches.Add(new Touch
				{
					position = ends[k] + step * i,
					deltaPosition = i == 0 ? default : step,
					phase = i == 0 ? TouchPhase.Began : i == n - 1 ? TouchPhase.Ended : TouchPhase.Moved
				});
			}
			Frame();
		}
		Input.touches.Clear();
		Frame();
	}

	static string Show()
	{
		var sb = new StringBuilder($"scene {Application.loadedLevelName}, time {Time.time:F2}, time scale {Time.timeScale:F2}\n");
		foreach (var g in Engine.Objects.Where(g => g.transform.parent == null && g.activeSelf)) sb.Append(Show(g, 0, false));
		if (GUI.drawn.Count > 0) sb.Append("GUI: " + string.Join(", ", GUI.drawn.Select(t => t.name)) + "\n");
		return sb.ToString().TrimEnd();
	}

	static string Show(GameObject g, int depth, bool all)
	{
		var sb = new StringBuilder(new string(' ', depth * 2) + g.name + (g.activeSelf ? "" : " (inactive)"));
		if (g.tag != "Untagged") sb.Append(" #" + g.tag);
		if (g.transform.position != Vector3.zero) sb.Append(" at " + g.transform.position);
		var parts = g.GetComponents<Component>().Where(c => !(c is Transform)).Select(Describe).ToList();
		if (parts.Count > 0) sb.Append(" [" + string.Join(", ", parts) + "]");
		sb.Append('\n');
		foreach (Transform t in g.transform)
			if (all || t.gameObject.activeSelf) sb.Append(Show(t.gameObject, depth + 1, all));
		return sb.ToString();
	}

	static string Describe(Component c)
	{
		string d = c.GetType().Name;
		if (c is Behaviour b && !b.enabled || c is Renderer r && !r.enabled || c is Collider k && !k.enabled) d = "-" + d;
		switch (c)
		{
			case Text t: return $"{d} \"{t.text}\"" + (t.color != Color.white ? " " + t.color : "");
			case Image i: return d + (i.fillAmount < 1 ? $" fill {i.fillAmount:F3}" : "") + (i.color != Color.white ? " " + i.color : "") + (i.sprite ? " " + i.sprite.name : "");
			case Slider s: return $"{d} {s.value:F2}";
			case AudioSource a: return $"{d} volume {a.volume:F2}";
			case Camera cam: return $"{d} fov {cam.fieldOfView:F0}";
			case Animation an: return an.playing != null ? $"{d} {an.playing}" : d;
			case LineRenderer l: return $"{d} {string.Join(" ", l.positions)}";
			case MeshFilter mf: return mf.sharedMesh ? $"{d} {mf.sharedMesh.vertices.Length} vertices" : d;
			default: return d;
		}
	}
}
