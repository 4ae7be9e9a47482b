// Stand-in for the Unity engine: math, time, input, logging, saved settings, audio state, animation
// parameters, cameras and a sphere-only raycast, with only what the scripts call.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		// The upper bound is excluded, as in Unity's integer Range.
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum KeyCode { Escape, Z }

	public static class Input
	{
		internal static KeyCode[] down = new KeyCode[0];
		/// <summary>
		/// True only for keys handed to the current SceneManager.Frame call; Unity reads the real
		/// keyboard.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
	}

	// Writes to Player.log in the data folder, as a player build does.
	public static class Debug
	{
		public static void Log(object message) { SceneManager.log?.WriteLine(message); }
		/// <summary>
		/// Only logs, where Unity pauses the editor.
		/// </summary>
		public static void Break() { Log("Debug.Break"); }
	}

	// Kept in PlayerPrefs.txt in the data folder, written on Save.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();
		static string file;

		internal static void Load(string path)
		{
			file = path;
			values = File.Exists(path) ? File.ReadAllLines(path).Where(l => l.Contains('=')).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
		}
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void Save() { File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value)); }
	}

	public static class Application
	{
		public static event System.Action quitting;
		public static int loadedLevel { get { return SceneManager.current; } }
		public static string loadedLevelName { get { return SceneManager.GetSceneName(SceneManager.current); } }
		// The load happens at the end of the frame.
		public static void LoadLevel(int index) { SceneManager.pending = index; }
		public static void LoadLevel(string name) { SceneManager.pending = SceneManager.IndexOf(name); }
		public static void Quit() { Debug.Log("Application.Quit"); quitting?.Invoke(); }
		// Logged; no browser is opened.
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public class AudioClip : Object { }

	public static class AudioListener
	{
		public static bool pause;
	}

	// Keeps the playing and muted state only; no sound is made.
	public class AudioSource : Behaviour
	{
		public bool mute;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, int> integers = new Dictionary<string, int>();
		internal override void Copied() { base.Copied(); integers = new Dictionary<string, int>(integers); }
		public void SetInteger(string name, int value) { integers[name] = value; }
		public int GetInteger(string name) { return integers.TryGetValue(name, out int v) ? v : 0; }
	}

	public class Collider : Component { }

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera main { get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); } }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		// The nearest sphere collider that the ray meets; one that the ray starts inside is not seen.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			float length = (float)System.Math.Sqrt(Vector3.Dot(direction, direction));
			var dir = direction * (1 / length);
			foreach (var s in Object.FindObjectsOfType<SphereCollider>())
			{
				var to = s.transform.position - origin;
				float along = Vector3.Dot(to, dir), across = Vector3.Dot(to, to) - along * along, r2 = s.radius * s.radius;
				if (Vector3.Dot(to, to) <= r2 || across > r2) continue;
				float distance = along - (float)System.Math.Sqrt(r2 - across);
				if (distance >= 0 && distance < hitInfo.distance) hitInfo = new RaycastHit { collider = s, distance = distance };
			}
			return hitInfo.collider != null;
		}
	}
}
