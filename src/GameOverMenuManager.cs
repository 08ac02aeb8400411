/*
 * Shows and hides the game-over panel and handles its buttons: restart begins a new round through
 * BubbleManager, and level select stops the game and opens LevelManager.
 */
using UnityEngine;

public class GameOverMenuManager : MonoBehaviour {
	
	public static GameOverMenuManager instance;

	[SerializeField] private GameObject		GameOverMenuObject;
	public static GameOverMenuManager GetInstance()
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

	public void InitGameOverMenu()
	{
		// Shows an interstitial ad and sets the GameOver state before StopGame ends the round,
		// which skips the high-score prompt.
		GoogleMobileAdsDemoScript.GetInstance().ShowInterstitial();
		MainDirector.GetInstance().SetGameState(GameStates.GameOver);
		GameOverMenuObject.SetActive(true);
		BubbleManager.GetInstance().StopGame();
	}
	
	public void DisableGameOverMenu()
	{
		GameOverMenuObject.SetActive(false);
	}
	
	public void OnRestartEvent()
	{
		DisableGameOverMenu();
		BubbleManager.GetInstance().InitBubbleManager();
	}

	public void OnLevelSelectEvent()
	{
		DisableGameOverMenu();
		BubbleManager.GetInstance().StopGame();
		LevelManager.GetInstance().InitLevelManager();
	}
}
