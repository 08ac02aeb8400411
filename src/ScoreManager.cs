/*
 * Shows the end-of-level score panel and handles its reset and level-select buttons.
 */
using UnityEngine;
using UnityEngine.UI;
public class ScoreManager : MonoBehaviour {
	public static ScoreManager instance;
	
	[SerializeField]
	GameObject g_scoreMenu;
	
	[SerializeField]
	Text g_scoreText;
	
	
	public static ScoreManager GetInstance()
	{
		return instance;
	}
	void Awake()
	{
		if(instance==null)
			instance=this;
	}
	public void SetScore(int l_score)
	{
		g_scoreText.text=l_score.ToString();
	}
	public void EnableScoreMenu()
	{
		// The panel appears with the current bubble score only when the stop flag is clear; the
		// flag is cleared either way, so it suppresses a single showing.
		if(!BubbleManager.GetInstance().GetGameStopFlag())
		{
			g_scoreMenu.SetActive(true);
			SetScore(BubbleManager.GetInstance().GetBubbleScore());
		}
		BubbleManager.GetInstance().SetGameStopFlag(false);
	}
	public void DisableScoreMenu(){
		g_scoreMenu.SetActive(false);
	}
	public void OnResetEvent()
	{
		DisableScoreMenu();
		// Destroy comes before init so the field restarts fresh.
		BubbleManager.GetInstance().DestroyBubbleManagerInstance();
		BubbleManager.GetInstance().InitBubbleManager();
	}
	public void OnLevelSelectEvent()
	{
		DisableScoreMenu();
		ShowLevelSelect();
	}
	public void ShowLevelSelect()
	{
		LevelManager.GetInstance().InitLevelManager();
	}
}
