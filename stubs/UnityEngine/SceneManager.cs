// Stand-in for Unity's scene loading and frame loop: the build list holds each scene's name and the code
// that builds it, and Frame runs one frame the way the engine does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> toDestroy = new List<Object>();
		internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		static List<(string name, Action build)> scenes = new List<(string, Action)>();
		static bool building;
		internal static int current, pending = -1;
		internal static StreamWriter log;

		public static string GetSceneName(int index) { return scenes[index].name; }
		internal static int IndexOf(string name) { return scenes.FindIndex(s => s.name == name); }

		// Starts afresh: every object gone, time at zero, PlayerPrefs and the log in dataFolder, then loads firstScene.
		public static void Boot(string dataFolder, List<(string name, Action build)> buildList, int firstScene)
		{
			foreach (var g in objects.ToList()) Remove(g);
			toDestroy.Clear();
			invokes.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			AudioListener.pause = false;
			Directory.CreateDirectory(dataFolder);
			log?.Dispose();
			log = new StreamWriter(Path.Combine(dataFolder, "Player.log"), true) { AutoFlush = true };
			PlayerPrefs.Load(Path.Combine(dataFolder, "PlayerPrefs.txt"));
			scenes = buildList;
			Load(firstScene);
		}

		static void Load(int index)
		{
			foreach (var g in objects.ToList())
			{
				var root = g.transform;
				while (root.parent != null) root = root.parent;
				if (!root.gameObject.kept) Remove(g);
			}
			current = index;
			building = true;
			try { scenes[index].build(); }
			finally { building = false; }
			foreach (var g in objects.ToList()) Awaken(g);
		}

		static void Remove(GameObject g)
		{
			g.destroyed = true;
			foreach (var c in g.components) c.destroyed = true;
			objects.Remove(g);
			foreach (var child in g.transform.children.ToList()) Remove(child.gameObject);
		}

		// Awake for every script not yet awake on an object active in the hierarchy, and below it.
		internal static void Awaken(GameObject g)
		{
			if (building || !g.activeInHierarchy) return;
			foreach (var b in g.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
			{
				b.awoken = true;
				Call(b, "Awake", null);
			}
			foreach (var child in g.transform.children.ToList()) Awaken(child.gameObject);
		}

		// Runs one frame of deltaTime seconds with the given keys down: Start, Update, due Invokes,
		// then the destroys and the scene load asked for during the frame.
		public static void Frame(float deltaTime, params KeyCode[] keys)
		{
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.down = keys;
			var live = Object.FindObjectsOfType<MonoBehaviour>().Where(Live).ToList();
			foreach (var b in live.Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start", null);
			}
			foreach (var b in live) if (Live(b)) Call(b, "Update", null);
			foreach (var i in invokes.Where(i => i.time <= Time.time).OrderBy(i => i.time).ToList())
			{
				invokes.Remove(i);
				if (!i.target.destroyed) Call(i.target, i.method, null);
			}
			Input.down = new KeyCode[0];
			foreach (var o in toDestroy.ToList())
			{
				if (o is GameObject g) Remove(g);
				else if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
			}
			toDestroy.Clear();
			if (pending >= 0)
			{
				int next = pending;
				pending = -1;
				Load(next);
			}
		}

		// Awake, enabled, not destroyed, on an object active in the hierarchy.
		static bool Live(MonoBehaviour b) { return b.enabled && b.awoken && !b.destroyed && b.gameObject.activeInHierarchy; }

		// Calls a script's method by name, as the engine does; an exception is logged and the frame goes on.
		internal static void Call(Behaviour target, string method, object value)
		{
			var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try { m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + target.GetType().Name + "." + method); }
		}
	}
}
