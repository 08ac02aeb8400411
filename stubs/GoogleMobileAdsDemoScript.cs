// Stand-in for the ad service's script (not the ad service): it shows no ad, it only says that an
// interstitial was shown.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour {

	public static GoogleMobileAdsDemoScript instance;

	public static GoogleMobileAdsDemoScript GetInstance()
	{
		return instance;
	}

	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}

	public void ShowInterstitial()
	{
		Debug.Log("Interstitial shown");
	}
}
