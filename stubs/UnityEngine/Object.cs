// Stand-in for the Unity engine: objects, components and behaviours, with only what the scripts call.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
		internal bool destroyed;

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		// As in Unity, a destroyed object compares equal to null and is false in a condition.
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Only a GameObject original is copied; Unity also takes a component, copying its whole
		/// object and returning the copy's component.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var map = new Dictionary<object, object>();
			var copy = Clone(original as GameObject, map);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var c in map.Values.OfType<Component>())
				foreach (var f in c.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
				{
					var v = f.GetValue(c);
					if (v != null && map.TryGetValue(v, out var mapped)) f.SetValue(c, mapped);
				}
			SceneManager.Awaken(copy);
			return copy as T;
		}

		static GameObject Clone(GameObject src, Dictionary<object, object> map)
		{
			var copy = new GameObject(src.name) { tag = src.tag, active = src.active };
			map[src] = copy;
			map[src.transform] = copy.transform;
			copy.transform.eulerAngles = src.transform.eulerAngles;
			copy.transform.localScale = src.transform.localScale;
			foreach (var c in src.components.Where(c => !(c is Transform)))
			{
				var cc = (Component)c.MemberwiseClone();
				cc.gameObject = copy;
				cc.Copied();
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (var child in src.transform.children)
			{
				var cg = Clone(child.gameObject, map);
				cg.transform.position = child.position;
				cg.transform.parent = copy.transform;
			}
			return copy;
		}

		public static void Destroy(Object o) { SceneManager.toDestroy.Add(o); }
		public static void DontDestroyOnLoad(Object o)
		{
			var t = o is GameObject g ? g.transform : ((Component)o).transform;
			while (t.parent != null) t = t.parent;
			t.gameObject.kept = true;
		}
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return SceneManager.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}
		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, kept;
		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			SceneManager.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
			// No OnEnable or OnDisable is sent, where Unity sends them to the object's enabled
			// scripts.
			if (value) SceneManager.Awaken(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			SceneManager.Awaken(this);
			return c;
		}

		public T GetComponent<T>() { return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault(); }

		// Like Unity's, only objects active in the hierarchy are searched.
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy) return default(T);
			var found = GetComponent<T>();
			foreach (var child in transform.children)
				if (found == null) found = child.gameObject.GetComponentInChildren<T>();
			return found;
		}

		/// <summary>
		/// Inactive parents are searched too, unlike Unity's default, which returns only components
		/// on active objects.
		/// </summary>
		public T GetComponentInParent<T>()
		{
			var found = GetComponent<T>();
			return found == null && transform.parent != null ? transform.parent.gameObject.GetComponentInParent<T>() : found;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return SceneManager.objects.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
		}
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

		// Calls the named method, public or not, on every script of this object.
		public void SendMessage(string methodName, object value = null)
		{
			// A message that no script takes passes silently, where Unity's default logs an error.
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
				SceneManager.Call(b, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		internal virtual void Copied() { }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		bool on = true;
		internal bool awoken, started;
		internal override void Copied() { awoken = started = false; }
		public bool enabled
		{
			get { return on; }
			set
			{
				bool was = on;
				on = value;
				// Turning a script on sends no OnEnable, unlike Unity.
				if (was && !value && awoken) SceneManager.Call(this, "OnDisable", null);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		// Runs on scaled time; dropped when this script is destroyed.
		public void Invoke(string methodName, float time)
		{
			SceneManager.invokes.Add((this, methodName, Time.time + time));
		}
	}

	public class Transform : Component
	{
		Transform up;
		internal readonly List<Transform> children = new List<Transform>();
		/// <summary>
		/// Each object keeps its own position: moving a parent leaves its children where they are,
		/// unlike Unity.
		/// </summary>
		public Vector3 position, eulerAngles, localScale = Vector3.one;

		public Transform parent
		{
			get { return up; }
			set
			{
				if (up != null) up.children.Remove(this);
				up = value;
				if (up != null) up.children.Add(this);
			}
		}

		public void Rotate(Vector3 eulers) { eulerAngles = eulerAngles + eulers; }

		const float Rad = (float)System.Math.PI / 180f;
		// Euler angles turn about z, then x, then y, as in Unity; a quaternion given is normalized first.
		public Quaternion rotation
		{
			get
			{
				double cx = System.Math.Cos(eulerAngles.x * Rad / 2), sx = System.Math.Sin(eulerAngles.x * Rad / 2);
				double cy = System.Math.Cos(eulerAngles.y * Rad / 2), sy = System.Math.Sin(eulerAngles.y * Rad / 2);
				double cz = System.Math.Cos(eulerAngles.z * Rad / 2), sz = System.Math.Sin(eulerAngles.z * Rad / 2);
				return new Quaternion((float)(cz * cy * sx + cx * sy * sz), (float)(cz * cx * sy - cy * sx * sz), (float)(cx * cy * sz - cz * sx * sy), (float)(cx * cy * cz + sx * sy * sz));
			}
			set
			{
				double n = System.Math.Sqrt(value.x * value.x + value.y * value.y + value.z * value.z + value.w * value.w);
				double x = value.x / n, y = value.y / n, z = value.z / n, w = value.w / n;
				eulerAngles = new Vector3(Degrees(System.Math.Asin(System.Math.Clamp(2 * (w * x - y * z), -1, 1))),
					Degrees(System.Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
					Degrees(System.Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
			}
		}
		// From 0 up to 360, as Unity gives them.
		static float Degrees(double radians) { return (float)((radians / Rad + 360) % 360); }
		public Vector3 forward
		{
			get
			{
				float yaw = eulerAngles.y * Rad, pitch = eulerAngles.x * Rad;
				return new Vector3((float)(System.Math.Sin(yaw) * System.Math.Cos(pitch)), (float)-System.Math.Sin(pitch), (float)(System.Math.Cos(yaw) * System.Math.Cos(pitch)));
			}
		}
		/// <summary>
		/// Ignores roll about z, which turns Unity's right vector.
		/// </summary>
		public Vector3 right { get { return new Vector3((float)System.Math.Cos(eulerAngles.y * Rad), 0, (float)-System.Math.Sin(eulerAngles.y * Rad)); } }

		public void LookAt(Transform target)
		{
			var d = target.position - position;
			eulerAngles = new Vector3((float)-System.Math.Atan2(d.y, System.Math.Sqrt(d.x * d.x + d.z * d.z)) / Rad, (float)System.Math.Atan2(d.x, d.z) / Rad, 0);
		}
	}
}
