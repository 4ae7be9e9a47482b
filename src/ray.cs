using UnityEngine;

public class ray : MonoBehaviour {

	public float Timestep;
	public float timer;

	// Update is called once per frame
	void Update () {
		if (GUIManager.Instance.StopScene) {
			return;
		}
		// Fires at the player once per Timestep while enabled.
		if (timer < 0) {
			timer = Timestep;
			SoundManager.Instance.EnemyFiringStart ();
			energymenager.Instance.hit ();
			Transform player = GameObject.FindGameObjectWithTag ("Player").transform;
			if (Vector3.Dot (transform.position - player.position, player.right) > 0) {
				GUIManager.Instance.SendMessage ("OnRight");
			} else {
				GUIManager.Instance.SendMessage ("OnLeft");
			}
		} else {
			timer -= Time.deltaTime;
		}
	}

	void OnDisable(){
		SoundManager.Instance.EnemyFiringStop ();
	}
}
