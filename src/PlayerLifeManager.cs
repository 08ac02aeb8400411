/*
 * Shows the player's lives as a row of icons. A lost life hides the last visible icon and a gained
 * life shows the first hidden one, so the visible icons stay packed at the front of the array.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerLifeManager : MonoBehaviour {

	public static PlayerLifeManager instance;
	[SerializeField] private Image g_LifeBg;
	[SerializeField] private Image g_coinImage;
	[SerializeField] private Image[] g_lifeArray = new Image[3];
	public static PlayerLifeManager GetInstance()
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

	public void EnablePlayerLife() {
		g_LifeBg.enabled = true;
		g_coinImage.enabled = true;
		for(int i = 0 ; i < g_lifeArray.Length ; i++)
		{
			g_lifeArray[i].enabled = true;
		}
	}

	public void DisablePlayerLife() {
		g_LifeBg.enabled = false;
		g_coinImage.enabled = false;
		for(int i = 0 ; i < g_lifeArray.Length ; i++)
		{
			g_lifeArray[i].enabled = false;
		}
	}
	public void DecrementPlayerLife() {
		// With three icons shown, successive calls hide index 2, then 1, then 0, and once none are
		// shown a call does nothing.
		for (int i = g_lifeArray.Length - 1; i >= 0 ; i--) {
			if(g_lifeArray[i].enabled) {
				g_lifeArray[i].enabled = false;
				return;
			}

		}
	}

	IEnumerator DisableParticleAfterAnimation() {
		yield return new WaitForSeconds (1);
		StopCoroutine ("DisableParticleAfterAnimation");
	}

	public void IncrementPlayerLife() {
		for (int i = 0; i < g_lifeArray.Length; i++) {
			if(!g_lifeArray[i].enabled) {
				g_lifeArray[i].enabled = true;
				return;
			}
			
		}
	}

	/// <summary>
	/// Unlike EnablePlayerLife, this leaves the background and coin image as they are.
	/// </summary>
	public void ResetPlayerLife() {
		for(int i = 0 ; i < g_lifeArray.Length ; i++)
		{
			g_lifeArray[i].enabled = true;
		}
	}
}
