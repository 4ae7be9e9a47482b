// Stand-in for the ad networks: shows no ad, logs which one was asked for, and never grants a reward.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	public static AdsManager Instance;

	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
		}
	}

	public void ShowInterstitial()
	{
		Debug.Log("Ad asked for: interstitial");
	}

	public void ShowUnityAdmobHeyzap()
	{
		Debug.Log("Ad asked for: UnityAdmobHeyzap");
	}

	public void ShowHeyzappadd()
	{
		Debug.Log("Ad asked for: Heyzap");
	}

	public void ShowUnityRewardedvideo()
	{
		Debug.Log("Ad asked for: rewarded video (no reward)");
	}
}
