using UnityEngine;

public class shooter_enemy_AI : MonoBehaviour {

	private Animator anim;
	public float Timestep;
	public float timer;
	int state;
	// Use this for initialization
	void Start () {
		anim = gameObject.GetComponent<Animator> ();
		timer = Timestep;
		// Stands at the point that the generator claimed for it.
		transform.position = shootergenerator.shooterInstance.points [shootergenerator.shooterInstance.enemygeneratedforpoint].transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Steps EnemState through 0 to 5 and back to 0, one state per Timestep.
		if (timer < 0) {
			timer = Timestep;
			anim.SetInteger ("EnemState", state);
			state++;
			if (state == 6) {
				state = 0;
			}

		}
		timer -= Time.deltaTime;
	}
}
