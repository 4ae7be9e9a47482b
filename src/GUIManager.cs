/*
 * Runs the menu and in-game interface by tying a shared GameManager state to which panel is on
 * screen. Button handlers mostly set GameManager.Instance.mainstate, pause or resume time and
 * audio, or load a scene. Update then turns on the panel for the current state and hides the
 * others, reacts to the Escape key, and fills the loading bar. Progress is kept in PlayerPrefs:
 * the control mode, five save slots holding scene indices, the highest unlocked mission, the kit
 * count and an unlocked-level count. Choosing a level stores a scene index in levelNum, and Update
 * loads that scene once the loading bar is full.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GUIManager : MonoBehaviour
{
    public float cureenethealthss = 100f;
    /// <summary>
    /// Backing field for Instance. Awake sets it, so the GUIManager that woke most recently is the
    /// one returned.
    /// </summary>
    private static GUIManager instance;
    public Image ECG;
    public GameObject headshot;
    public GameObject Health1;
    public GameObject Health2;
    public GameObject HealthFullMsg;
    public GameObject GetEnergyPack;
    public Text missionCompleteRewards;
    public Text TotalRewards;
    public Text GameOverHeading;
    public Text gameOverDesp;
    public Text HealthPercentage;
    public Text LoadSlot1txt;
    public Text LoadSlot2txt;
    public Text LoadSlot3txt;
    public Text LoadSlot4txt;
    public Text LoadSlot5txt;
    public Text SaveSlot1txt;
    public Text SaveSlot2txt;
    public Text SaveSlot3txt;
    public Text SaveSlot4txt;
    public Text SaveSlot5txt;
    public Text Instructiontext;
    public Text GettoBasetext;
    public bool meKilled;
    /// <summary>
    /// Set to true by InstructionsOff once the instruction panel is closed.
    /// </summary>
    public bool Isplaying;
    public bool hittingOnTarget;
    /// <summary>
    /// Set to true by pause, options, restart, game over and mission complete. Set back to false by
    /// OnResume and BackinGame.
    /// </summary>
    public bool StopScene;
    public bool Inoptions;
    public GameObject instructions;
    public GameObject SAvepanel;
    public GameObject LoadingImg;
    public GameObject zoomManager;
    public GameObject Zoomimg;
    public GameObject comingSoon;
    public GameObject HeadShotmsg;
    public GameObject mainMenuObj;
    public GameObject gameHUDObj;
    public GameObject pauseObj;
    public GameObject gameOverObj;
    public GameObject OptionsObj;
    public GameObject quitObj;
    public GameObject startObj;
    public GameObject MissioncompleteObj;
    public GameObject LoadObj;
    public GameObject healthSlider;
    public GameObject TiltButton;
    public GameObject TouchButton;
    public GameObject TiltButtonOFF;
    public GameObject TouchButtonOFF;
    public GameObject Bomb;
    public GameObject joystick;
    private float panelTime;
    public int what;
    public int j;
    /// <summary>
    /// Count loaded from UnlockedLevels (default 3). MissionComplete adds one to it and writes it
    /// back.
    /// </summary>
    public int Levels;
    private int unlocking;
    /// <summary>
    /// Lock overlays for missions 2 to 9. Each one is hidden once LockLevel reaches its number,
    /// either in Start or as it is unlocked in MissionComplete.
    /// </summary>
    public GameObject unLock2;
    public GameObject unLock3;
    public GameObject unLock4;
    public GameObject unLock5;
    public GameObject unLock6;
    public GameObject unLock7;
    public GameObject unLock8;
    public GameObject unLock9;
    public Slider healthss;
    public GameObject admobInt;
    /// <summary>
    /// Build index of the scene Update loads when the loading bar fills. level1 to level9 set it to
    /// 3 through 11, so mission n is scene n + 2.
    /// </summary>
    public static int levelNum;
    public Image LoadingImage;
    /// <summary>
    /// Set after Update has called Application.LoadLevel for levelNum, so the load is asked for
    /// only once while the full bar stays on screen.
    /// </summary>
    public bool once;
    public GameObject left;
    public GameObject right;

    /// <summary>
    /// Returns the instance stored by Awake. It is null before any GUIManager has awoken.
    /// </summary>
    public static GUIManager Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// Runs before Start. It makes this the shared instance and sets the time scale back to 1,
    /// because a previous pause or game over may have left it at 0. It keeps the screen from
    /// sleeping and shows the saved control mode.
    /// </summary>
    private void Awake()
    {
        instance = this;
        Time.timeScale = 1f;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // A missing Controls key reads as 1, so touch is the default. Only a stored 0 selects
        // tilt.
        if (PlayerPrefs.GetInt("Controls", 1) == 0)
        {
            this.OnTilt();
        }
        else
        {
            this.OnTOuch();
        }
    }

    /// <summary>
    /// Resets the joystick, turns audio back on, fills the health slider and hides the lock
    /// overlays for every mission up to LockLevel. For example, LockLevel 4 hides unLock2, unLock3
    /// and unLock4. A missing key reads as 1 and hides none of them.
    /// </summary>
    private void Start()
    {
        CnControls.SimpleJoystick.instance.ResetVal();
        AudioListener.pause = false;
        this.healthss.value = 100f;
        if (PlayerPrefs.GetInt("LockLevel", 1) >= 2)
        {
            this.unLock2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("LockLevel", 1) >= 3)
        {
            this.unLock3.SetActive(false);
        }
        if (PlayerPrefs.GetInt("LockLevel", 1) >= 4)
        {
            this.unLock4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("LockLevel", 1) >= 5)
        {
            this.unLock5.SetActive(false);
        }
        if (PlayerPrefs.GetInt("LockLevel", 1) >= 6)
        {
            this.unLock6.SetActive(false);
        }
        if (PlayerPrefs.GetInt("LockLevel", 1) >= 7)
        {
            this.unLock7.SetActive(false);
        }
        if (PlayerPrefs.GetInt("LockLevel", 1) >= 8)
        {
            this.unLock8.SetActive(false);
        }
        if (PlayerPrefs.GetInt("LockLevel", 1) >= 9)
        {
            this.unLock9.SetActive(false);
        }
        // The default of 3 applies when no mission has been completed yet.
        this.Levels = PlayerPrefs.GetInt("UnlockedLevels", 3);
    }

    /// <summary>
    /// Undoes the freeze that Update applies while the instruction panel is open in the GAME state.
    /// The panel must be hidden here, otherwise the next Update sets the time scale back to 0.
    /// </summary>
    public void InstructionsOff()
    {
        FindObjectOfType<AS_ActionCamera>().enabled = true;
        this.instructions.SetActive(false);
        this.Isplaying = true;
        Time.timeScale = 1f;
    }

    public void helilink()
    {
        UnityEngine.Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gunship");
    }

    public void frontlinelink()
    {
        UnityEngine.Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.frontline");
    }

    /// <summary>
    /// Stores the next scene index, not the current one, so loading the slot goes on to the
    /// following mission. The label subtracts 2 to turn the index into a mission number. For
    /// example, saving in scene 3 (mission 1) stores 4 and shows "Mission 2".
    /// </summary>
    public void SaveSlot1()
    {
        PlayerPrefs.SetInt("Slot1", UnityEngine.Application.loadedLevel + 1);
        this.SaveSlot1txt.text = "Mission " + (PlayerPrefs.GetInt("Slot1") - 2);
    }

    /// <summary>
    /// Same as SaveSlot1, using key Slot2 and its own label. SaveSlot3 to SaveSlot5 follow the same
    /// pattern.
    /// </summary>
    public void SaveSlot2()
    {
        PlayerPrefs.SetInt("Slot2", UnityEngine.Application.loadedLevel + 1);
        this.SaveSlot2txt.text = "Mission " + (PlayerPrefs.GetInt("Slot2") - 2);
    }

    public void SaveSlot3()
    {
        PlayerPrefs.SetInt("Slot3", UnityEngine.Application.loadedLevel + 1);
        this.SaveSlot3txt.text = "Mission " + (PlayerPrefs.GetInt("Slot3") - 2);
    }

    public void SaveSlot4()
    {
        PlayerPrefs.SetInt("Slot4", UnityEngine.Application.loadedLevel + 1);
        this.SaveSlot4txt.text = "Mission " + (PlayerPrefs.GetInt("Slot4") - 2);
    }

    public void SaveSlot5()
    {
        PlayerPrefs.SetInt("Slot5", UnityEngine.Application.loadedLevel + 1);
        this.SaveSlot5txt.text = "Mission " + (PlayerPrefs.GetInt("Slot5") - 2);
    }

    /// <summary>
    /// A stored 0, or a missing key, means the slot is empty and nothing happens. Otherwise it
    /// pauses music track m1[0], loads the saved scene index, shows the loading image and switches
    /// to the GAME state.
    /// </summary>
    public void LoadSlot1()
    {
        if (PlayerPrefs.GetInt("Slot1", 0) == 0)
        {
        }
        else
        {
            SoundManager.Instance.m1[0].Pause();
            UnityEngine.Application.LoadLevel(PlayerPrefs.GetInt("Slot1"));
            this.LoadingImg.SetActive(true);
            GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        }
    }

    /// <summary>
    /// Same as LoadSlot1 for key Slot2. LoadSlot3 to LoadSlot5 repeat this with their own keys.
    /// </summary>
    public void LoadSlot2()
    {
        if (PlayerPrefs.GetInt("Slot2", 0) == 0)
        {
        }
        else
        {
            SoundManager.Instance.m1[0].Pause();
            UnityEngine.Application.LoadLevel(PlayerPrefs.GetInt("Slot2"));
            this.LoadingImg.SetActive(true);
            GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        }
    }

    public void LoadSlot3()
    {
        if (PlayerPrefs.GetInt("Slot3", 0) == 0)
        {
        }
        else
        {
            SoundManager.Instance.m1[0].Pause();
            UnityEngine.Application.LoadLevel(PlayerPrefs.GetInt("Slot3"));
            this.LoadingImg.SetActive(true);
            GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        }
    }

    public void LoadSlot4()
    {
        if (PlayerPrefs.GetInt("Slot4", 0) == 0)
        {
        }
        else
        {
            SoundManager.Instance.m1[0].Pause();
            UnityEngine.Application.LoadLevel(PlayerPrefs.GetInt("Slot4"));
            this.LoadingImg.SetActive(true);
            GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        }
    }

    public void LoadSlot5()
    {
        if (PlayerPrefs.GetInt("Slot5", 0) == 0)
        {
        }
        else
        {
            SoundManager.Instance.m1[0].Pause();
            UnityEngine.Application.LoadLevel(PlayerPrefs.GetInt("Slot5"));
            this.LoadingImg.SetActive(true);
            GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        }
    }

    /// <summary>
    /// Uses a health kit when energy is below 100 and a kit is left. It adds 50 and caps the total
    /// at 100. For example, energy 80 with 2 kits becomes 100, the Health2 icon is hidden and 1 kit
    /// remains. With full energy it shows HealthFullMsg, and with no kits it shows GetEnergyPack.
    /// Both messages are hidden by MsgDeactive after 2 seconds.
    /// </summary>
    public void UseHealth()
    {
        if (energymenager.Instance.playerenergy < 100)
        {
            if (energymenager.Instance.HealthKits > 0)
            {
                // s1[2] is the clip OnResume replays when energy is 30 or less.
                SoundManager.Instance.s1[2].Pause();
                energymenager.Instance.playerenergy += 50;
                if (energymenager.Instance.playerenergy > 100)
                {
                    energymenager.Instance.playerenergy = 100;
                }
                // The count is checked before the decrement. At 2 kits the second icon goes, and
                // at 1 kit the first one goes.
                if (energymenager.Instance.HealthKits == 2)
                {
                    this.Health2.SetActive(false);
                }
                else
                {
                    this.Health1.SetActive(false);
                }
                energymenager.Instance.HealthKits--;
                this.healthss.value = energymenager.Instance.playerenergy;
                this.HealthPercentage.text = energymenager.Instance.playerenergy + "%";
            }
            else
            {
                this.GetEnergyPack.SetActive(true);
                base.Invoke("MsgDeactive", 2f);
            }
        }
        else
        {
            this.HealthFullMsg.SetActive(true);
            base.Invoke("MsgDeactive", 2f);
        }
    }

    /// <summary>
    /// Turns on the zoom object, then calls GetZoom 0.5 seconds later through Invoke. Because
    /// Invoke uses scaled time, the call is delayed for as long as the time scale is 0.
    /// </summary>
    public void ZoomManagerOn()
    {
        this.zoomManager.SetActive(true);
        base.Invoke("GetZoom", 0.5f);
    }

    public void GetZoom()
    {
        zoommanager.Instance.GetPlayer();
    }

    /// <summary>
    /// Highlights the control mode currently saved, in the same way as OnTilt and OnTOuch, but
    /// writes nothing to PlayerPrefs. Then it switches to the OPTIONS state.
    /// </summary>
    public void OnOptions()
    {
        this.Inoptions = true;
        this.StopScene = true;
        if (PlayerPrefs.GetInt("Controls", 1) == 0)
        {
            this.TiltButton.SetActive(true);
            this.TouchButton.SetActive(false);
            this.TiltButtonOFF.SetActive(false);
            this.TouchButtonOFF.SetActive(true);
        }
        else
        {
            this.TiltButton.SetActive(false);
            this.TouchButton.SetActive(true);
            this.TiltButtonOFF.SetActive(true);
            this.TouchButtonOFF.SetActive(false);
        }
        SoundManager.Instance.onButtonClick();
        GameManager.Instance.mainstate = GameManager.MainStates.OPTIONS;
    }

    /// <summary>
    /// Shows an interstitial ad unless NoAds is non-zero. It sets levelNum at once and calls
    /// LoadLevel 0.5 seconds later, which starts the loading bar that Update uses to load scene 3.
    /// level2 to level9 repeat this for scenes 4 to 11.
    /// </summary>
    public void level1()
    {
        if (PlayerPrefs.GetInt("NoAds") == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
        base.Invoke("LoadLevel", 0.5f);
        GUIManager.levelNum = 3;
    }

    public void level2()
    {
        if (PlayerPrefs.GetInt("NoAds") == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
        base.Invoke("LoadLevel", 0.5f);
        GUIManager.levelNum = 4;
    }

    public void level3()
    {
        if (PlayerPrefs.GetInt("NoAds") == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
        base.Invoke("LoadLevel", 0.5f);
        GUIManager.levelNum = 5;
    }

    public void level4()
    {
        if (PlayerPrefs.GetInt("NoAds") == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
        base.Invoke("LoadLevel", 0.5f);
        GUIManager.levelNum = 6;
    }

    public void level5()
    {
        if (PlayerPrefs.GetInt("NoAds") == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
        base.Invoke("LoadLevel", 0.5f);
        GUIManager.levelNum = 7;
    }

    public void level6()
    {
        if (PlayerPrefs.GetInt("NoAds") == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
        base.Invoke("LoadLevel", 0.5f);
        GUIManager.levelNum = 8;
    }

    public void level7()
    {
        if (PlayerPrefs.GetInt("NoAds") == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
        base.Invoke("LoadLevel", 0.5f);
        GUIManager.levelNum = 9;
    }

    public void level8()
    {
        if (PlayerPrefs.GetInt("NoAds") == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
        base.Invoke("LoadLevel", 0.5f);
        GUIManager.levelNum = 10;
    }

    public void level9()
    {
        if (PlayerPrefs.GetInt("NoAds") == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
        base.Invoke("LoadLevel", 0.5f);
        GUIManager.levelNum = 11;
    }

    /// <summary>
    /// Switching to the LOAD state is enough, because Update then shows LoadObj and hides the other
    /// panels.
    /// </summary>
    public void OnloadPanel()
    {
        GameManager.Instance.mainstate = GameManager.MainStates.LOAD;
        SoundManager.Instance.onButtonClick();
    }

    /// <summary>
    /// Opens the save panel and refreshes the label of each filled slot with its mission number.
    /// Labels of empty slots keep the text they already have.
    /// </summary>
    public void OnSavePanel()
    {
        SoundManager.Instance.onButtonClick();
        this.SAvepanel.SetActive(true);
        if (PlayerPrefs.GetInt("Slot1", 0) != 0)
        {
            this.SaveSlot1txt.text = "Mission " + (PlayerPrefs.GetInt("Slot1") - 2);
        }
        if (PlayerPrefs.GetInt("Slot2", 0) != 0)
        {
            this.SaveSlot2txt.text = "Mission " + (PlayerPrefs.GetInt("Slot2") - 2);
        }
        if (PlayerPrefs.GetInt("Slot3", 0) != 0)
        {
            this.SaveSlot3txt.text = "Mission " + (PlayerPrefs.GetInt("Slot3") - 2);
        }
        if (PlayerPrefs.GetInt("Slot4", 0) != 0)
        {
            this.SaveSlot4txt.text = "Mission " + (PlayerPrefs.GetInt("Slot4") - 2);
        }
        if (PlayerPrefs.GetInt("Slot5", 0) != 0)
        {
            this.SaveSlot5txt.text = "Mission " + (PlayerPrefs.GetInt("Slot5") - 2);
        }
    }

    public void BackFromSAve()
    {
        SoundManager.Instance.onButtonClick();
        this.SAvepanel.SetActive(false);
    }

    /// <summary>
    /// Returns from options during play. It clears both flags set by OnOptions and goes back to the
    /// GAME state.
    /// </summary>
    public void BackinGame()
    {
        this.Inoptions = false;
        this.StopScene = false;
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
    }

    public void MoreApps()
    {
        SoundManager.Instance.onButtonClick();
        UnityEngine.Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void share()
    {
        SoundManager.Instance.onButtonClick();
        SocialNetworks.ShareURL("Army Commando Shooting Strike", "https://play.google.com/store/apps/details?id=com.example.commando");
    }

    private void OnRight()
    {
        this.right.SetActive(true);
    }

    private void OnLeft()
    {
        this.left.SetActive(true);
    }

    public void onShoot()
    {
        GunHanddle.Instance.Shoot();
    }

    public void OnQuit()
    {
        UnityEngine.Application.Quit();
    }

    /// <summary>
    /// Leaves a mission for the menu. It restores the time scale and audio that pause or game over
    /// may have turned off, and pauses track m1[1] while playing m1[0]. It then switches to the
    /// MENU state and loads the scene named "main menui".
    /// </summary>
    public void OnQuitInGame()
    {
        Time.timeScale = 1f;
        AudioListener.pause = false;
        SoundManager.Instance.m1[1].Pause();
        SoundManager.Instance.m1[0].Play();
        this.comingSoon.SetActive(false);
        Time.timeScale = 1f;
        GameManager.Instance.mainstate = GameManager.MainStates.MENU;
        this.LoadingImg.SetActive(true);
        UnityEngine.Application.LoadLevel("main menui");
    }

    public void soundoninquit()
    {
        SoundManager.Instance.m1[0].Play();
    }

    /// <summary>
    /// Reloads the current scene index with time and audio running again. If the zoom scrollbar is
    /// set, its value goes back to 0.
    /// </summary>
    public void OnRestart()
    {
        Time.timeScale = 1f;
        AudioListener.pause = false;
        this.GettoBasetext.text = string.Empty;
        SoundManager.Instance.m1[1].Play();
        this.StopScene = true;
        Time.timeScale = 1f;
        UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        if (zoommanager.Instance.Slider != null)
        {
            zoommanager.Instance.Slider.GetComponent<Scrollbar>().value = 0f;
        }
    }

    /// <summary>
    /// Undoes OnPause: it turns the camera back on, restores time and audio and replays track
    /// m1[1]. The low-energy clip s1[2] is replayed only when energy is 30 or less.
    /// </summary>
    public void OnResume()
    {
        FindObjectOfType<AS_ActionCamera>().enabled = true;
        Time.timeScale = 1f;
        AudioListener.pause = false;
        if (energymenager.Instance.playerenergy <= 30)
        {
            SoundManager.Instance.s1[2].Play();
        }
        SoundManager.Instance.m1[1].Play();
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        Time.timeScale = 1f;
        this.StopScene = false;
    }

    /// <summary>
    /// Freezes gameplay by setting the time scale to 0, pausing the AudioListener, turning off the
    /// action camera and pausing the running clips. Then it switches to the PAUSE state. Unless
    /// NoAds is set, an ad is shown.
    /// </summary>
    public void OnPause()
    {
        FindObjectOfType<AS_ActionCamera>().enabled = false;
        Time.timeScale = 0f;
        AudioListener.pause = true;
        SoundManager.Instance.m1[1].Pause();
        SoundManager.Instance.s1[2].Pause();
        SoundManager.Instance.s1[1].Pause();
        this.StopScene = true;
        UnityEngine.Debug.Log("IN PAUSE");
        GameManager.Instance.mainstate = GameManager.MainStates.PAUSE;
        if (PlayerPrefs.GetInt("NoAds", 0) == 0)
        {
            AdsManager.Instance.ShowUnityAdmobHeyzap();
        }
    }

    /// <summary>
    /// Stops gameplay audio and the camera and switches to the GAMEOVER state. The time scale is
    /// set to 0 only when NoAds is set. Otherwise an ad is shown and time keeps running.
    /// </summary>
    public void GameOver()
    {
        FindObjectOfType<AS_ActionCamera>().enabled = false;
        AudioListener.pause = true;
        SoundManager.Instance.m1[1].Pause();
        SoundManager.Instance.s1[2].Pause();
        SoundManager.Instance.s1[3].Pause();
        SoundManager.Instance.s1[5].Pause();
        SoundManager.Instance.s1[6].Pause();
        SoundManager.Instance.s1[1].Pause();
        this.StopScene = true;
        GameManager.Instance.mainstate = GameManager.MainStates.GAMEOVER;
        SoundManager.Instance.s1[3].Stop();
        if (zoommanager.Instance.Slider != null)
        {
            zoommanager.Instance.Slider.GetComponent<Scrollbar>().value = 0f;
        }
        if (PlayerPrefs.GetInt("NoAds", 0) == 0)
        {
            AdsManager.Instance.ShowHeyzappadd();
        }
        else
        {
            Time.timeScale = 0f;
        }
    }

    public void ShowAdGO()
    {
    }

    public void GunSwitch()
    {
        GunHanddle.Instance.SwitchGun();
    }

    /// <summary>
    /// Unlocks the next mission, chosen by the current scene index. Scene 3 (mission 1) writes
    /// LockLevel 2 and hides unLock2, and so on up to scene 10, which writes 9. Scene 11 matches
    /// none of these, so LockLevel is not changed there. It also carries the kit count into the
    /// next mission through the Kits key.
    /// </summary>
    public void MissionComplete()
    {
        CnControls.SimpleJoystick.instance.ResetVal();
        FindObjectOfType<AS_ActionCamera>().enabled = false;
        AudioListener.pause = true;
        this.joystick.gameObject.GetComponent<CnControls.SimpleJoystick>().ResetVal();
        // The value read before the writes below, so that progress can be restored if a replayed
        // mission wrote a lower number.
        int lockLevel = PlayerPrefs.GetInt("LockLevel", 1);
        if (UnityEngine.Application.loadedLevel == 3)
        {
            PlayerPrefs.SetInt("LockLevel", 2);
            this.unLock2.SetActive(false);
        }
        if (UnityEngine.Application.loadedLevel == 4)
        {
            PlayerPrefs.SetInt("LockLevel", 3);
            this.unLock3.SetActive(false);
        }
        if (UnityEngine.Application.loadedLevel == 5)
        {
            PlayerPrefs.SetInt("LockLevel", 4);
            this.unLock4.SetActive(false);
        }
        if (UnityEngine.Application.loadedLevel == 6)
        {
            PlayerPrefs.SetInt("LockLevel", 5);
            this.unLock5.SetActive(false);
        }
        if (UnityEngine.Application.loadedLevel == 7)
        {
            PlayerPrefs.SetInt("LockLevel", 6);
            this.unLock6.SetActive(false);
        }
        if (UnityEngine.Application.loadedLevel == 8)
        {
            PlayerPrefs.SetInt("LockLevel", 7);
            this.unLock7.SetActive(false);
        }
        if (UnityEngine.Application.loadedLevel == 9)
        {
            PlayerPrefs.SetInt("LockLevel", 8);
            this.unLock8.SetActive(false);
        }
        if (UnityEngine.Application.loadedLevel == 10)
        {
            PlayerPrefs.SetInt("LockLevel", 9);
            this.unLock9.SetActive(false);
        }
        // This keeps progress from going down. For example, with LockLevel 6, finishing scene 4
        // writes 3, and this step puts 6 back.
        if (PlayerPrefs.GetInt("LockLevel", 1) < lockLevel)
        {
            PlayerPrefs.SetInt("LockLevel", lockLevel);
        }
        SoundManager.Instance.m1[1].Pause();
        SoundManager.Instance.m1[0].Play();
        SoundManager.Instance.s1[2].Pause();
        SoundManager.Instance.s1[1].Pause();
        this.StopScene = true;
        this.Levels++;
        PlayerPrefs.SetInt("Kits", energymenager.Instance.HealthKits);
        GameManager.Instance.mainstate = GameManager.MainStates.MISSIONCOMPLETE;
        PlayerPrefs.SetInt("UnlockedLevels", this.Levels);
        if (PlayerPrefs.GetInt("NoAds", 0) == 0)
        {
            UnityEngine.Debug.Log("hello");
        }
        else
        {
            Time.timeScale = 0f;
        }
        CnControls.SimpleJoystick.instance.ResetVal();
    }

    /// <summary>
    /// Restores time and audio and swaps music from m1[0] to m1[1]. Scene 11, the last mission,
    /// returns to the main menu scene. Any other scene loads the next build index.
    /// </summary>
    public void NextMission()
    {
        Time.timeScale = 1f;
        AudioListener.pause = false;
        SoundManager.Instance.m1[0].Pause();
        SoundManager.Instance.m1[1].Play();
        SoundManager.Instance.s1[2].Pause();
        Time.timeScale = 1f;
        if (UnityEngine.Application.loadedLevel == 11)
        {
            UnityEngine.Application.LoadLevel("main menui");
        }
        else
        {
            GameManager.Instance.mainstate = GameManager.MainStates.GAME;
            UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel + 1);
            this.LoadingImg.SetActive(true);
        }
    }

    /// <summary>
    /// Plays the click sound and nothing else.
    /// </summary>
    public void OnPlay()
    {
        SoundManager.Instance.onButtonClick();
        if (PlayerPrefs.GetInt("NoAds") == 0)
        {
        }
    }

    /// <summary>
    /// Starts a new run at scene 3 (mission 1) and sets the carried kit count back to 2.
    /// </summary>
    public void OnPlayBtn()
    {
        SoundManager.Instance.m1[0].Pause();
        this.LoadingImg.SetActive(true);
        PlayerPrefs.SetInt("Kits", 2);
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        SoundManager.Instance.onButtonClick();
        UnityEngine.Application.LoadLevel(3);
    }

    /// <summary>
    /// Controls 0 means tilt. Each mode has an on button and an off button, and exactly one of each
    /// pair is shown. This setting is saved to disk straight away.
    /// </summary>
    public void OnTilt()
    {
        PlayerPrefs.SetInt("Controls", 0);
        PlayerPrefs.Save();
        this.TiltButton.SetActive(true);
        this.TouchButton.SetActive(false);
        this.TiltButtonOFF.SetActive(false);
        this.TouchButtonOFF.SetActive(true);
        UnityEngine.Debug.Log("Tilt Settings");
    }

    /// <summary>
    /// Controls 1 means touch. It shows the opposite button pair to OnTilt.
    /// </summary>
    public void OnTOuch()
    {
        PlayerPrefs.SetInt("Controls", 1);
        this.TiltButton.SetActive(false);
        this.TouchButton.SetActive(true);
        this.TiltButtonOFF.SetActive(true);
        this.TouchButtonOFF.SetActive(false);
        UnityEngine.Debug.Log("Touch Settings");
    }

    public void StartLevel()
    {
        SoundManager.Instance.onButtonClick();
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
    }

    /// <summary>
    /// Scenes 1 and 2 count as menu scenes, where Back returns to the MENU state and closes the
    /// quit prompt. In any other scene Back returns to the PAUSE state.
    /// </summary>
    public void BackTOMenu()
    {
        this.Inoptions = false;
        if (UnityEngine.Application.loadedLevel != 1 && UnityEngine.Application.loadedLevel != 2)
        {
            SoundManager.Instance.onButtonClick();
            GameManager.Instance.mainstate = GameManager.MainStates.PAUSE;
        }
        else
        {
            SoundManager.Instance.onButtonClick();
            GameManager.Instance.mainstate = GameManager.MainStates.MENU;
            this.quitObj.SetActive(false);
        }
    }

    /// <summary>
    /// Invoked 2 seconds after UseHealth shows a message. It hides both messages, whichever one was
    /// shown.
    /// </summary>
    public void MsgDeactive()
    {
        this.GetEnergyPack.SetActive(false);
        this.HealthFullMsg.SetActive(false);
    }

    /// <summary>
    /// Each frame it advances the loading bar and starts the scene load, keeps the game frozen
    /// while instructions are open, handles Escape, and then shows the panel that matches the
    /// current state.
    /// </summary>
    private void Update()
    {
        if (this.LoadingImg.activeSelf)
        {
            // Adds scaled frame time, so the bar gains 1 per second and does not move while the
            // time scale is 0.
            this.LoadingImage.fillAmount += Time.deltaTime;
        }
        if (this.LoadingImg.activeSelf && !this.once && this.LoadingImage.fillAmount >= 1f)
        {
            UnityEngine.Debug.Log("Loading the level now");
            UnityEngine.Application.LoadLevel(GUIManager.levelNum);
            this.once = true;
        }
        // Keeps the game frozen, and the camera off, for as long as the instruction panel is open
        // during play. InstructionsOff is what lifts this.
        if (GameManager.Instance.mainstate == GameManager.MainStates.GAME && this.instructions.activeSelf)
        {
            FindObjectOfType<AS_ActionCamera>().enabled = false;
            Time.timeScale = 0f;
        }
        UnityEngine.Debug.Log("Audio : " + AudioListener.pause);
        // The else-if chain makes one Escape press cause at most one change: MENU and QUIT switch
        // between each other, GAME pauses through OnPause, and OPTIONS and LOAD return to MENU.
        if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.MENU)
        {
            GameManager.Instance.mainstate = GameManager.MainStates.QUIT;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.QUIT)
        {
            GameManager.Instance.mainstate = GameManager.MainStates.MENU;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.GAME)
        {
            UnityEngine.Debug.Log("ingame");
            GameManager.Instance.mainstate = GameManager.MainStates.PAUSE;
            this.OnPause();
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.OPTIONS)
        {
            GameManager.Instance.mainstate = GameManager.MainStates.MENU;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.LOAD)
        {
            GameManager.Instance.mainstate = GameManager.MainStates.MENU;
        }
        // Most branches check whether their panel is already active, so they run only on the frame
        // the state changes. The PAUSE and GAMEOVER branches have no such check and run every
        // frame. The ads in MISSIONCOMPLETE and QUIT are shown only on entering those states.
        if (GameManager.Instance.mainstate == GameManager.MainStates.MENU && !this.mainMenuObj.activeSelf)
        {
            Time.timeScale = 1f;
            this.startObj.SetActive(false);
            this.gameHUDObj.SetActive(false);
            this.mainMenuObj.SetActive(true);
            this.LoadObj.SetActive(false);
            this.pauseObj.SetActive(false);
            this.MissioncompleteObj.SetActive(false);
            this.LoadingImg.SetActive(false);
            this.gameOverObj.SetActive(false);
            this.OptionsObj.SetActive(false);
            this.quitObj.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.GAME && !this.gameHUDObj.activeSelf)
        {
            this.HeadShotmsg.SetActive(false);
            UnityEngine.Debug.Log("Enetring times");
            this.gameHUDObj.SetActive(true);
            this.mainMenuObj.SetActive(false);
            this.startObj.SetActive(false);
            this.pauseObj.SetActive(false);
            this.MissioncompleteObj.SetActive(false);
            this.gameOverObj.SetActive(false);
            this.LoadObj.SetActive(false);
            this.OptionsObj.SetActive(false);
            this.quitObj.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.PAUSE)
        {
            this.gameHUDObj.SetActive(false);
            this.mainMenuObj.SetActive(false);
            this.startObj.SetActive(false);
            this.pauseObj.SetActive(true);
            this.MissioncompleteObj.SetActive(false);
            this.gameOverObj.SetActive(false);
            this.OptionsObj.SetActive(false);
            this.quitObj.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.GAMEOVER)
        {
            this.gameHUDObj.SetActive(false);
            this.mainMenuObj.SetActive(false);
            this.pauseObj.SetActive(false);
            this.MissioncompleteObj.SetActive(false);
            this.gameOverObj.SetActive(true);
            this.startObj.SetActive(false);
            this.OptionsObj.SetActive(false);
            this.quitObj.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.MISSIONCOMPLETE && !this.MissioncompleteObj.activeSelf)
        {
            this.gameHUDObj.SetActive(false);
            this.mainMenuObj.SetActive(false);
            this.MissioncompleteObj.SetActive(true);
            this.pauseObj.SetActive(false);
            this.gameOverObj.SetActive(false);
            this.startObj.SetActive(false);
            this.OptionsObj.SetActive(false);
            if (PlayerPrefs.GetInt("NoAds") == 0)
            {
                AdsManager.Instance.ShowUnityAdmobHeyzap();
            }
            this.quitObj.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.OPTIONS && !this.OptionsObj.activeSelf)
        {
            this.gameHUDObj.SetActive(false);
            this.mainMenuObj.SetActive(false);
            this.startObj.SetActive(false);
            this.pauseObj.SetActive(false);
            this.MissioncompleteObj.SetActive(false);
            this.gameOverObj.SetActive(false);
            this.OptionsObj.SetActive(true);
            this.quitObj.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.LOAD && !this.LoadObj.activeSelf)
        {
            this.gameHUDObj.SetActive(false);
            this.mainMenuObj.SetActive(false);
            this.startObj.SetActive(false);
            this.pauseObj.SetActive(false);
            this.MissioncompleteObj.SetActive(false);
            this.gameOverObj.SetActive(false);
            this.LoadObj.SetActive(true);
            this.OptionsObj.SetActive(false);
            this.quitObj.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.QUIT && !this.quitObj.activeSelf)
        {
            if (PlayerPrefs.GetInt("NoAds", 0) == 0)
            {
                AdsManager.Instance.ShowUnityAdmobHeyzap();
            }
            this.gameHUDObj.SetActive(false);
            this.mainMenuObj.SetActive(false);
            this.startObj.SetActive(false);
            this.pauseObj.SetActive(false);
            this.MissioncompleteObj.SetActive(false);
            this.gameOverObj.SetActive(false);
            this.OptionsObj.SetActive(false);
            this.quitObj.SetActive(true);
        }
    }

    /// <summary>
    /// Called through Invoke by level1 to level9. It only switches to the GAME state and shows the
    /// loading image, and Update loads levelNum once the bar is full.
    /// </summary>
    public void LoadLevel()
    {
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        this.LoadingImg.SetActive(true);
    }

    /// <summary>
    /// Starts a rewarded video and turns the AudioListener back on.
    /// </summary>
    public void ShowRewarded()
    {
        AdsManager.Instance.ShowUnityRewardedvideo();
        AudioListener.pause = false;
    }
}
