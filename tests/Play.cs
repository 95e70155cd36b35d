/*
 * Launches scenes through the host in the state a fresh start would have, and gives tests short
 * helpers for commands, time, lookups by name, PlayerPrefs and the host's log. Start restores the
 * static fields shared across tests, and because of that state parallel test runs are turned off
 * for the assembly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene through the host as a fresh launch would, and drives it with the host's commands.</summary>
static class Play
{
	/// <summary>
	/// Static field values captured on the first Start and written back on each later one, undoing
	/// what earlier tests changed.
	/// </summary>
	static Dictionary<FieldInfo, object> launch;

	public static void Start(string scene, Action before = null, bool menu2 = false)
	{
		Scenes.Register();
		// Every writable static field of each non-generic type in the game and host assemblies.
		var statics = new[] { typeof(UserInterface).Assembly, typeof(Engine).Assembly }.SelectMany(a => a.GetTypes()).Where(t => !t.ContainsGenericParameters)
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			.Where(f => !f.IsInitOnly && !f.IsLiteral && !f.FieldType.ContainsGenericParameters);
		if (launch == null) launch = statics.ToDictionary(f => f, f => f.GetValue(null));
		foreach (var kv in launch) kv.Key.SetValue(null, kv.Value);
		Engine.Reset();
		Engine.output = TextWriter.Null;
		Scenes.secondMenu = menu2;
		// Runs after the reset and before loading, so its settings are what the scene first reads.
		before?.Invoke();
		Engine.Load(scene);
		Engine.Frame();
	}

	public static void Do(params string[] commands) { foreach (var c in commands) Commands.Run(c); }
	public static void Wait(float seconds) => Commands.Wait(seconds);
	/// <summary>
	/// Steps one frame at a time until done returns true, failing once the given seconds of
	/// simulated time pass.
	/// </summary>
	public static void WaitFor(Func<bool> done, float seconds)
	{
		for (float t = 0; !done(); t += Engine.Step)
		{
			Assert.True(t < seconds, "timed out");
			Commands.Frame();
		}
	}
	public static GameObject Obj(string name) => Commands.Find(name);
	public static bool Shown(string name) => Obj(name).activeInHierarchy;
	public static T Get<T>(string name) => Obj(name).GetComponent<T>();
	public static string Text(string name) => Get<Text>(name).text;
	public static float Fill(string name) => Get<Image>(name).fillAmount;
	public static int Int(string key) => PlayerPrefs.GetInt(key);
	public static int Count(string line) => Engine.lines.Count(l => l.Contains(line));
	public static bool Logged(string line) => Count(line) > 0;
	public static void Shoot(string target) => Do("aim " + target, "click Fire");
	public static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
}
