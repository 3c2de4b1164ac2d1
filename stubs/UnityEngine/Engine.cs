// Stand-in for the Unity engine, not the engine itself: the frame loop, coroutines, time, input,
// level loads, random numbers and PlayerPrefs. Engine is the host's part: the example and the
// tests build the scenes in code and run frames through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static double now;
		static int frameCount;
		internal static int levelToLoad = -1;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double wakeAt;
			public int frame;
		}

		// One frame: wake and start, FixedUpdate, Update, coroutines, LateUpdate, destroys, level load.
		public static void Frame(float dt)
		{
			now += dt;
			Time.deltaTime = dt;
			frameCount++;
			Input.down = Input.next;
			Input.next = new HashSet<string>();
			for (bool fresh = true; fresh;)
			{
				fresh = false;
				foreach (MonoBehaviour b in Live()) Wake(b);
				foreach (MonoBehaviour b in Live())
					if (!b.started && b.enabled)
					{
						b.started = fresh = true;
						Call(b, "Start", null);
					}
			}
			Each("FixedUpdate");
			Each("Update");
			foreach (Routine r in routines.ToArray())
				if (r.owner.Dead) routines.Remove(r);
				else if (r.frame < frameCount && now >= r.wakeAt - 1e-6)
				{
					routines.Remove(r);
					Step(r);
				}
			Each("LateUpdate");
			foreach (Object o in doomed.ToArray()) Kill(o);
			doomed.Clear();
			if (levelToLoad >= 0)
			{
				foreach (GameObject go in scene.ToArray())
					if (go.transform.up == null && !go.kept) Kill(go);
				Application.loadedLevel = levelToLoad;
				levelToLoad = -1;
			}
			Input.down.Clear();
		}

		public static void Run(float seconds)
		{
			for (double end = now + seconds - 1e-6; now < end;) Frame(1f / 60);
		}

		public static void Press(string key) { Input.next.Add(key); }

		// Takes go and its children out of the scene: it serves only as Instantiate's original.
		public static void Prefab(GameObject go)
		{
			scene.Remove(go);
			foreach (Transform child in go.transform.children) Prefab(child.gameObject);
		}

		public static void Reset()
		{
			scene.Clear();
			doomed.Clear();
			routines.Clear();
			now = 0;
			frameCount = 0;
			levelToLoad = -1;
			Application.loadedLevel = 0;
			Input.next.Clear();
		}

		static List<MonoBehaviour> Live()
		{
			return scene.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour b in Live())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy) Call(b, method, null);
		}

		static void Kill(Object o)
		{
			if (o is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
				go.transform.up?.children.Remove(go.transform);
				scene.Remove(go);
			}
			o.destroyed = true;
		}

		internal static void Wake(MonoBehaviour b)
		{
			if (b.awake) return;
			b.awake = true;
			Call(b, "Awake", null);
		}

		// Calls the named method, public or private, with the value when it takes one parameter.
		internal static void Call(MonoBehaviour b, string name, object value)
		{
			Type type = b.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo m))
				methods[(type, name)] = m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length < 2);
			if (m == null) return;
			object result = m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
			if (result is IEnumerator routine) b.StartCoroutine(routine);
		}

		// Runs a coroutine up to its next yield and queues it for the frame it waits for.
		internal static void Step(Routine r)
		{
			if (!r.body.MoveNext()) return;
			r.frame = frameCount;
			r.wakeAt = r.body.Current is WaitForSeconds w ? now + w.seconds : 0;
			routines.Add(r);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float time { get { return (float)Engine.now; } }
		public static float deltaTime { get; internal set; }
	}

	public static class Input
	{
		internal static HashSet<string> down = new HashSet<string>(), next = new HashSet<string>();
		public static bool GetKeyDown(string key) { return down.Contains(key); }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(int level) { Engine.levelToLoad = level; }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		// Both ends may come.
		public static float Range(float min, float max) { return min + (max - min) * random.Next(0x1000001) / 0x1000000; }

		// The upper end is excluded.
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	// Ints kept in memory; Save writes them to a file in the current folder, read back on first use.
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs
		{
			get
			{
				if (prefs == null)
				{
					prefs = new Dictionary<string, int>();
					if (File.Exists(FileName))
						foreach (string[] pair in File.ReadAllLines(FileName).Select(line => line.Split('=')))
							prefs[pair[0]] = int.Parse(pair[1]);
				}
				return prefs;
			}
		}

		public static int GetInt(string key) { return Prefs.GetValueOrDefault(key); }
		public static void SetInt(string key, int value) { Prefs[key] = value; }
		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static void DeleteAll() { Prefs.Clear(); }
		public static void Save() { File.WriteAllLines(FileName, Prefs.Select(p => p.Key + "=" + p.Value)); }
	}
}
