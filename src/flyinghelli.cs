using UnityEngine;

public class flyinghelli : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Five degrees per frame, so the speed follows frame rate: 300 degrees per second at 60
		// fps.
		gameObject.transform.Rotate (new Vector3(0,5,0));
	}
}
