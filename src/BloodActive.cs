/*
 * Runs a timed death sequence: OnDeath shows the blood projector, BloodSpot spawns a blood spot at
 * the head 2.5 seconds later, and gameover runs 2 seconds after that, showing the level end
 * trigger once no RayShooter-tagged objects remain. Update then grows the spawned spot by 0.5% per
 * frame until its x scale passes 0.15.
 */
using UnityEngine;

public class BloodActive : MonoBehaviour {
	private static BloodActive instance;
	public float T;
	public bool blood;
	public Animator anim;
	public GameObject bloodPrefab;
	public GameObject bloodProj;
	public GameObject bloodSpot;
	public GameObject Head;

	public bool HasGun;
	public GameObject gun;

	int currentKills;

	public BloodActive()
	{
	}
	public static BloodActive Instance{ 
		get { 
			return instance;
		}
	}
	void Awake(){
		instance = this;
	}
	// Use this for initialization
	void Start () {
		
	}
	public void OnDeath(){
		bloodProj.SetActive (true);
		Invoke ("BloodSpot", 2.5f);
		Debug.Log ("IN FUNC");
	}

	public void BloodSpot(){
		bloodPrefab = Instantiate (bloodSpot, Head.transform.position, Quaternion.identity);
		Invoke ("gameover",2);
	}
	public void gameover(){
		if(GameObject.FindGameObjectsWithTag ("RayShooter").Length <= 0)
		{
			Debug.Log ("IN GameOVer");
		levelManager.Instance.endGametrigger.SetActive(true);
		}
	}
	// Update is called once per frame
	void Update () {
		if (bloodPrefab != null && bloodPrefab.transform.localScale.x <= 0.15) {
		
		
			bloodPrefab.transform.localScale = (bloodPrefab.transform.localScale) * 1.005f;
		}
	}
}
