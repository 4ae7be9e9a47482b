using UnityEngine;

public class GunHanddle : MonoBehaviour {

	private static GunHanddle instance;
	private float normalView;

	public static GunHanddle Instance{ 
		get { 
			return instance;
		}
	}
	void Awake(){
		instance = this;
	}

	// Use this for initialization
	void Start () {
		normalView = Camera.main.fieldOfView;
	}

	/// <summary>
	/// Fires along the main camera's view; an enemy still tagged "RayShooter" that is hit dies and
	/// counts as a kill.
	/// </summary>
	public void Shoot(){
		RaycastHit hit;
		if (Physics.Raycast (Camera.main.transform.position, Camera.main.transform.forward, out hit)) {
			BloodActive enemy = hit.collider.GetComponentInParent<BloodActive> ();
			if (enemy != null && enemy.tag == "RayShooter") {
				enemy.GetComponentInChildren<ray> ().enabled = false;
				enemy.tag = "Untagged";
				enemy.OnDeath ();
				energymenager.Instance.addcoins (10);
			}
		}
	}

	// Gun 1 -> 2 -> 3 -> 1, only the current one shown.
	public void SwitchGun(){
		Guns guns = GetComponent<Guns> ();
		bool first = guns.gun1.activeSelf;
		bool second = guns.gun2.activeSelf;
		guns.gun1.SetActive (!first && !second);
		guns.gun2.SetActive (first);
		guns.gun3.SetActive (second);
	}

	public void zoomActive(){
		GUIManager.Instance.Zoomimg.SetActive (true);
	}

	// Each level narrows the field of view by another 10 degrees.
	public void ZoomAdjust(int level){
		Camera.main.fieldOfView = normalView - 10 * (level + 1);
	}

	public void Zoomminus(){
		Camera.main.fieldOfView = normalView;
	}
}
