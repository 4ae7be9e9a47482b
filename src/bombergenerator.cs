using UnityEngine;

public class bombergenerator : MonoBehaviour {

	public float Timestep;
	public float timer;
	public GameObject bomber;

	// Use this for initialization
	void Start () {
		timer = Timestep;
	}

	// Update is called once per frame
	void Update () {
		// Pressing Z pauses the Editor.
		if (Input.GetKeyDown (KeyCode.Z)) {
			Debug.Break ();
		}
		// Spawns only after the timer drops below zero, so each gap is slightly longer than
		// Timestep.
		if (timer < 0) {
			timer = Timestep;
			Instantiate (bomber,transform.position,transform.rotation);
		}else{
			timer -= Time.deltaTime;
		}
	}
}
