/*
 * When a collider tagged Player enters or stays in this trigger, enables the first ray component
 * found under the object seven parents above it.
 */
using UnityEngine;

public class AlertTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter(Collider CoL){
		if (CoL.gameObject.tag == "Player") {
			gameObject.transform.parent.parent.parent.parent.parent.parent.parent.gameObject.GetComponentInChildren<ray>().enabled = true;
		}
	}
	void OnTriggerStay(Collider CoL)
	{
		if (CoL.gameObject.tag == "Player") {
			gameObject.transform.parent.parent.parent.parent.parent.parent.parent.gameObject.GetComponentInChildren<ray>().enabled = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
