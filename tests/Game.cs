using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game as the example does: each test starts in the main menu from clean PlayerPrefs in a folder of its own.
static class Game
{
	static string folder;

	public static void Fresh(string prefs = "")
	{
		folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		File.WriteAllText(Path.Combine(folder, "PlayerPrefs.txt"), prefs.Replace(' ', '\n'));
		Example.Start(folder);
	}

	public static void Menu(string prefs = "")
	{
		Fresh(prefs);
		Example.Wait(11);
	}

	public static void Mission(string prefs = "")
	{
		Menu(prefs);
		Example.Click("GUIManager.OnPlayBtn");
		Example.Click("GUIManager.InstructionsOff");
	}

	// The play scene with the generators, reached through a save slot stored in the menu.
	public static void Scene2()
	{
		Menu();
		Example.Click("GUIManager.SaveSlot1");
		Example.Click("GUIManager.LoadSlot1");
		Example.Click("GUIManager.InstructionsOff");
	}

	public static bool Shown(string field)
	{
		return ((GameObject)typeof(GUIManager).GetField(field).GetValue(GUIManager.Instance)).activeInHierarchy;
	}

	public static GameManager.MainStates State { get { return GameManager.Instance.mainstate; } }
	public static AudioSource Sound(int slot) { return SoundManager.Instance.s1[slot]; }
	public static AudioSource Music(int slot) { return SoundManager.Instance.m1[slot]; }
	public static bool CameraOn { get { return UnityEngine.Object.FindObjectOfType<AS_ActionCamera>().enabled; } }

	public static string Log()
	{
		using (var reader = new StreamReader(new FileStream(Path.Combine(folder, "Player.log"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
		{
			return reader.ReadToEnd();
		}
	}

	// How many log lines hold the given text.
	public static int Count(string line) { return Log().Split('\n').Count(l => l.Contains(line)); }
}
