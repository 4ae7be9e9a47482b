/*
 * Keeps the first DontDestroy object alive across scene loads and destroys any later duplicate.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour {

	
void Awake() 
	{
		if (FindObjectsOfType<DontDestroy>().Length > 1)
		{
			Destroy(gameObject);
		}
		else
		{
		DontDestroyOnLoad(this);
		}
	}

	// Use this for initialization
	void Start () {
	
	}

	void Update () {
	
	}
}
