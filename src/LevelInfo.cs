using UnityEngine;

public class LevelInfo {
	public Vector2 BubbleVelocity;
	public Vector2 BubbleLife;
	public int BubbleCount;
	/// <summary>
	/// Seconds between spawns, after the first one at BubbleStartSpawnTime.
	/// </summary>
	public float BubbleSpawnTime;
	public float BubbleStartSpawnTime;
	/// <summary>
	/// The round's length in seconds.
	/// </summary>
	public float LevelTime;
	public int SeventhValue;

	public void SetLevelInfo(Vector2 l_bubbleVelocity, Vector2 l_bubbleLife, int l_bubbleCount, float l_bubbleSpawnTime, float l_bubbleStartSpawnTime, float l_levelTime, int l_seventhValue)
	{
		BubbleVelocity = l_bubbleVelocity;
		BubbleLife = l_bubbleLife;
		BubbleCount = l_bubbleCount;
		BubbleSpawnTime = l_bubbleSpawnTime;
		BubbleStartSpawnTime = l_bubbleStartSpawnTime;
		LevelTime = l_levelTime;
		SeventhValue = l_seventhValue;
	}
}
