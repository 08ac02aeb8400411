/*
 * Shows and hides the main menu panel; showing it also sets the game state to MainMenu. The first
 * instance to wake is kept as the one GetInstance returns.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	public static MainMenu instance;

	[SerializeField] private GameObject		g_mainMenuObject;

	public static MainMenu GetInstance()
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

	public void InitMainMenu()
	{
		g_mainMenuObject.SetActive(true);
		MainDirector.GetInstance().SetGameState(GameStates.MainMenu);
	}

	public void HideMainMenu()
	{
		g_mainMenuObject.SetActive(false);
	}

	public void DestroyMainMenu()
	{
		Utilities.DestroyAll(g_mainMenuObject);
	}
}
