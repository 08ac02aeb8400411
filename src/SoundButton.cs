/*
 * A two-state sound toggle: each press flips CurrentButtonState, turns SoundManager's audio off or
 * on, and swaps the sprite through the ButtonObject on the same object. Enable and Disable only
 * show or hide its Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundButton : MonoBehaviour {

	public SoundButtonState CurrentButtonState = SoundButtonState.SoundOn;

	public void EnableButton()
	{
		GetComponent<Image>().enabled = true;
	}

	public void DisableButton()
	{
		GetComponent<Image>().enabled = false;
	}

	public void OnSoundButtonEvent()
	{
		if (CurrentButtonState == SoundButtonState.SoundOn)
		{
			SoundManager.GetInstance().DisableAudio();
			GetComponent<ButtonObject>().SetAsDisabled();
			CurrentButtonState = SoundButtonState.SoundOff;
		}
		else
		{
			SoundManager.GetInstance().EnableAudio();
			GetComponent<ButtonObject>().SetAsEnabled();
			CurrentButtonState = SoundButtonState.SoundOn;
		}
	}
}
