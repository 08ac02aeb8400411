/*
 * Spawns a level-win screen from a prefab at (0, 1, 0), then lets the player return to level
 * select or restart, with the next game taking the same restart path.
 */
using UnityEngine;

public class LevelWin : MonoBehaviour
{
	public static LevelWin instance;

	[SerializeField]
	private GameObject LevelWinPrefab;

	private GameObject LevelWinObject;

	public static LevelWin GetInstance()
	{
		return instance;
	}
	
	void Awake()
	{
		if(instance == null)
		{
			instance = this;
		}
	}

	public void ShowLevelSelect()
	{
		if(LevelWinObject == null)
		{
			return;
		}
		DestroyLevelWin();
		LevelManager.GetInstance().InitLevelManager();
	}

	public void RestartGame()
	{
		if(LevelWinObject == null)
		{
			return;
		}
		DestroyLevelWin();
		// The bubble manager is destroyed before being initialised again, after the win screen is
		// removed.
		BubbleManager.GetInstance().DestroyBubbleManagerInstance();
		BubbleManager.GetInstance().InitBubbleManager();
	}

	public void LoadNextGame()
	{
		if (LevelWinObject == null)
		{
			return;
		}
		
		RestartGame();
	}

	public void InitLevelWin()
	{
		LevelWinObject = Instantiate(LevelWinPrefab, new Vector3(0f, 1f, 0f), Quaternion.identity);
	}

	public void DestroyLevelWin()
	{
		Utilities.DestroyAll(LevelWinObject);
	}

}
