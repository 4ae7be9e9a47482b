// The build list, each scene built in code from the game's own classes, with blank placeholders for the art.
using System;
using System.Collections.Generic;
using CnControls;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static List<(string name, Action build)> BuildList()
	{
		// Index 0 is a placeholder so the numbers match the game's: 1 is the menu, 2 the play
		// scene and 3 to 11 the missions.
		var list = new List<(string, Action)> { ("unused", () => { }), ("main menui", () => Common(1, null)), ("play", () => Play(2)) };
		for (int mission = 1; mission <= 9; mission++)
		{
			// A fresh copy on each pass, since a lambda using the loop variable would see its
			// final value and build scene 12; mission 1 gives index 3, mission 9 gives 11.
			int index = mission + 2;
			list.Add(("mission " + mission, () => Play(index)));
		}
		return list;
	}

	/// <summary>
	/// While a scene is being built SceneManager wakes no scripts, so every Awake runs only after
	/// the whole scene exists.
	/// </summary>
	static GameObject Blank(string name, GameObject parent, bool active = true)
	{
		var g = new GameObject(name);
		g.transform.parent = parent == null ? null : parent.transform;
		g.SetActive(active);
		return g;
	}

	static GameObject At(string name, GameObject parent, float x, float y, float z)
	{
		var g = Blank(name, parent);
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	static AudioSource[] Sources(GameObject parent, params string[] names)
	{
		return Array.ConvertAll(names, n => Blank(n, parent).AddComponent<AudioSource>());
	}

	// What every scene has: the GUI, the sounds, the joystick and the ads object.
	static void Common(int index, GameObject zoomControl)
	{
		if (index == 1)
		{
			Blank("GameManager", null).AddComponent<GameManager>();
		}
		var joystick = Blank("joystick", null);
		joystick.AddComponent<SimpleJoystick>();
		var gui = Blank("GUI", null);
		var manager = gui.AddComponent<GUIManager>();
		// Fills each public GUIManager field of the four handled types with a new child of GUI
		// named after the field; fields of other types stay unset.
		foreach (var field in typeof(GUIManager).GetFields())
		{
			if (field.FieldType == typeof(GameObject))
			{
				// Shown at start: every unLock field, startObj only in the menu, instructions only
				// in play scenes; all others start hidden.
				field.SetValue(manager, Blank(field.Name, gui, field.Name.StartsWith("unLock") || (field.Name == "startObj" && index == 1) || (field.Name == "instructions" && index > 1)));
			}
			else if (field.FieldType == typeof(Text))
			{
				field.SetValue(manager, Blank(field.Name, gui).AddComponent<Text>());
			}
			else if (field.FieldType == typeof(Image))
			{
				var image = Blank(field.Name, gui).AddComponent<Image>();
				image.fillAmount = 0;
				field.SetValue(manager, image);
			}
			else if (field.FieldType == typeof(Slider))
			{
				field.SetValue(manager, Blank(field.Name, gui).AddComponent<Slider>());
			}
		}
		// Set after the loop, so it replaces any blank the loop gave this field.
		manager.joystick = joystick;
		if (zoomControl != null)
		{
			manager.zoomManager = zoomControl;
		}
		var sounds = Blank("SoundManager", null);
		var soundManager = sounds.AddComponent<SoundManager>();
		soundManager.s1 = Sources(sounds, "click", "death", "lowHealth", "sound3", "sound4", "hit", "explosion", "enemyFire");
		soundManager.m1 = Sources(sounds, "menuMusic", "gameMusic");
		soundManager.musciOffButton = Blank("musciOffButton", sounds);
		soundManager.soundOffButton = Blank("soundOffButton", sounds);
		soundManager.musciOnButton = Blank("musciOnButton", sounds, false);
		soundManager.soundOnButton = Blank("soundOnButton", sounds, false);
		var ads = Blank("AdsManager", null);
		ads.AddComponent<DontDestroy>();
		ads.AddComponent<AdsManager>();
	}

	// A play scene: the player, the managers, two enemies, and in scene 2 the generators too.
	static void Play(int index)
	{
		// The inactive holder keeps its templates from waking or being found; they stay active
		// themselves, so the copies Instantiate makes as new roots are live.
		var prefabs = Blank("Prefabs", null, false);
		var player = Blank("Player", null);
		player.tag = "Player";
		player.AddComponent<Collider>();
		player.AddComponent<GunHanddle>();
		var guns = player.AddComponent<Guns>();
		guns.gun1 = Blank("gun1", player);
		guns.gun2 = Blank("gun2", player);
		guns.gun3 = Blank("gun3", player);
		At("BodyHIt 1", player, 0, 1, 0).AddComponent<Collider>();
		// Eye height 1.6 matches the enemies', so at first the camera looks level along +z,
		// between them.
		var camera = At("Main Camera", player, 0, 1.6f, 0);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<AS_ActionCamera>();

		Blank("energymenager", null).AddComponent<energymenager>();
		Blank("ScoreManager", null).AddComponent<ScoreManager>();
		// Starts hidden, and Find sees only active objects, so drag zoomManager fails until the
		// game shows it; the script object below differs from it only in case.
		var zoomControl = Blank("zoomManager", null, false);
		var scrollbar = zoomControl.AddComponent<Scrollbar>();
		var zoom = Blank("zoommanager", null).AddComponent<zoommanager>();
		zoom.Slider = zoomControl;
		scrollbar.onValueChanged.AddListener(value => zoom.onvaluchaged());
		var level = Blank("levelManager", null).AddComponent<levelManager>();
		// Hidden at start; levelManager completes the mission the first frame it is active while
		// the game state is GAME.
		level.endGametrigger = Blank("endGametrigger", level.gameObject, false);

		var bloodSpot = Blank("bloodSpot", prefabs);
		bloodSpot.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		// At x = -6 and 6, 20 ahead; while the player is unturned, ray reports Enemy1 on the left
		// and Enemy2 on the right.
		Enemy("Enemy1", -6, bloodSpot);
		Enemy("Enemy2", 6, bloodSpot);
		Blank("helicopter rotor", null).AddComponent<flyinghelli>();
		var radio = Blank("radio", null);
		radio.AddComponent<AudioSource>();
		Blank("TurnOnAudio", null).AddComponent<TurnOnAudio>().myObj = radio;

		if (index == 2)
		{
			var generator = At("shootergenerator", null, 0, 0, 30).AddComponent<shootergenerator>();
			generator.Timestep = 6;
			generator.points = new GameObject[8];
			for (int i = 0; i < 8; i++)
			{
				// x runs from -14 (i = 0) to 14 (i = 7) in steps of 4, all at z = 30.
				generator.points[i] = At("point" + (i + 1), null, i * 4 - 14, 0, 30);
			}
			generator.shooter = Blank("shooter", prefabs);
			generator.shooter.AddComponent<Animator>();
			generator.shooter.AddComponent<shooter_enemy_AI>().Timestep = 1;
			var bombers = At("bombergenerator", null, 0, 20, 60).AddComponent<bombergenerator>();
			bombers.Timestep = 10;
			bombers.bomber = Blank("bomber", prefabs);
			bombers.bomber.AddComponent<Collider>();
			bombers.bomber.AddComponent<bomberPass>();
		}
		Common(index, zoomControl);
	}

	static void Enemy(string name, float x, GameObject bloodSpot)
	{
		var enemy = At(name, null, x, 1.6f, 20);
		enemy.tag = "RayShooter";
		// Raycast sees only sphere colliders, so Shoot can hit this; after look Enemy1 the ray
		// from (0, 1.6, 0) meets it at about 19.88, the 20.88 to its centre less the radius.
		enemy.AddComponent<SphereCollider>().radius = 1;
		var blood = enemy.AddComponent<BloodActive>();
		blood.Head = At(name + "Head", enemy, x, 2.4f, 20);
		blood.bloodProj = Blank(name + "bloodProj", enemy, false);
		blood.bloodProj.AddComponent<bloodprojector>().blood = Blank(name + "blood", blood.bloodProj, false);
		blood.bloodSpot = bloodSpot;
		var gun = At(name + "Gun", enemy, x, 1.6f, 20);
		var fire = gun.AddComponent<ray>();
		fire.Timestep = 1;
		// Off at start; once enabled, a timer of 0 is not below 0, so the first shot comes on the
		// second frame, then about every second.
		fire.enabled = false;
		// The alert trigger sits seven levels below the enemy's root.
		var below = enemy;
		for (int depth = 1; depth < 7; depth++)
		{
			// Six bones, depths 1 to 6, so the trigger's own object is the seventh level.
			below = Blank(name + "Bone" + depth, below);
		}
		Blank(name + "AlertTrigger", below).AddComponent<AlertTrigger>();
	}
}
