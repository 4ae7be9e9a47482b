/*
 * Singleton that mutes or unmutes two groups of audio sources, s1 for sound and m1 for music, from
 * the "sound" and "music" preferences, which default to 1 (on). It also swaps the on/off button
 * objects to match. The ON/OFF handlers store the new preference, switch the buttons, then reapply
 * the setting through SoundOnOff or MusicOnOff. Start reapplies both saved states, and other
 * scripts play sounds by fixed indices into s1.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	private static SoundManager instance;
	public AudioSource[] s1;
	public AudioSource[] m1;
	public AudioClip[] c1;
	public GameObject musciOffButton,soundOffButton,musciOnButton,soundOnButton;

	public int musicState = 1,soundState=1;

	public  SoundManager()
	{
	}
	public static SoundManager Instance{ 
		get { 
			return instance;
		}
	}
	void Awake(){
		instance = this;
	}

	void Start () {
		SoundOnOff ();
		MusicOnOff();
		Invoke ("RAdioINgame",2.0f);
	}
		
	void Update () {
	
	}
	// sound off on button
	public void SoundON(){
		Debug.Log("IN soundclick button");
		PlayerPrefs.SetInt ("sound", 1);	
		soundOffButton.SetActive (true);
		soundOnButton.SetActive(false);
		SoundOnOff ();
	}
	// sound off on button
	public void SoundOFF(){
		PlayerPrefs.SetInt ("sound", 0);
		soundOffButton.SetActive (false);
		soundOnButton.SetActive (true);
		SoundOnOff ();
	}
	// On and OFF sound
	public void SoundOnOff()
	{
		// Only the off branch touches the buttons, showing the on button; when sound is on, the
		// buttons keep whatever state they already had.
		soundState = PlayerPrefs.GetInt ("sound", 1);
		if (soundState == 1) {

				for (int i = 0; i < s1.Length; i++) {
					s1 [i].mute = false;
				}
			} else {
				for (int i = 0; i < s1.Length; i++) {
					Instance.s1 [i].mute = true;
				}
				soundOffButton.SetActive (false);
				soundOnButton.SetActive(true);
			}
		
	}
	// music off on button
	public void MusicON(){
		PlayerPrefs.SetInt("music",1);	
		musciOffButton.SetActive(true);
		musciOnButton.SetActive(false);
		MusicOnOff ();
	}
	public void MusicOFF(){
		PlayerPrefs.SetInt("music",0);
		musciOffButton.SetActive(false);
		musciOnButton.SetActive(true);
		MusicOnOff ();
	}
	public void MusicOnOff(){
		musicState = PlayerPrefs.GetInt ("music",1);

		 if (musicState == 1) {

			for (int i = 0; i < m1.Length; i++) {
				Instance.m1 [i].mute = false;
			}
		} else {
			for (int i = 0; i < m1.Length; i++) {
				Instance.m1 [i].mute = true;
			}
			musciOffButton.SetActive (false);
			musciOnButton.SetActive(true);
		}

	}

	public void RAdioINgame(){
	}
	public void BodyHit(){
	// The int overload of Random.Range excludes its upper bound, so this always picks index 5.
	int i = Random.Range (5, 6);
		s1 [i].Play ();
	}
	public void Death(){
	s1 [1].Play ();
	}

	public void EnemyFiringStart()
	{
		s1[7].Play();
	}
	public void EnemyFiringStop()
	{
		s1 [7].Stop ();
	}
	public void Explosions()
	{
	s1 [6].Play ();
	}
	public void onButtonClick()
	{
		Debug.Log ("INBUTTONCLICK");
		// A missing or destroyed Unity object converts to false, so the play call is skipped.
		if (s1[0]) 
		{
			s1 [0].Play();
		}
	}
	public void PlayMenu(){
		if (!m1 [0].isPlaying) {
			m1 [0].Play ();
		}
	}
}
