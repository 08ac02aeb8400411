using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The five best names and scores, highest first, kept in PlayerPrefs.
/// </summary>
public class HighScore : MonoBehaviour {

	public static HighScore instance;

	[SerializeField] private GameObject		g_highScoreMenu;
	[SerializeField] private Text			g_highScoreText;
	[SerializeField] private GameObject		g_namePrompt;
	[SerializeField] private InputField		g_nameInput;

	string[] g_names = new string[5];
	int[] g_scores = new int[5];

	public static HighScore GetInstance()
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

	public void GetHighScores()
	{
		for (int i = 0; i < g_scores.Length; i++)
		{
			g_names[i] = PlayerPrefs.GetString("HighScoreName" + i);
			g_scores[i] = PlayerPrefs.GetInt("HighScore" + i);
		}
	}

	/// <summary>
	/// A score enters the table only above its lowest score.
	/// </summary>
	public bool CheckForHighScore(int l_score)
	{
		return l_score > g_scores[g_scores.Length - 1];
	}

	public void GetPlayerName()
	{
		g_nameInput.text = "";
		g_namePrompt.SetActive(true);
	}

	/// <summary>
	/// Puts the name and the round's score in their place; the entries below move down one and the
	/// lowest drops out.
	/// </summary>
	public void OnNameEnteredEvent()
	{
		string l_name = g_nameInput.text;
		int l_score = BubbleManager.GetInstance().GetBubbleScore();
		for (int i = 0; i < g_scores.Length; i++)
		{
			if (l_score > g_scores[i])
			{
				string l_movedName = g_names[i];
				int l_movedScore = g_scores[i];
				g_names[i] = l_name;
				g_scores[i] = l_score;
				l_name = l_movedName;
				l_score = l_movedScore;
			}
			PlayerPrefs.SetString("HighScoreName" + i, g_names[i]);
			PlayerPrefs.SetInt("HighScore" + i, g_scores[i]);
		}
		PlayerPrefs.Save();
		g_namePrompt.SetActive(false);
		if (DelegateManager.GetInstance().OnLevelAdvanced != null)
		{
			DelegateManager.GetInstance().OnLevelAdvanced();
		}
	}

	public void InitHighScoreMenu()
	{
		g_highScoreText.text = "";
		for (int i = 0; i < g_scores.Length; i++)
		{
			g_highScoreText.text += (i + 1) + ". " + g_names[i] + " " + g_scores[i] + "\n";
		}
		g_highScoreMenu.SetActive(true);
	}

	public void DestroyHighScore()
	{
		g_highScoreMenu.SetActive(false);
		MainMenu.GetInstance().InitMainMenu();
	}
}
