/*
 * Drives the touch-area canvas through two Animator bools: EnableTouchArea turns the area on or
 * off, and DisableText hides its hint text. Enabling the area shows the text and starts a timer
 * that hides it again after 5 s.
 */
using UnityEngine;
using System.Collections;

public class TouchAreaManager : MonoBehaviour {

	public static TouchAreaManager instance;
	[SerializeField] private GameObject		g_touchAreaCanvas;

	public static TouchAreaManager GetInstance()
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

	public void EnableTouchArea() {
		DisableAnimationAfterDelay();
		EnableTouchAreaText();
		g_touchAreaCanvas.GetComponent<Animator> ().SetBool ("EnableTouchArea", true);
	}

	public void DisableTouchAreaText() {
		g_touchAreaCanvas.GetComponent<Animator> ().SetBool ("DisableText", true);
	}

	public void EnableTouchAreaText() {
		g_touchAreaCanvas.GetComponent<Animator> ().SetBool ("DisableText", false);
	}
	public void DisableAnimationAfterDelay() {
		// Each call restarts the coroutine, so the text hides 5 s after the latest call.
		StopCoroutine("DisableAnimation");
		StartCoroutine("DisableAnimation");
	}

	/// <summary>
	/// Leaves DisableText as it is, so the hint text shows again only through EnableTouchArea or
	/// EnableTouchAreaText.
	/// </summary>
	public void DisableTouchArea() {
		g_touchAreaCanvas.GetComponent<Animator> ().SetBool ("EnableTouchArea", false);
	}

	public IEnumerator DisableAnimation() {
		yield return new WaitForSeconds (5);
		DisableTouchAreaText ();
		StopCoroutine ("DisableAnimation");
	}

}
