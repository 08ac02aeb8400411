using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The object stays active so that MenuManager finds it; only its Image goes on and off.
/// </summary>
public class PauseButton : MonoBehaviour {

	public void EnableButton()
	{
		GetComponent<Image>().enabled = true;
	}

	public void DisableButton()
	{
		GetComponent<Image>().enabled = false;
	}

	public void OnPauseButtonEvent()
	{
		MainDirector.TogglePauseButton();
	}
}
