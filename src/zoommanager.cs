/*
 * Links a UI scrollbar to zoom on the Player-tagged object's GunHanddle component. onvaluchaged
 * maps the scrollbar value to a call: a value of 0 calls Zoomminus, and each quarter of the range
 * above 0 selects zoom step 0 to 3. Update hides the zoom image while the value is 0 and calls
 * zoomActive every frame while the value is above 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class zoommanager : MonoBehaviour {


	private static zoommanager instance;
	public GameObject Slider;
	public 	GameObject player;
	public GameObject zoom;

	public zoommanager()
	{
	}
	public static zoommanager Instance{ 
		get { 
			return instance;
		}
	}
	void Awake(){
		instance = this;
	}

	// Use this for initialization
	void Start () {
	if (Slider != null) {
			Slider.GetComponent<Scrollbar> ().value = 0.0f;
		}
		player = GameObject.FindGameObjectWithTag ("Player");
	}

	public void GetPlayer()
	{
		player = GameObject.FindGameObjectWithTag ("Player");
	}
	
	// Update is called once per frame
	void Update () {
		if (Slider.GetComponent<Scrollbar> ().value <= 0.0f && GUIManager.Instance.Zoomimg!=null) {
			GUIManager.Instance.Zoomimg.SetActive (false);
		}
		if (Slider.GetComponent<Scrollbar> ().value > 0.0f) {
			player.GetComponent<GunHanddle> ().zoomActive ();
		}

	}
	public void zoomm()
	{
	}

	public void ValueZero(){
		Slider.GetComponent<Scrollbar> ().value = 0.0f;

	}

	public void onvaluchaged()
	{
		// Finds the player again if the reference is missing, since the lookup in Start may have
		// returned null.
		if (player == null) {
			GetPlayer ();
		}
		if (Slider.GetComponent<Scrollbar> ().value == 0.0f) {
			player.GetComponent<GunHanddle> ().Zoomminus ();
		} else if (Slider.GetComponent<Scrollbar> ().value > 0.0f && Slider.GetComponent<Scrollbar> ().value < 0.25) {
			player.GetComponent<GunHanddle> ().ZoomAdjust(0);
		} else if (Slider.GetComponent<Scrollbar> ().value >= 0.25 && Slider.GetComponent<Scrollbar> ().value < 0.5) {
			player.GetComponent<GunHanddle> ().ZoomAdjust(1);
		} else if (Slider.GetComponent<Scrollbar> ().value >= 0.5 && Slider.GetComponent<Scrollbar> ().value < 0.75) {
			player.GetComponent<GunHanddle> ().ZoomAdjust(2);
		}else if (Slider.GetComponent<Scrollbar> ().value >= 0.75 && Slider.GetComponent<Scrollbar> ().value <= 1.0f) {
			player.GetComponent<GunHanddle> ().ZoomAdjust(3);
		}
	}
	
}
