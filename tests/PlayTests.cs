/*
 * Checks play inside a mission: health and kits, enemy alerts and rays, shooting and kills, zoom,
 * gun switching, the shooter and bomber generators of the second play scene, bombs, sounds and
 * scoring. Tests start from Game.Mission or Game.Scene2. They act through Example calls or by
 * setting fields and activating objects directly, then let simulated time run. Asserts read
 * energy, panels, sound slots, PlayerPrefs and log counts, and many waits sit on either side of a
 * timer.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class PlayTests
{
	/// <summary>
	/// Tests both read and write this live instance, for example by setting currentkills and
	/// HealthKits.
	/// </summary>
	static energymenager Energy { get { return energymenager.Instance; } }

	[Fact]
	public void HitsCostFiveWithAMarkerStartTheLowHealthLoopAtThirtyAndEndTheGameAtZero()
	{
		Mission("bestkills=0");
		// The fill is read before the hit so the test can tell it changed.
		float ecg = GUIManager.Instance.ECG.fillAmount;
		Example.Click("energymenager.hit");
		Assert.Equal(95, Energy.playerenergy);
		Assert.Equal(95, GUIManager.Instance.healthss.value);
		Assert.Equal("95%", GUIManager.Instance.HealthPercentage.text);
		Assert.True(Sound(5).isPlaying);
		Assert.NotEqual(ecg, GUIManager.Instance.ECG.fillAmount);
		// Each hit costs five. The first hit takes 100 to 95, and twelve more take it to 35 with
		// low-health slot 2 still silent. The next hit reaches 30 and starts that sound.
		for (int i = 0; i < 12; i++) Example.Click("energymenager.hit");
		Assert.False(Sound(2).isPlaying);
		Example.Click("energymenager.hit");
		Assert.Equal(30, Energy.playerenergy);
		Assert.True(Sound(2).isPlaying);
		// These are set just before death so the game-over save can be checked: bestkills becomes
		// 3, beating the saved 0, and Kits stores the one kit left. Six hits take 30 to 0.
		Energy.currentkills = 3;
		Energy.HealthKits = 1;
		for (int i = 0; i < 6; i++) Example.Click("energymenager.hit");
		Assert.True(Shown("gameOverObj"));
		Assert.Equal(3, PlayerPrefs.GetInt("bestkills"));
		Assert.Equal(1, PlayerPrefs.GetInt("Kits"));
	}

	[Fact]
	public void AlertEnablesTheEnemysRayWhichFiresFromItsSideUntilItStops()
	{
		Mission();
		// An alert touch from anything other than Player leaves the ray off.
		Example.Touch("Enemy1AlertTrigger", "BodyHIt 1");
		Assert.False(Example.Find("Enemy1Gun").GetComponent<ray>().enabled);
		Example.Touch("Enemy1AlertTrigger", "Player");
		Assert.True(Example.Find("Enemy1Gun").GetComponent<ray>().enabled);
		// Enemy1 lights the left marker and Enemy2 the right. One hit of 5 lands within 0.1 s, the
		// marker is gone by 0.6 s, and a second hit has landed by 1.6 s.
		Example.Wait(0.1f);
		Assert.True(Shown("left") && !Shown("right"));
		Assert.True(Sound(7).isPlaying);
		Assert.Equal(95, Energy.playerenergy);
		Example.Wait(0.5f);
		Assert.False(Shown("left"));
		Example.Wait(1);
		Assert.Equal(90, Energy.playerenergy);
		Example.Find("Enemy1Gun").GetComponent<ray>().enabled = false;
		Assert.False(Sound(7).isPlaying);
		Example.Touch("Enemy2AlertTrigger", "Player");
		Example.Wait(0.1f);
		Assert.True(Shown("right") && !Shown("left"));
		// After game over, two more seconds of firing cost no energy.
		Example.Click("GUIManager.GameOver");
		int energy = Energy.playerenergy;
		Example.Wait(2);
		Assert.Equal(energy, Energy.playerenergy);
	}

	[Fact]
	public void HealthKitsAddFiftyUpToAHundredOrShowAMessageForTwoSeconds()
	{
		Mission();
		// At full health the kit is kept (still 2) and a message shows for two seconds.
		Example.Click("GUIManager.UseHealth");
		Assert.True(Shown("HealthFullMsg"));
		Assert.Equal(2, Energy.HealthKits);
		Example.Wait(2);
		Assert.False(Shown("HealthFullMsg"));
		// Twelve hits take 100 to 40, and a kit adds 50 to reach 90. After one hit to 85, another
		// 50 would give 135, so the value is capped at 100. With no kits left, the pack message
		// shows for two seconds instead.
		for (int i = 0; i < 12; i++) Example.Click("energymenager.hit");
		Example.Click("GUIManager.UseHealth");
		Assert.Equal(90, Energy.playerenergy);
		Assert.Equal(90, GUIManager.Instance.healthss.value);
		Assert.True(Shown("Health1") && !Shown("Health2"));
		Example.Click("energymenager.hit");
		Example.Click("GUIManager.UseHealth");
		Assert.Equal(100, Energy.playerenergy);
		Assert.Equal("100%", GUIManager.Instance.HealthPercentage.text);
		Assert.False(Shown("Health1"));
		Example.Click("energymenager.hit");
		Example.Click("GUIManager.UseHealth");
		Assert.True(Shown("GetEnergyPack"));
		Assert.Equal(0, Energy.HealthKits);
		Example.Wait(2);
		Assert.False(Shown("GetEnergyPack"));
	}

	[Fact]
	public void SavedKitsShowTheirIcons()
	{
		// The saved Kits count sets how many kit icons show once the level has loaded.
		Menu("Kits=1");
		Example.Click("GUIManager.level1");
		Example.Wait(1.8f);
		Assert.True(Shown("Health1") && !Shown("Health2"));
		Menu();
		Example.Click("GUIManager.level1");
		Example.Wait(1.8f);
		Assert.False(Shown("Health1") || Shown("Health2"));
	}

	[Fact]
	public void ShootingBothEnemiesKillsThemAndCompletesTheMission()
	{
		Mission();
		// A shot with no enemy in view kills nothing.
		Example.Click("GUIManager.onShoot");
		Assert.Equal(0, Energy.currentkills);
		Example.Look("Enemy1");
		Example.Touch("Enemy1AlertTrigger", "Player");
		// A shot at an alerted, aimed-at Enemy1 removes its tag, turns off its ray, shows its
		// blood, counts a kill and saves 10 coins. A second shot adds no kill.
		Example.Click("GUIManager.onShoot");
		var enemy = Example.Find("Enemy1");
		Assert.Equal("Untagged", enemy.tag);
		Assert.False(Example.Find("Enemy1Gun").GetComponent<ray>().enabled);
		Assert.True(Example.Find("Enemy1bloodProj").activeSelf);
		Assert.Equal(1, Energy.currentkills);
		Assert.Equal(10, PlayerPrefs.GetInt("Totalcoins"));
		Example.Click("GUIManager.onShoot");
		Assert.Equal(1, Energy.currentkills);
		// The blood spot appears by 2.6 s and keeps growing. The log must also hold no
		// NullReferenceException.
		Example.Wait(2.6f);
		var spot = Example.Find("bloodSpot(Clone)");
		float size = spot.transform.localScale.x;
		Example.Wait(2);
		Assert.True(spot.transform.localScale.x > size);
		Assert.Equal(0, Count("NullReferenceException"));
		// With one enemy left the end trigger stays off. The second kill completes the mission
		// within 4.6 s, for 20 coins in total.
		Assert.False(levelManager.Instance.endGametrigger.activeSelf);
		Example.Look("Enemy2");
		Example.Click("GUIManager.onShoot");
		Example.Wait(4.6f);
		Assert.True(Shown("MissioncompleteObj"));
		Assert.Equal(20, PlayerPrefs.GetInt("Totalcoins"));
	}

	[Fact]
	public void MissionCompleteUnlocksTheNextLevelAndNextMissionLoadsIt()
	{
		Mission();
		// Turning on the end trigger completes mission one (index 3) with no kills. This saves
		// LockLevel 2, UnlockedLevels 4 and the one kit left.
		Energy.HealthKits = 1;
		levelManager.Instance.endGametrigger.SetActive(true);
		Example.Wait(0.1f);
		Assert.Equal(GameManager.MainStates.MISSIONCOMPLETE, State);
		Assert.True(Shown("MissioncompleteObj") && !Shown("unLock2") && !CameraOn);
		Assert.Equal(2, PlayerPrefs.GetInt("LockLevel"));
		Assert.Equal(4, PlayerPrefs.GetInt("UnlockedLevels"));
		Assert.Equal(1, PlayerPrefs.GetInt("Kits"));
		Assert.Equal(1, Count("Ad asked for: UnityAdmobHeyzap"));
		// Time keeps running here because ads are on. With NoAds=1 below it stops.
		Assert.Equal(1, Time.timeScale);
		Example.Click("GUIManager.NextMission");
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(4, PlayerPrefs.GetInt("UnlockedLevels"));
		Example.Click("GUIManager.InstructionsOff");
		Assert.True(Shown("gameHUDObj"));
		// Replaying an earlier mission keeps the levels already unlocked.
		Menu("NoAds=1 LockLevel=9");
		// Level 6 is index 8, so NextMission loads 9. The saved LockLevel of 9 is not lowered.
		Example.Click("GUIManager.level6");
		Example.Wait(1.7f);
		Example.Click("GUIManager.InstructionsOff");
		levelManager.Instance.endGametrigger.SetActive(true);
		Example.Wait(0.1f);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, Count("Ad asked for"));
		Assert.Equal(9, PlayerPrefs.GetInt("LockLevel"));
		Example.Click("GUIManager.NextMission");
		Assert.Equal(9, Application.loadedLevel);
		// After level 9 (index 11), NextMission returns to menu level 1.
		Menu();
		Example.Click("GUIManager.level9");
		Example.Wait(1.7f);
		Example.Click("GUIManager.InstructionsOff");
		levelManager.Instance.endGametrigger.SetActive(true);
		Example.Wait(0.1f);
		Example.Click("GUIManager.NextMission");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void GameOverShowsItsPanelAndAsksForAnAdOrStopsTimeWithNoAds()
	{
		Mission();
		// The zoom is at full when the game ends, so the field of view must come back to 60.
		Example.Click("GUIManager.ZoomManagerOn");
		Example.Drag("zoomManager", 1);
		Example.Click("GUIManager.GameOver");
		Assert.True(Shown("gameOverObj") && AudioListener.pause && !CameraOn && !Music(1).isPlaying);
		Assert.Equal(60, Camera.main.fieldOfView);
		Assert.Equal(1, Count("Ad asked for: Heyzap"));
		Assert.Equal(1, Time.timeScale);
		Mission("NoAds=1");
		Example.Click("GUIManager.GameOver");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, Count("Ad asked for"));
	}

	[Fact]
	public void GunSwitchGoesToTheNextGunFromGunTwo()
	{
		Mission();
		var guns = Example.Find("Player").GetComponent<Guns>();
		// Single throws unless exactly one gun is active, so this also checks that the other two
		// are off.
		string Current() { return new[] { guns.gun1, guns.gun2, guns.gun3 }.Single(g => g.activeSelf).name; }
		Assert.Equal("gun2", Current());
		Example.Click("GUIManager.GunSwitch");
		Assert.Equal("gun3", Current());
		Example.Click("GUIManager.GunSwitch");
		Assert.Equal("gun1", Current());
		Example.Click("GUIManager.GunSwitch");
		Assert.Equal("gun2", Current());
	}

	[Fact]
	public void ZoomStepsThroughFourBandsShowsTheScopeAndZoomsOutAtZero()
	{
		Mission();
		Example.Click("GUIManager.ZoomManagerOn");
		Assert.True(Shown("zoomManager"));
		Example.Wait(0.6f);
		// Each quarter is a band: just above 0 up to 0.2499 gives 50, 0.25 gives 40, 0.5 up to
		// 0.7499 gives 30, and 0.75 up to 1 gives 20. Each band shows the scope.
		var bands = new Dictionary<float, float> { { 0.01f, 50 }, { 0.2499f, 50 }, { 0.25f, 40 }, { 0.5f, 30 }, { 0.7499f, 30 }, { 0.75f, 20 }, { 1, 20 } };
		foreach (var band in bands)
		{
			Example.Drag("zoomManager", band.Key);
			Assert.Equal(band.Value, Camera.main.fieldOfView);
			Assert.True(Shown("Zoomimg"));
		}
		// Exactly 0 zooms out to 60 and hides the scope. ValueZero does the same from 0.5.
		Example.Drag("zoomManager", 0);
		Assert.Equal(60, Camera.main.fieldOfView);
		Assert.False(Shown("Zoomimg"));
		Example.Drag("zoomManager", 0.5f);
		Example.Click("zoommanager.ValueZero");
		Assert.Equal(60, Camera.main.fieldOfView);
	}

	[Fact]
	public void ShootersTakeTheFreePointsInWavesAndAllTakenEndsTheGame()
	{
		Scene2();
		var generator = shootergenerator.shooterInstance;
		// The generator is turned so the test can check that shooters take its yaw.
		generator.transform.eulerAngles = new Vector3(0, 90, 0);
		Example.Wait(6.2f);
		var first = Example.Find("shooter(Clone)");
		Example.Wait(0.1f);
		Assert.Equal(generator.points[0].transform.position.x, first.transform.position.x);
		Assert.Equal(90, first.transform.eulerAngles.y, 3);
		var states = new HashSet<int>();
		// Over 200 frames the animator must pass through every EnemState from 0 to 5.
		for (int i = 0; i < 200; i++)
		{
			Example.Wait(Example.FrameTime);
			states.Add(first.GetComponent<Animator>().GetInteger("EnemState"));
		}
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, states.OrderBy(s => s));
		// One spawn a Timestep up to five, then a doubled gap and a shorter Timestep.
		Example.Wait(24);
		// After 24 more seconds there are six shooters and Timestep is 5.5. Ten seconds later
		// there are still six.
		Assert.Equal(6, Object.FindObjectsOfType<shooter_enemy_AI>().Length);
		Assert.Equal(5.5f, generator.Timestep);
		Example.Wait(10);
		Assert.Equal(6, Object.FindObjectsOfType<shooter_enemy_AI>().Length);
		Example.Wait(8.5f);
		var shooters = Object.FindObjectsOfType<shooter_enemy_AI>();
		// Eight distinct x positions mean all the points are taken, and game over follows within
		// five seconds with what set to 1.
		Assert.Equal(8, shooters.Select(s => s.transform.position.x).Distinct().Count());
		Assert.False(Shown("gameOverObj"));
		Example.Wait(5);
		Assert.True(Shown("gameOverObj"));
		Assert.Equal(1, GUIManager.Instance.what);
	}

	[Fact]
	public void BombersComeEveryTimestepAndEndTheGameOnTheBody()
	{
		Scene2();
		Example.Key(KeyCode.Z);
		Assert.Equal(1, Count("Debug.Break"));
		// The bomber takes the generator's pitch and yaw. A Player touch does not end the game,
		// BodyHIt 1 does, and spawning still goes on after game over.
		Example.Find("bombergenerator").transform.eulerAngles = new Vector3(20, 180, 0);
		Example.Wait(10.2f);
		Assert.Single(Object.FindObjectsOfType<bomberPass>());
		var bomber = Example.Find("bomber(Clone)").transform.eulerAngles;
		Assert.Equal(20, bomber.x, 3);
		Assert.Equal(180, bomber.y, 3);
		Example.Touch("bomber(Clone)", "Player");
		Assert.False(Shown("gameOverObj"));
		Example.Touch("bomber(Clone)", "BodyHIt 1");
		Assert.True(Shown("gameOverObj"));
		Example.Wait(10.2f);
		Assert.Equal(2, Object.FindObjectsOfType<bomberPass>().Length);
	}

	[Fact]
	public void SavedBombShowsExplodesAndEndsTheGameThreeSecondsLater()
	{
		// BOOM=1 shows the bomb and plays slot 6 at once. Game over comes between 2.8 s and 3.1 s.
		Mission("BOOM=1");
		Assert.True(Shown("Bomb") && Sound(6).isPlaying);
		Example.Wait(2.8f);
		Assert.False(Shown("gameOverObj"));
		Example.Wait(0.3f);
		Assert.True(Shown("gameOverObj"));
		Assert.Equal(1, Count("Ad asked for: Heyzap"));
	}

	[Fact]
	public void BloodProjectorShowsTheBloodThenHidesItself()
	{
		Mission();
		Example.Look("Enemy2");
		Example.Click("GUIManager.onShoot");
		Example.Click("bloodprojector.enableblood");
		Assert.True(Example.Find("Enemy2blood").activeSelf);
		var projector = Example.Find("Enemy2bloodProj");
		// The projector is still on at 4.9 s and off by 5.1 s.
		Example.Wait(4.9f);
		Assert.True(projector.activeSelf);
		Example.Wait(0.2f);
		Assert.False(projector.activeSelf);
	}

	[Fact]
	public void SoundsPlayTheirSlots()
	{
		Mission();
		Example.Click("SoundManager.BodyHit");
		Example.Click("SoundManager.Death");
		Example.Click("SoundManager.Explosions");
		Example.Click("SoundManager.onButtonClick");
		Example.Click("SoundManager.EnemyFiringStart");
		// Each sound method plays its own slot, and together they cover slots 0, 1, 5, 6 and 7.
		Assert.True(new[] { 0, 1, 5, 6, 7 }.All(i => Sound(i).isPlaying));
		Example.Click("SoundManager.EnemyFiringStop");
		Assert.False(Sound(7).isPlaying);
		Example.Click("SoundManager.PlayMenu");
		Assert.True(Music(0).isPlaying);
	}

	[Fact]
	public void ScoreFormatsMinutesAndSecondsAndSavesCoins()
	{
		Mission();
		// Seconds become zero-padded minutes and seconds, so 125 gives 02:05. Minutes don't wrap,
		// so 6000 gives 100:00.
		Assert.Equal("00:05", Example.Click("ScoreManager.GetTimeString", 5));
		Assert.Equal("02:05", Example.Click("ScoreManager.GetTimeString", 125));
		Assert.Equal("10:05", Example.Click("ScoreManager.GetTimeString", 605));
		Assert.Equal("10:15", Example.Click("ScoreManager.GetTimeString", 615));
		Assert.Equal("100:00", Example.Click("ScoreManager.GetTimeString", 6000));
		ScoreManager.Instance.score = 42;
		Example.Click("ScoreManager.SaveScore");
		Assert.Equal(42, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void SmallParts()
	{
		Mission();
		Assert.Single(Object.FindObjectsOfType<AdsManager>());
		var ads = AdsManager.Instance;
		Example.Click("GUIManager.OnRestart");
		Example.Wait(0.1f);
		// After the restart the same AdsManager is still the only one.
		Assert.Same(ads, Object.FindObjectsOfType<AdsManager>().Single());
		Assert.False(Example.Find("TurnOnAudio").GetComponent<TurnOnAudio>().myObj.activeSelf);
		Example.Click("GUIManager.InstructionsOff");
		Example.Wait(4);
		Assert.True(Example.Find("radio").activeSelf);
		var rotor = Example.Find("helicopter rotor").transform;
		float y = rotor.eulerAngles.y;
		// The rotor turns 5 degrees in one frame.
		Example.Wait(Example.FrameTime);
		Assert.Equal(y + 5, rotor.eulerAngles.y);
	}
}
