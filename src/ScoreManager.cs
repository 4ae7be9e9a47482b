/*
 * Singleton holding the score, which SaveScore writes to the "coins" preference, plus a helper
 * that formats a count of seconds as zero-padded minutes and seconds.
 */
using UnityEngine;
using UnityEngine.UI; 

public class ScoreManager : MonoBehaviour {

	private static ScoreManager instance;
	public  int score ;
	private string timeString;
	public ScoreManager()
	{
	}
	public static ScoreManager Instance{ 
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

	/// <summary>
	/// Each part below 10 gets a leading zero. For example, 125 gives 2 minutes and 5 seconds, so
	/// the result is "02:05".
	/// </summary>
	public string GetTimeString(int timeTkn){
		int minutes = timeTkn / 60;
		int seconds = timeTkn % 60;
		if (seconds < 10 && minutes < 10) {
			timeString = "0"+minutes.ToString() + ":0" + seconds.ToString();
		} else if (seconds > 9 && minutes < 10) {
			timeString = "0"+minutes.ToString() + ":" + seconds.ToString();
		} else if (seconds <  10 && minutes > 9) {
			timeString = minutes.ToString() + ":0" + seconds.ToString();
		}else{
			timeString = minutes.ToString() + ":" + seconds.ToString();
		}
		return timeString;
	}

	public void UpdateScore ()
	{
	}

	public void SaveScore()
	{
		PlayerPrefs.SetInt ("coins", score);
	}
	// Update is called once per frame
	void Update () {
	}
}
