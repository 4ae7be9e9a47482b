using UnityEngine;

public class TurnOnAudio : MonoBehaviour {

	public GameObject myObj;

	// Use this for initialization
	void Start () {
		// The delayed call is scheduled first, so myObj reappears after four seconds even if it is
		// hidden now.
		Invoke ("On",4.0f);
		if (!myObj.GetComponent<AudioSource> ().isPlaying) {
		Debug.Log ("Not playing");
		myObj.SetActive (false);
		}

	}

	// Update is called once per frame
	void Update () {
	
	}

	public void On(){
		myObj.SetActive (true);
	}
}
