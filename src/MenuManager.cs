/*
 * Wires the in-game HUD to game events and opens the main and high-score menus. InitMenuManager
 * loads the unlocked level, subscribes HUD hide/show handlers and the score menu to
 * DelegateManager events, then shows the main menu with the score menu hidden.
 */
using UnityEngine;
using UnityEngine.UI;
public class MenuManager : MonoBehaviour {
	public static MenuManager instance;
	
	[SerializeField] 
	PauseButton PauseButtonObject;
	[SerializeField]
	SoundButton SoundButtonObject;
	
	[SerializeField]
	Image ScoreTextField;
	[SerializeField]
	Text ScoreText;
	
	public static MenuManager GetInstance()
	{
		return instance;
	}
	void Awake()
	{
		if(instance==null)
			instance=this;
	}
	public void InitMenuManager()
	{
		// PlayerPrefs.GetInt returns 0 when the key was never saved.
		Utilities.CurrentUnlockLevel=PlayerPrefs.GetInt("UnlockLevel");
		
		
		// Each call of InitMenuManager adds these subscriptions again, so handlers would run once
		// per call made.
		DelegateManager.GetInstance().OnMenuInitialized+=DisableInGameButtons;
		DelegateManager.GetInstance().OnGameStarted+=EnableInGameButtons;
		DelegateManager.GetInstance().OnGamePaused+=DisableInGameButtons;
		
		DelegateManager.GetInstance().OnLevelAdvanced+=ScoreManager.GetInstance().EnableScoreMenu;
		
		MainMenu.GetInstance().InitMainMenu();
		ScoreManager.GetInstance().DisableScoreMenu();
	}
	public void ShowHighScoreMenu()
	{
		MainDirector.GetInstance().SetGameState(GameStates.HighScore);
		MainMenu.GetInstance().HideMainMenu();
		HighScore.GetInstance().InitHighScoreMenu();
	}
	
	public void UpdateMenuManager(){
		
	}
	
	public void DisableInGameButtons()
	{
		ScoreTextField.enabled=false;
		ScoreText.enabled=false;
		// GetComponentInChildren also checks the object itself, so this reaches the serialized
		// button or one below it.
		PauseButtonObject.GetComponentInChildren<PauseButton>().DisableButton();
		SoundButtonObject.GetComponentInChildren<SoundButton>().DisableButton();
	}
	public void EnableInGameButtons()
	{
		ScoreTextField.enabled=true;
		ScoreText.enabled=true;
		PauseButtonObject.GetComponentInChildren<PauseButton>().EnableButton();
		SoundButtonObject.GetComponentInChildren<SoundButton>().EnableButton();
	}
}
