/*
 * Holds the shared state that GUIManager reads and writes through a static Instance set in Awake.
 * It starts in START and switches to MENU after a 10-second Invoke.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    private static GameManager instance;
    public MainStates mainstate;

    public static GameManager Instance
    {
        get
        {
            return instance;
        }
    }

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        this.mainstate = MainStates.START;
        base.Invoke("ShowMenu", 10f);
    }

    private void ShowMenu()
    {
        this.mainstate = MainStates.MENU;
    }

    private void Update()
    {
    }

    public static void level()
    {
    }

    public enum MainStates
    {
        START,
        MENU,
        GAME,
        GAMEOVER,
        PAUSE,
        MISSIONCOMPLETE,
        OPTIONS,
        LOAD,
        QUIT
    }
}
