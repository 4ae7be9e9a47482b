using UnityEngine;

public class levelManager : MonoBehaviour {

	private static levelManager instance;
	public GameObject endGametrigger;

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
		// MissionComplete leaves the GAME state, so the level ends once.
		if (endGametrigger.activeSelf && GameManager.Instance.mainstate == GameManager.MainStates.GAME) {
			GUIManager.Instance.MissionComplete ();
		}
	}
}
