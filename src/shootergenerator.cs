/*
 * Spawns shooter enemies on a timer and gives each one the first free slot in pointindicator; the
 * spawned enemy reads enemygeneratedforpoint through the static shooterInstance to find its point.
 * After every max spawns, it waits twice the step, raises max by 5, and cuts Timestep by 0.5 while
 * Timestep is above 5. If every slot is taken in level 2, the game ends.
 */
using UnityEngine;

public class shootergenerator : MonoBehaviour {
	int counter;
	int max=5;
	private static shootergenerator shooterinstance;
	public int enemygeneratedforpoint;
	public float Timestep;
	public float timer;
	public GameObject shooter;
	public GameObject[] points;

	public bool[] pointindicator = new bool[8];


	public shootergenerator()
	{
	}

	public static shootergenerator shooterInstance{ 
		get { 
			return shooterinstance;
		}
	}
	void Awake(){
		shooterinstance = this;
	}


	// Use this for initialization
	void Start () {
		timer = Timestep;
		for (int i = 0; i < pointindicator.Length - 1; i++) {
			pointindicator[i] = false ;
		}
	
	
	}
	
	// Update is called once per frame
	void Update () {
		if (timer < 0) {
			if (counter == max) {
				max=max+5;
				counter = 0;
				timer = 2*Timestep;
				if(Timestep >5)
				Timestep = Timestep - 0.5f;
			}
			else
				timer = Timestep;
			
				for (int i = 0; i < pointindicator.Length ; i++) {
					if (!pointindicator [i]) {
						pointindicator [i] = true;
						enemygeneratedforpoint = i;
						Instantiate (shooter, transform.position, transform.rotation);
					counter++;
						break;
					}
					if (i == pointindicator.Length - 1 && Application.loadedLevel == 2) {
					Debug.Log (i);
						GUIManager.Instance.what=1;
						GUIManager.Instance.GameOver ();
					}
				}
			
			
			}
	

		else {
			timer -= Time.deltaTime;
		}
	}
}
