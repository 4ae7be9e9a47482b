/*
 * Tracks player health for one round. Start resets energy and the health slider to 100, shows up
 * to two health kit icons from the saved "Kits" count, and reads the saved coin total. Each hit
 * removes 5 points, plays a sound at 30 or below, and updates the percentage text. Update animates
 * the ECG fill, reacts to the "BOOM" flag, and when energy reaches zero saves best kills and kits,
 * then calls GameOver.
 */
using UnityEngine;

public class energymenager : MonoBehaviour {

	private static energymenager instance;
	public int playerenergy;
	public int totalscore;
	public int currentkills;
	public int kills;
	public int HealthKits;
	public int i;
	public energymenager()
	{
	}
	public static energymenager Instance{ 
		get { 
			return instance;
		}
	}
	void Awake(){
	instance = this;
	}

	// Use this for initialization
	void Start () {
		GUIManager.Instance.healthss.value = 100;
		playerenergy = 100;
		SoundManager.Instance.s1 [2].Pause ();
		i = 0;
		HealthKits = PlayerPrefs.GetInt ("Kits",0);
		if (HealthKits == 0) {
			GUIManager.Instance.Health1.SetActive (false);
			GUIManager.Instance.Health2.SetActive (false);
		}else if (HealthKits == 1) {
			GUIManager.Instance.Health1.SetActive (true);
			GUIManager.Instance.Health2.SetActive (false);
		} else {
			GUIManager.Instance.Health1.SetActive (true);
			GUIManager.Instance.Health2.SetActive (true);
		}

		SoundManager.Instance.m1 [1].Play ();
		SoundManager.Instance.s1 [1].Play ();
		playerenergy = 100;
		GUIManager.Instance.HealthPercentage.text= "100%";
		totalscore =PlayerPrefs.GetInt("Totalcoins");
		MsgOFF ();
		
	}
	void gameover(){
	GUIManager.Instance.GameOver();
	}
	// Update is called once per frame
	void Update () {
		if (GUIManager.Instance.ECG.fillAmount < 1) {
			// At 0.3 per second the fill takes about 3.3 seconds to reach 1, then snaps back to 0.
			GUIManager.Instance.ECG.fillAmount += 0.3f * Time.deltaTime;
		} else {
			GUIManager.Instance.ECG.fillAmount = 0;
		}
		// Runs once while "BOOM" is 1 and the bomb is hidden, showing the bomb and ending the game
		// three seconds later.
		if (PlayerPrefs.GetInt ("BOOM") == 1 && !GUIManager.Instance.Bomb.activeSelf) {
			GUIManager.Instance.Bomb.SetActive (true);
			SoundManager.Instance.Explosions ();
			Invoke ("gameover", 3);
		}
		// The field i works as a latch, so this branch runs a single time even while energy stays
		// at or below zero.
		if (playerenergy <= 0 && i != 1) {
			i = 1;
			int bestkills = PlayerPrefs.GetInt ("bestkills",0);
		Debug.Log("best kills "+bestkills);
			if (currentkills > bestkills) {
				PlayerPrefs.SetInt ("bestkills", currentkills);
				bestkills = currentkills;
			}
			PlayerPrefs.Save ();
		Debug.Log("best kills  bad men "+bestkills);
			SoundManager.Instance.s1 [2].Pause ();
			GUIManager.Instance.GameOver ();
			PlayerPrefs.SetInt ("Kits",HealthKits);
		}
	}

	public void hit(){
	SoundManager.Instance.BodyHit ();
	// Energy and the slider both drop by 5, so twenty hits from 100 reach zero.
	playerenergy = playerenergy - 5;
	GUIManager.Instance.healthss.value = GUIManager.Instance.healthss.value - 5;
		if (playerenergy <= 30) 
		{
			SoundManager.Instance.s1 [2].Play ();
		} 
		else {
				SoundManager.Instance.s1 [2].Pause ();
		}		
		GUIManager.Instance.HealthPercentage.text = playerenergy.ToString ()+"%";
		Invoke ("MsgOFF", 0.5f);
			
	}

	public void MsgOFF(){

	GUIManager.Instance.left.SetActive (false);
		GUIManager.Instance.right.SetActive (false);
	}

	/// <summary>
	/// Each call counts one kill and adds the coins to the saved running total at once.
	/// </summary>
	public void addcoins(int coins){
    currentkills++;
		PlayerPrefs.SetInt("Totalcoins",PlayerPrefs.GetInt("Totalcoins",0)+coins);
		PlayerPrefs.Save();	
	}
}
