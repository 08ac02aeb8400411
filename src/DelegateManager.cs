/*
 * Holds one public delegate field per game event, reached through the singleton, so one script can
 * raise an event that others subscribe to. Callers check a field for null before invoking it,
 * because an event with no subscribers is null.
 */
using UnityEngine;

public class DelegateManager : MonoBehaviour {
	
	public static DelegateManager instance;
	
	public OnMenuInitDelegate OnMenuInitialized;
	public OnGameStartedDelegate OnGameStarted;
	public OnGamePausedDelegate OnGamePaused;
	public OnGameResumedDelegate OnGameResumed;
	public OnLevelFailedDelegate OnLevelFailed;
	public OnLevelAdvancedDelegate OnLevelAdvanced;
	
	public delegate void OnMenuInitDelegate();
	public delegate void OnGameStartedDelegate();
	public delegate void OnGamePausedDelegate();
	public delegate void OnGameResumedDelegate();
	public delegate void OnLevelFailedDelegate();
	public delegate void OnLevelAdvancedDelegate();
	
	public static DelegateManager GetInstance()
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
}
