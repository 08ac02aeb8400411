/*
 * Plays game audio through the AudioSource on the same object as a singleton, and maps GameSounds
 * values to clips set in the inspector. Clips play either once over whatever is playing or as the
 * source's single looping clip, and the pause, resume, stop and mute calls act on that one source.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	float defaultVolume;
	bool isOneTime;
	bool isLoopable;

	public static SoundManager instance;
	[SerializeField]	AudioClip[] g_audioClips=new AudioClip[10];
	[SerializeField]    GameObject g_menuSoundButton;
	
	public static SoundManager GetInstance()
	{
		return instance;
	}
	void Awake()
	{
		if(instance==null)
			instance=this;
	}
	public void InitDefaultAudioMangerValues()
	{
		defaultVolume=1f;
		// The short PlaySound overloads use these values; until this runs they stay at 0 and
		// false, giving silent looping playback.
		isOneTime=true;
	}
	public void PlaySound(AudioClip l_audioClip,float l_volume,bool l_isOneTime)
	{
		if(l_audioClip==null)
		{
			return;
		}
		GetComponent<AudioSource>().volume=l_volume;
		// PlayOneShot can overlap the looping track; the other branch replaces the source clip and
		// loops it.
		if(l_isOneTime)
		{
			GetComponent<AudioSource>().PlayOneShot(l_audioClip);
		}
		else
		{
			GetComponent<AudioSource>().clip=l_audioClip;
			GetComponent<AudioSource>().loop=true;
			GetComponent<AudioSource>().Play();
		}
	}
	public void PlaySound(AudioClip l_audioClip)
	{
		PlaySound(l_audioClip,defaultVolume,isOneTime);
	}
	public void PlaySound(AudioClip l_audioClip,float l_volume)
	{
		PlaySound(l_audioClip,l_volume,isOneTime);
	}

	
	public void PauseSound()
	{
		GetComponent<AudioSource>().Pause();
	}
	public void ResumeSound()
	{
		GetComponent<AudioSource>().Play();
	}
	public void StopSound()
	{
		GetComponent<AudioSource>().Stop();
	}

	public void EnableAudio()
	{
		GetComponent<AudioSource>().mute=false;
	}
	public void DisableAudio()
	{
		GetComponent<AudioSource>().mute=true;
	}
	public void SetMenuSoundButtonAsDisabled()
	{
		g_menuSoundButton.GetComponent<ButtonObject>().SetAsDisabled();
		g_menuSoundButton.GetComponent<SoundButton>().CurrentButtonState=SoundButtonState.SoundOff;
	}


	public AudioClip GetAudioClip(GameSounds l_sound)
	{
		AudioClip l_activeAudioClip = new AudioClip();
		if(g_audioClips==null)
		{
			return null;
		}
	
		// Order in the inspector array matters: indices 0 to 7 follow this switch, e.g.
		// BUBBLE_BURST reads slot 1, and slots 8 and 9 are never read here.
		switch(l_sound)
		{
		case GameSounds.GAME_BG:
			l_activeAudioClip=g_audioClips[0];
			break;
		case GameSounds.BUBBLE_BURST:
			l_activeAudioClip=g_audioClips[1];
			break;
		case GameSounds.BUTTON_CLICK:
			l_activeAudioClip=g_audioClips[2];
			break;
		case GameSounds.MENU_BG:
			l_activeAudioClip=g_audioClips[3];
			break;
		case GameSounds.LOSE_LIFE:
			l_activeAudioClip=g_audioClips[4];
			break;
		case GameSounds.GAME_OVER:
			l_activeAudioClip=g_audioClips[5];
			break;
		case GameSounds.COLLECT_10:
			l_activeAudioClip=g_audioClips[6];
			break;
		case GameSounds.COLLECT_5:
			l_activeAudioClip=g_audioClips[7];
			break;
		default:
			break;
		}
		return l_activeAudioClip;
	}

}
