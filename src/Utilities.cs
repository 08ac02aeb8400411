using UnityEngine;

public static class Utilities {
	public static int MissedBubbleCount;
	public static int PlayerLife = 3;
	/// <summary>
	/// Misses beyond this count cost a life.
	/// </summary>
	public static int GameOverBubbleCount = 5;
	public static int currentLevel = 1;
	public static int CurrentUnlockLevel;
	/// <summary>
	/// True while paused: taps on bubbles are ignored.
	/// </summary>
	public static bool g_isInputDisabled;

	public static void ResetMissedBubbleCount()
	{
		MissedBubbleCount = 0;
	}

	public static void ToggleInput(bool l_isInputDisabled)
	{
		g_isInputDisabled = l_isInputDisabled;
	}

	public static void DestroyAll(GameObject l_object)
	{
		Object.Destroy(l_object);
	}
}
