/*
 * Shows the pause panel and handles its resume and level-select buttons.
 */
using UnityEngine;

public class PauseMenuManager : MonoBehaviour {

	public static PauseMenuManager instance;

	[SerializeField]
	GameObject PauseMenuObject;

	public static PauseMenuManager GetInstance()
	{
		return instance;
	}
	void Awake()
	{
		if(instance==null)
			instance=this;
	}
	public void InitPauseMenu()
	{
		MainDirector.GetInstance().SetGameState(GameStates.Paused);
		PauseMenuObject.SetActive(true);
	}
	
	public void DisablePauseMenu()
	{
		PauseMenuObject.SetActive(false);
	}
	public void OnResumeEvent()
	{
		DisablePauseMenu();
		MainDirector.TogglePauseButton();
	}
	public void OnLevelSelectEvent()
	{
		DisablePauseMenu();
		// Time scale goes back to 1 before the level menu opens; that menu records Paused as the
		// state to return to.
		Time.timeScale=1;
		LevelManager.GetInstance().InitLevelManager();
	}
}
