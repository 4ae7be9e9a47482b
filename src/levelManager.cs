using UnityEngine;

public class levelManager : MonoBehaviour {

	private static levelManager instance;
	public GameObject endGametrigger;
	private bool done;

	public static levelManager Instance{ 
		get { 
			return instance;
		}
	}
	void Awake(){
		instance = this;
	}

	// Update is called once per frame
	void Update () {
		// Once only: NextMission sets the GAME state again before the next level loads.
		if (!done && endGametrigger.activeSelf && GameManager.Instance.mainstate == GameManager.MainStates.GAME) {
			done = true;
			GUIManager.Instance.MissionComplete ();
		}
	}
}
