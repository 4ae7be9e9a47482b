/*
 * Checks the menu flow from start to end. Each test builds its starting point with the Game
 * helpers: a fresh start, the main menu after the start screen, or mission one past the
 * instructions. It then presses buttons and keys through Example and asserts on which GUIManager
 * panels are active, the loaded level index, Time.timeScale, saved PlayerPrefs and log lines. Most
 * waits are set just before and just after a timer, so each pair of checks pins down when a change
 * happens.
 */
using UnityEngine;
using Xunit;
using static Game;

public class MenuTests
{
	[Fact]
	public void StartScreenGivesWayToTheMenuAfterTenSeconds()
	{
		Fresh();
		// 9.8 s and 10.2 s fall on either side of ten seconds, so the start screen must give way
		// to the menu between them.
		Example.Wait(9.8f);
		Assert.True(Shown("startObj"));
		Assert.False(Shown("mainMenuObj"));
		Example.Wait(0.4f);
		Assert.False(Shown("startObj"));
		Assert.True(Shown("mainMenuObj"));
	}

	[Fact]
	public void EscapeMovesBetweenMenuQuitPauseOptionsAndLoad()
	{
		Menu();
		// From the menu Escape opens the quit panel and a second press closes it again. From
		// options and load it goes straight back to the menu.
		Example.Key(KeyCode.Escape);
		Assert.True(Shown("quitObj"));
		Example.Key(KeyCode.Escape);
		Assert.True(Shown("mainMenuObj"));
		Example.Click("GUIManager.OnOptions");
		Example.Key(KeyCode.Escape);
		Assert.True(Shown("mainMenuObj"));
		Example.Click("GUIManager.OnloadPanel");
		Assert.True(Shown("LoadObj"));
		Example.Key(KeyCode.Escape);
		Assert.True(Shown("mainMenuObj"));
		Example.Click("GUIManager.OnPlayBtn");
		Example.Click("GUIManager.InstructionsOff");
		// In a mission the same key opens the pause panel and stops time.
		Example.Key(KeyCode.Escape);
		Assert.True(Shown("pauseObj"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void PlayLoadsMissionOneWithTwoKitsAndTheHud()
	{
		Menu();
		Example.Click("GUIManager.OnPlay");
		Assert.True(Sound(0).isPlaying);
		Example.Click("GUIManager.OnPlayBtn");
		// Mission one is level index 3, and starting it saves a kit count of 2.
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(2, PlayerPrefs.GetInt("Kits"));
		Example.Click("GUIManager.InstructionsOff");
		Assert.True(Shown("gameHUDObj") && Shown("Health1") && Shown("Health2"));
		// A second fresh menu checks the other way in: StartLevel must set the GAME state and show
		// the HUD.
		Menu();
		Example.Click("GUIManager.StartLevel");
		Assert.Equal(GameManager.MainStates.GAME, State);
		Assert.True(Shown("gameHUDObj"));
	}

	[Fact]
	public void LevelSelectAsksForAnAdUnlessNoAdsThenFillsTheBarAndLoads()
	{
		Menu();
		// A level button loads its number plus two, so level9 loads 11 and level1 loads 3. With
		// ads on, one interstitial is asked for and the load waits: the game is still on level 1
		// at 0.5 s and reaches level 11 by 1.6 s.
		Example.Click("GUIManager.level9");
		Assert.Equal(1, Count("Ad asked for: interstitial"));
		Example.Wait(0.5f);
		Assert.True(Shown("LoadingImg"));
		Assert.Equal(1, Application.loadedLevel);
		Example.Wait(1.1f);
		Assert.Equal(11, Application.loadedLevel);
		Menu("NoAds=1");
		Example.Click("GUIManager.level1");
		Example.Wait(1.7f);
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(0, Count("Ad asked for"));
	}

	[Fact]
	public void LockIconsAreHiddenUpToTheSavedLevel()
	{
		// LockLevel=4 hides the locks for levels 2 to 4 and keeps those from 5 on. Levels takes
		// the saved UnlockedLevels (6). With nothing saved it falls back to 3, and level 2 stays
		// locked.
		Menu("LockLevel=4 UnlockedLevels=6");
		Assert.False(Shown("unLock2") || Shown("unLock3") || Shown("unLock4"));
		Assert.True(Shown("unLock5") && Shown("unLock9"));
		Assert.Equal(6, GUIManager.Instance.Levels);
		Menu();
		Assert.True(Shown("unLock2"));
		Assert.Equal(3, GUIManager.Instance.Levels);
	}

	[Fact]
	public void OptionsShowAndSaveTheControlsAndGoBackByScene()
	{
		Menu();
		Example.Click("GUIManager.OnOptions");
		Assert.True(Shown("OptionsObj") && Shown("TouchButton") && Shown("TiltButtonOFF"));
		// Tilt saves Controls as 0 and swaps the lit buttons. Reopening options keeps this choice.
		Example.Click("GUIManager.OnTilt");
		Assert.Equal(0, PlayerPrefs.GetInt("Controls"));
		Assert.True(Shown("TiltButton") && Shown("TouchButtonOFF"));
		Example.Click("GUIManager.OnOptions");
		Assert.True(Shown("TiltButton") && !Shown("TouchButton"));
		Example.Click("GUIManager.OnTOuch");
		Assert.Equal(1, PlayerPrefs.GetInt("Controls"));
		// BackTOMenu returns to wherever options were opened from: the main menu, or the pause
		// panel during a mission. BackinGame then returns to the HUD with StopScene cleared.
		Example.Click("GUIManager.BackTOMenu");
		Assert.True(Shown("mainMenuObj"));
		Example.Click("GUIManager.OnPlayBtn");
		Example.Click("GUIManager.OnOptions");
		Example.Click("GUIManager.BackTOMenu");
		Assert.True(Shown("pauseObj"));
		Example.Click("GUIManager.BackinGame");
		Assert.True(Shown("gameHUDObj"));
		Assert.False(GUIManager.Instance.StopScene);
		Menu("Controls=0");
		Assert.Equal(0, PlayerPrefs.GetInt("Controls"));
	}

	[Fact]
	public void SoundAndMusicOffMuteAndAreAppliedAtTheNextStart()
	{
		Menu();
		// Sound and music mute separately, so music slot 0 stays unmuted after SoundOFF.
		Example.Click("SoundManager.SoundOFF");
		Assert.True(Sound(0).mute && Sound(7).mute && !Music(0).mute);
		Example.Click("SoundManager.MusicOFF");
		Assert.True(Music(0).mute && Music(1).mute);
		// The new scene's sources are still muted after the load, so the setting carries over.
		// Turning sound back on saves sound as 1.
		Example.Click("GUIManager.OnPlayBtn");
		Example.Wait(0.1f);
		Assert.True(Sound(5).mute && Music(1).mute);
		Example.Click("SoundManager.SoundON");
		Example.Click("SoundManager.MusicON");
		Assert.False(Sound(5).mute || Music(1).mute);
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
	}

	[Fact]
	public void SaveStoresTheNextMissionAndLoadLoadsItWhileAnEmptySlotDoesNothing()
	{
		Mission();
		// Saving in mission one stores 4, the index of the next mission, and the save panel shows
		// it as Mission 2. An unused slot shows empty text.
		Example.Click("GUIManager.OnPause");
		Example.Click("GUIManager.SaveSlot3");
		Assert.Equal(4, PlayerPrefs.GetInt("Slot3"));
		Example.Click("GUIManager.OnSavePanel");
		Assert.True(Shown("SAvepanel"));
		Assert.Equal("Mission 2", GUIManager.Instance.SaveSlot3txt.text);
		Assert.Equal("", GUIManager.Instance.SaveSlot1txt.text);
		Example.Click("GUIManager.BackFromSAve");
		Assert.False(Shown("SAvepanel"));
		Example.Click("GUIManager.OnQuitInGame");
		Example.Wait(11);
		Example.Click("GUIManager.OnloadPanel");
		// Loading an empty slot leaves the menu level and the load panel as they are. Slot 3 loads
		// index 4 straight into the GAME state.
		Example.Click("GUIManager.LoadSlot1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Shown("LoadObj"));
		Example.Click("GUIManager.LoadSlot3");
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(GameManager.MainStates.GAME, State);
	}

	[Fact]
	public void PauseStopsTimeCameraAndAudioWithAnAdUnlessNoAdsAndResumeUndoesIt()
	{
		Mission();
		// Pause freezes time, turns off the camera and pauses the audio listener. It also asks for
		// one ad. Resume must undo each of these and restart music slot 1.
		Example.Click("GUIManager.OnPause");
		Assert.True(Time.timeScale == 0 && !CameraOn && AudioListener.pause && Shown("pauseObj"));
		Assert.Equal(1, Count("Ad asked for: UnityAdmobHeyzap"));
		Example.Click("GUIManager.OnResume");
		Assert.True(Time.timeScale == 1 && CameraOn && !AudioListener.pause && Shown("gameHUDObj"));
		Assert.True(Music(1).isPlaying);
		Mission("NoAds=1");
		Example.Click("GUIManager.OnPause");
		Assert.Equal(0, Count("Ad asked for"));
	}

	[Fact]
	public void RestartReloadsTheMissionWithTheZoomBackToZero()
	{
		Mission();
		var before = GUIManager.Instance;
		Example.Click("GUIManager.ZoomManagerOn");
		// The zoom is moved off zero first so the reset can be seen. A new GUIManager instance
		// shows that the scene was reloaded.
		Example.Drag("zoomManager", 0.6f);
		Example.Click("GUIManager.OnRestart");
		Assert.Equal(3, Application.loadedLevel);
		Assert.NotSame(before, GUIManager.Instance);
		Assert.Equal(60, Camera.main.fieldOfView);
		Assert.Equal(0, zoommanager.Instance.Slider.GetComponent<UnityEngine.UI.Scrollbar>().value);
	}

	[Fact]
	public void QuitInGameGoesBackToTheMenuAndQuitEndsTheProgram()
	{
		Mission();
		// Quitting loads menu level 1, which runs the ten-second start screen again.
		Example.Click("GUIManager.OnQuitInGame");
		Assert.Equal(1, Application.loadedLevel);
		Example.Wait(10.2f);
		Assert.True(Shown("mainMenuObj"));
		Example.Click("GUIManager.soundoninquit");
		Assert.True(Music(0).isPlaying);
		bool quit = false;
		// Application.quitting is static, so the handler is removed again before later tests run.
		System.Action ended = () => quit = true;
		Application.quitting += ended;
		Example.Click("GUIManager.OnQuit");
		Application.quitting -= ended;
		Assert.True(quit);
	}

	[Fact]
	public void LinksShareAndRewardedVideoAreHandedOn()
	{
		Menu();
		// The three link buttons log one OpenURL each, and share and rewarded video log one line
		// each.
		Example.Click("GUIManager.MoreApps");
		Example.Click("GUIManager.helilink");
		Example.Click("GUIManager.frontlinelink");
		Example.Click("GUIManager.share");
		Example.Click("GUIManager.ShowRewarded");
		Assert.Equal(3, Count("OpenURL https://play.google.com/store/apps/"));
		Assert.Equal(1, Count("Share: Army Commando Shooting Strike https://play.google.com/store/apps/details?id=com.example.commando"));
		Assert.Equal(1, Count("Ad asked for: rewarded video"));
	}

	[Fact]
	public void InstructionsFreezeTimeUntilTurnedOff()
	{
		Menu();
		// The instructions stop time and turn off the camera until they are closed.
		Example.Click("GUIManager.OnPlayBtn");
		Example.Wait(1);
		Assert.True(Shown("instructions"));
		Assert.True(Time.timeScale == 0 && !CameraOn);
		Example.Click("GUIManager.InstructionsOff");
		Assert.False(Shown("instructions"));
		Assert.True(Time.timeScale == 1 && CameraOn);
	}
}
