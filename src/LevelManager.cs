/*
 * Opens and closes the level-select panel, saving the game state in effect on opening so closing
 * can restore it. Picking easy or hard passes level number 1 or 10 to LevelSelect, closes the
 * panel, restarts any running bubble field and shows an interstitial ad.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
	public static LevelManager instance;

	[SerializeField] GameObject LevelObject;
	[SerializeField] LevelObject LevelObjectInstance;

	GameStates g_prevGamestate;
	public static LevelManager GetInstance()
	{
		return instance;
	}
	void Awake()
	{
		if(instance==null)
			instance=this;
	}
	public void OnEasySelectEvent()
	{
		DisableLevelManager();
		LevelSelect.GetInstance().SetCurrentLevelInfo(1);
		DestroyLevelPopup();
		GoogleMobileAdsDemoScript.GetInstance().ShowInterstitial();
	}
	public void OnHardSelectEvent()
	{
		DisableLevelManager();
		LevelSelect.GetInstance().SetCurrentLevelInfo(10);
		DestroyLevelPopup();
		GoogleMobileAdsDemoScript.GetInstance().ShowInterstitial();
	}
	public  void InitLevelManager()
	{
		Debug.Log("Current GameState :"+MainDirector.GetInstance().GetGameState());
		// Must run before DisableLevelManager, which restores this value; from the pause menu it
		// is Paused, so closing the panel reopens that menu.
		g_prevGamestate=MainDirector.GetInstance().GetGameState();
		MainDirector.GetInstance().SetGameState(GameStates.LevelSelect);
		LevelObject.SetActive(true);
	}
	public void DisableLevelManager()
	{
		MainDirector.GetInstance().SetGameState(g_prevGamestate);
		if(g_prevGamestate==GameStates.Paused)
		{
			PauseMenuManager.GetInstance().InitPauseMenu();
		}
		LevelObject.SetActive(false);	
	}
	public void DestroyLevelPopup()
	{
		// With no bubble field started, nothing is torn down or rebuilt.
		if(!BubbleManager.GetInstance().GetBubbleInitStatus())
		{
			return;
		}
		
		BubbleManager.GetInstance().DestroyBubbleManagerInstance();
		if(MainDirector.currentGameState==GameStates.Paused || MainDirector.currentGameState==GameStates.Stopped)
		{
			MainDirector.TogglePauseButton();
		}
		BubbleManager.GetInstance().InitBubbleManager();
	}
}
