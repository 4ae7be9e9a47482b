// Plays the engine's part: builds the scenes, runs the frame loop, and takes typed input as a player's
// clicks, keys, drags, aim and the physics engine's trigger events, printing the screen after each.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Example
{
	/// <summary>
	/// Every command runs whole frames of this length, so game time moves in steps of 1/30 s; wait
	/// 1 gives 30 frames.
	/// </summary>
	public const float FrameTime = 1 / 30f;
	/// <summary>
	/// Set by Application.quitting, so an in-game Quit ends the read loop after the command that
	/// caused it.
	/// </summary>
	static bool quit;

	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : "player-data");
		Application.quitting += () => quit = true;
		Console.WriteLine(Screen());
		string line;
		while (!quit && (line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "quit") break;
			if (line.Trim().Length == 0) continue;
			// Bad input, an unknown object or a missing method throws here and is printed after a
			// ?, and the session goes on; exceptions inside scripts during a frame are logged by
			// SceneManager.Call instead.
			try
			{
				Console.WriteLine(Run(line.Trim()));
			}
			catch (Exception e)
			{
				Console.WriteLine("? " + e.Message);
			}
		}
		PlayerPrefs.Save();
	}

	// Starts afresh in the main menu (scene 1), with PlayerPrefs and the log in dataFolder.
	public static void Start(string dataFolder)
	{
		SceneManager.Boot(dataFolder, Scenes.BuildList(), 1);
	}

	static string Run(string line)
	{
		// Splits at the first space only: "touch A B C" gives the command touch and the rest "A B
		// C".
		var words = line.Split(' ', 2);
		string rest = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "click":
				var parts = rest.Split(' ');
				// The number is parsed with the invariant culture, so 0.5 reads the same under any
				// locale.
				var result = Click(parts[0], parts.Length > 1 ? float.Parse(parts[1], CultureInfo.InvariantCulture) : (float?)null);
				return (result == null ? "" : "returned " + result + "\n") + Screen();
			case "key": Key(Enum.Parse<KeyCode>(rest)); break;
			case "wait": Wait(float.Parse(rest, CultureInfo.InvariantCulture)); break;
			case "drag":
				var drag = rest.Split(' ');
				Drag(drag[0], float.Parse(drag[1], CultureInfo.InvariantCulture));
				break;
			case "look": Look(rest); break;
			case "touch":
				// Only the first name can't hold a space: "touch Enemy1 BodyHIt 1" makes Enemy1
				// the trigger and BodyHIt 1 the other.
				var touch = rest.Split(' ', 2);
				Touch(touch[0], touch[1]);
				break;
			case "show": break;
			default: return "? commands: click Component.Method [number], key Escape|Z, wait SECONDS, drag OBJECT VALUE, look OBJECT, touch OBJECT OTHER, show, quit";
		}
		return Screen();
	}

	// A button's call of a public method on the first active object that has the component, then a frame.
	public static object Click(string target, float? number = null)
	{
		var names = target.Split('.');
		// Only objects active in the hierarchy are searched, and the first script whose class name
		// matches wins.
		var component = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().Name == names[0]);
		if (component == null) throw new ArgumentException("no active " + names[0]);
		var method = component.GetType().GetMethod(names[1]);
		if (method == null) throw new ArgumentException("no public " + target);
		object result;
		try
		{
			// The number is converted to the first parameter's type, so 2.0 becomes 2 for an int
			// parameter; with no number the method is called with no arguments.
			result = method.Invoke(component, number == null ? null : new[] { Convert.ChangeType(number.Value, method.GetParameters()[0].ParameterType) });
		}
		catch (System.Reflection.TargetInvocationException e)
		{
			// An exception thrown inside the method becomes the returned text, so the frame below
			// still runs.
			result = e.InnerException.GetType().Name + ": " + e.InnerException.Message;
		}
		SceneManager.Frame(FrameTime);
		return result;
	}

	public static void Key(KeyCode key) { SceneManager.Frame(FrameTime, key); }

	public static void Wait(float seconds)
	{
		// The frame count is rounded: wait 0.5 runs 15 frames, wait 0.01 runs none.
		for (int i = 0; i < Math.Round(seconds / FrameTime); i++) SceneManager.Frame(FrameTime);
	}

	// Moves that object's Scrollbar or Slider to value.
	public static void Drag(string name, float value)
	{
		var g = Find(name);
		// A Scrollbar on the object wins over a Slider; with neither, the Slider line throws.
		var scrollbar = g.GetComponent<Scrollbar>();
		if (scrollbar != null) scrollbar.value = value;
		else g.GetComponent<Slider>().value = value;
		SceneManager.Frame(FrameTime);
	}

	// Turns the main camera to face that object.
	public static void Look(string name)
	{
		Camera.main.transform.LookAt(Find(name).transform);
		SceneManager.Frame(FrameTime);
	}

	// The trigger on the first object meets the other's collider.
	public static void Touch(string trigger, string other)
	{
		var collider = Find(other).GetComponent<Collider>();
		var target = Find(trigger);
		// Enter and Stay both reach every script on the trigger object in the same instant, before
		// the frame runs.
		target.SendMessage("OnTriggerEnter", collider);
		target.SendMessage("OnTriggerStay", collider);
		SceneManager.Frame(FrameTime);
	}

	public static GameObject Find(string name)
	{
		// Every object has a Transform, so this walks all active objects; the name must match
		// exactly and the first match is used.
		var found = UnityEngine.Object.FindObjectsOfType<Transform>().FirstOrDefault(t => t.gameObject.name == name);
		if (found == null) throw new ArgumentException("no active object " + name);
		return found.gameObject;
	}

	public static string Screen()
	{
		var s = new StringBuilder();
		s.AppendLine("scene " + Application.loadedLevel + " \"" + Application.loadedLevelName + "\"   time x" + Time.timeScale + (AudioListener.pause ? "   audio paused" : ""));
		var gui = GUIManager.Instance;
		if (gui != null)
		{
			var fields = typeof(GUIManager).GetFields();
			s.AppendLine("shown: " + string.Join(", ", fields.Where(f => f.FieldType == typeof(GameObject)).Where(f => ((GameObject)f.GetValue(gui)).activeInHierarchy).Select(f => f.Name)));
			s.AppendLine("texts: " + string.Join(", ", fields.Where(f => f.FieldType == typeof(Text)).Select(f => (Text)f.GetValue(gui)).Where(t => t.gameObject.activeInHierarchy && t.text != "").Select(t => t.gameObject.name + " \"" + t.text + "\"")));
			// Scenes above 1 are play scenes, which have the health slider, camera and camera
			// controller read here.
			if (Application.loadedLevel > 1)
			{
				s.AppendLine("health " + gui.healthss.value + "   field of view " + Camera.main.fieldOfView + "   camera controller " + (UnityEngine.Object.FindObjectOfType<AS_ActionCamera>().enabled ? "on" : "off"));
			}
		}
		var sounds = SoundManager.Instance;
		if (sounds != null)
		{
			var all = sounds.s1.Concat(sounds.m1).ToList();
			s.AppendLine("playing: " + string.Join(", ", all.Where(a => a.isPlaying).Select(a => a.gameObject.name)));
			s.Append("muted: " + string.Join(", ", all.Where(a => a.mute).Select(a => a.gameObject.name)));
		}
		return s.ToString();
	}
}
