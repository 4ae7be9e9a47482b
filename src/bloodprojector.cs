using UnityEngine;

public class bloodprojector : MonoBehaviour {
	
	public GameObject blood;

	// Use this for initialization
	void Start () {
		
	}
		

	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// After five seconds the whole object is deactivated, not only the blood child.
	/// </summary>
	public void enableblood(){
		blood.SetActive (true);
		Invoke ("Disappear", 5.0f);
	}


	void Disappear(){
		gameObject.SetActive (false);
	}

}
