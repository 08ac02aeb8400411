/*
 * Spawns a level-failure screen from a prefab at (0, 1, 0); each action removes that screen, then
 * either rebuilds the level manager or restarts the bubble manager.
 */
using UnityEngine;

public class LevelFail : MonoBehaviour 
{
	public static LevelFail instance;

	[SerializeField]
	private GameObject LevelFailPrefab;

	private GameObject LevelFailObject;

	public static LevelFail GetInstance()
	{
		return instance;
	}

	void Awake()
	{
		// Only the first instance to wake is published, and later ones leave the static field
		// unchanged.
		if(instance == null)
		{
			instance = this;
		}
	}

	public void InitLevelFail()
	{
		LevelFailObject = Instantiate(LevelFailPrefab, new Vector3(0f, 1f, 0f), Quaternion.identity);
	}

	public void DestroyLevelFail()
	{
		Utilities.DestroyAll(LevelFailObject);
	}

	public void ShowLevelSelect()
	{
		if (LevelFailObject == null)
		{
			return;
		}

		DestroyLevelFail();
		LevelManager.GetInstance().InitLevelManager();
	}

	public void RestartGame()
	{
		if (LevelFailObject == null)
		{
			return;
		}
		
		DestroyLevelFail();
		BubbleManager.GetInstance().DestroyBubbleManagerInstance();
		BubbleManager.GetInstance().InitBubbleManager();
	}
} 
