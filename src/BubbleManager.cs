/*
 * Runs one round of the bubble game with a pool of 40 bubbles that is built once and reused.
 * InitBubbleManager resets score and lives, then schedules InitBubbles to spawn bubbles and
 * LevelTimeUp to end the round. Each frame, UpdateBubbleManager moves the boy through Idle,
 * BlowStart, Blowing and BlowEnd on timers, updates the live bubbles and takes a life when too
 * many are missed. Bubbles spawn only while the boy is Blowing, and each idle-to-blow turn lowers
 * their velocity offset by 0.5, down to -6. StopBubbles ends the round by raising OnLevelAdvanced
 * or asking for a high-score name.
 */
using UnityEngine;
using UnityEngine.UI;

public class BubbleManager : MonoBehaviour {

	public static BubbleManager instance;
	[SerializeField] private  Text					BubbleBurstCountText;
	[SerializeField] private GameObject				BubblePrefab;
	[SerializeField] private GameObject				PositionPrefab;

	public int										BubbleBurstCount;

	private GameObject[]							BubbleArray;
	private Vector3 								BubbleVelocity;
	private Vector3 								BubbleInitPos;
	private int										BubbleCounter;
	private float									BubbleTimer;

	private bool									IsBubbleArrayInit = false;
	/// <summary>
	/// 0 before a round or after DestroyBubbleManagerInstance, 1 while a round runs (the boy's
	/// timers advance only then), 2 after StopBubbles.
	/// </summary>
	private int										GameState = 0;

	/// <summary>
	/// Starts at 0, is lowered by 0.5 on each idle-to-blow turn while it is above -6, and is added
	/// to each new bubble's x velocity.
	/// </summary>
	private float g_bubbleVelocityIncrement;
	private float BlowInterval = 3f;
	private float BlowStartTime;
	private float IdleStartTime;
	private float IdleInterval = 1.0f;
	private float BlowEndInterval = 0.5f;
	private float BlowEndTime;
	bool g_isGameStopped = false;
	bool g_isFirstTime = true;

	public static BubbleManager GetInstance()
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
	
	public void InitBubbleManager()
	{
		Debug.Log ("InitBubbleManager");
		BubbleBurstCount = 0;
		g_bubbleVelocityIncrement = 0;
		Utilities.MissedBubbleCount = 0;
		Utilities.PlayerLife = 3;
		PlayerLifeManager.GetInstance().ResetPlayerLife();

		// The pool is built only on the first round, and later restarts reuse the same 40 bubbles.
		if(!IsBubbleArrayInit)
		{
			InstantiateBubbles();
		}

		if(BubbleBurstCountText != null)
		{
			BubbleBurstCountText.text = BubbleBurstCount.ToString();
		}
		TouchAreaManager.GetInstance ().EnableTouchArea ();
		SoundManager.GetInstance().PlaySound(SoundManager.GetInstance().GetAudioClip(GameSounds.GAME_BG), 0.5f,false);
		InitBubbleManagerInstance();
		// Cancelling first stops a restart from stacking a second repeating spawn or a second
		// time-up call on top of the old ones.
		CancelInvoke ("InitBubbles");
		// Starts after BubbleStartSpawnTime seconds and repeats every BubbleSpawnTime seconds, but
		// a call spawns nothing unless the boy is Blowing.
		InvokeRepeating ("InitBubbles", LevelSelect.GetInstance ().currentLevelInfo.BubbleStartSpawnTime, LevelSelect.GetInstance ().currentLevelInfo.BubbleSpawnTime);
		CancelInvoke ("LevelTimeUp");
		Invoke ("LevelTimeUp", LevelSelect.GetInstance ().currentLevelInfo.LevelTime);
		BubbleTimer = Time.time;
		MainDirector.currentGameState = GameStates.InGame;
		GameState = 1;

		if(DelegateManager.GetInstance().OnGameStarted != null) 
		{
			DelegateManager.GetInstance().OnGameStarted();
		}
		foreach (GameObject bubble in BubbleArray) {
			bubble.gameObject.GetComponent<Bubble>().DisablePowerUps();
		}
	}
	
	public void UpdateBubbleManager()
	{
		UpdateBoyAnimState ();
		if(MainDirector.currentGameState != GameStates.InGame) { return; }
		if(BubbleArray == null || BubblePrefab == null) { return; }
		for(int i = 0 ; i < BubbleArray.Length; i++)
		{
			if(BubbleArray[i].GetComponent<Bubble>().IsAlive == true)
			{
				BubbleArray[i].GetComponent<Bubble>().UpdateBubble();
			}
		}
		// A life is lost only once misses exceed GameOverBubbleCount; for example, with a limit of
		// 5 the sixth miss triggers it.
		if (Utilities.MissedBubbleCount > Utilities.GameOverBubbleCount) {
			DecrementPlayerLife();
		}
	}
	
	/// <summary>
	/// With more than one life left, this costs one life and calls ResetMissedBubbleCount. On the
	/// last life it shows the game-over menu, whose StopGame ends the round, and sets PlayerLife
	/// back to 3.
	/// </summary>
	private void DecrementPlayerLife()
	{
		if (Utilities.PlayerLife > 1) {
			SoundManager.GetInstance().PlaySound(SoundManager.GetInstance().GetAudioClip(GameSounds.LOSE_LIFE));
			Utilities.PlayerLife--;
			PlayerLifeManager.GetInstance().DecrementPlayerLife();
			Utilities.ResetMissedBubbleCount();
		}
		else {
			
			SoundManager.GetInstance().PlaySound(SoundManager.GetInstance().GetAudioClip(GameSounds.GAME_OVER));
			PlayerLifeManager.GetInstance().DecrementPlayerLife();
			Utilities.PlayerLife = 3;
			GameOverMenuManager.GetInstance().InitGameOverMenu();
		}
	}

	public float GetBubbleIncrementVelocity()
	{
		// Negated, so callers get a value from 0 up to 6 that rises as the round goes on.
		return -g_bubbleVelocityIncrement;
	}

	public bool GetBubbleInitStatus()
	{
		return IsBubbleArrayInit;
	}
	
	public int GetBubbleScore()
	{
		return BubbleBurstCount;
	}
	
	public void UpdateBubbleCount(int l_bubbleMulitplier)
	{
		// -1 is a signal, not a score: it costs a life and leaves the score unchanged. Any other
		// value, including 0 or other negatives, is added to the score.
		if (l_bubbleMulitplier == -1) {
			DecrementPlayerLife ();
		} else {
			BubbleBurstCount += l_bubbleMulitplier;
			
			if(BubbleBurstCountText != null) {
				BubbleBurstCountText.text = BubbleBurstCount.ToString();
			}
		}
	}
	
	public void DestroyBubbleManagerInstance()
	{
		GameState = 0;
		BoyManager.GetInstance ().g_currentBoyAnimState = BoyAnimStates.Idle;
		BoyManager.GetInstance ().PlayBoyAnimation (BoyAnimStates.Idle);
		HideBubbles();
	}

	public void HideBubbles()
	{
		for (int i = 0; i < BubbleArray.Length; i++) {
			BubbleArray[i].GetComponent<Bubble>().ResetBubble();
		}
		
	}
	
	/// <summary>
	/// The level's time has run out: the round stops.
	/// </summary>
	private void LevelTimeUp()
	{
		MainDirector.currentGameState = GameStates.Stopped;
		TimeUp();
	}

	private void TimeUp()
	{
		// Every listed state except BlowEnd switches the boy back to Idle before stopping. BlowEnd
		// only stops, and an unlisted state stops nothing.
		switch (BoyManager.GetInstance().g_currentBoyAnimState) {
		case BoyAnimStates.Idle:
			BoyManager.GetInstance().PlayBoyAnimation(BoyAnimStates.Idle);
			StopBubbles();
			break;
		case BoyAnimStates.BlowStart:
			BoyManager.GetInstance().PlayBoyAnimation(BoyAnimStates.Idle);
			StopBubbles();
			break;
		case BoyAnimStates.Blowing:
			BoyManager.GetInstance().PlayBoyAnimation(BoyAnimStates.Idle);
			StopBubbles();
			break;
		case BoyAnimStates.BlowEnd:
			StopBubbles();
			break;
		default:
			break;
		}	        
		BoyManager.GetInstance().g_currentBoyAnimState = BoyAnimStates.Idle;
	}
	
	private void UpdateBoyAnimState()
	{
		BoyManager.GetInstance().g_currentBoyAnimState = BoyManager.GetInstance().GetBoyAnimationState();

		if (GameState == 1) {
			if (BoyManager.GetInstance ().g_currentBoyAnimState == BoyAnimStates.Idle) {
				UpdateIdleTimer();
			}
			if (BoyManager.GetInstance ().g_currentBoyAnimState == BoyAnimStates.Blowing) {
									UpdateBlowingTimer ();
			}
			if (BoyManager.GetInstance ().g_currentBoyAnimState == BoyAnimStates.BlowEnd) {
				UpdateBlowEndTimer ();
			}
		}
	}

	private void UpdateIdleTimer() {
		// Fires once IdleInterval (1 s) has passed since BlowEnd last finished. While
		// IdleStartTime is still 0, this is true as soon as Time.time passes 1.
		if (Time.time - IdleStartTime > IdleInterval) {
						BlowStartTime = Time.time;
			// Starting from 0, the steps go -0.5, -1 and so on, and stop at -6 after 12 turns
			// because -6 is not above -6.
			if(g_bubbleVelocityIncrement > -6) {
						g_bubbleVelocityIncrement -= 0.5f;
			}
						BoyManager.GetInstance().PlayBoyAnimation (BoyAnimStates.BlowStart);
				}

	}

	private void UpdateBlowingTimer() {
				// Blowing ends 3 s after BlowStart was triggered, so the BlowStart animation
				// counts toward that time.
				if (Time.time - BlowStartTime > BlowInterval) {
						BlowEndTime = Time.time;
						BoyManager.GetInstance().PlayBoyAnimation (BoyAnimStates.BlowEnd);

				}
		}

	private void UpdateBlowEndTimer() {
				if (Time.time - BlowEndTime > BlowEndInterval) {
						IdleStartTime = Time.time;
						BoyManager.GetInstance().PlayBoyAnimation (BoyAnimStates.Idle);

				}
		}
	public bool GetGameStopFlag(){
		return g_isGameStopped;
	}
	public void SetGameStopFlag(bool flag) {
		g_isGameStopped = flag;
	}
	public void StopBubbles()
	{
		GameState = 2;
		TouchAreaManager.GetInstance ().DisableTouchArea ();
		if (g_isGameStopped) {
			if(DelegateManager.GetInstance().OnLevelAdvanced != null) {
				DelegateManager.GetInstance().OnLevelAdvanced();
			}
		} else {
			// A qualifying positive score asks for the player's name and does not raise
			// OnLevelAdvanced here. A qualifying score of 0, or a score that does not qualify,
			// advances the level.
			if (HighScore.GetInstance().CheckForHighScore(BubbleBurstCount)) {
				if(BubbleBurstCount > 0) {
					HighScore.GetInstance().GetPlayerName();
				}
				else {
					if(DelegateManager.GetInstance().OnLevelAdvanced != null) {
						DelegateManager.GetInstance().OnLevelAdvanced();
					}
				}
			} else {
				if(DelegateManager.GetInstance().OnLevelAdvanced != null) {
					DelegateManager.GetInstance().OnLevelAdvanced();
				}
			}
			
		}
		Debug.Log ("CancelInvoke : ");
		CancelInvoke ("InitBubbles");
		CancelInvoke ("LevelTimeUp");
	}

	public void StopGame()
	{
		// Set before TimeUp so that StopBubbles takes the branch that skips the high-score check.
		g_isGameStopped = true;
		TimeUp ();
		Time.timeScale = 1;
		Utilities.ToggleInput(false);
	}

	
	private void InitBubbles()
	{
		if(MainDirector.currentGameState != GameStates.InGame) { return; }
		if (BubbleCounter == -1) {
			return;
				}
		if(BoyManager.GetInstance().g_currentBoyAnimState != BoyAnimStates.Blowing) { return; }
		// Spawning also stops while the free slot index is not below the level's BubbleCount. For
		// example, with BubbleCount 10 and slots 0 to 9 alive, the index is 10 and nothing spawns.
		if(BubblePrefab != null && BubbleCounter < LevelSelect.GetInstance().currentLevelInfo.BubbleCount)
		{

			int velocity = (int)Random.Range(LevelSelect.GetInstance().currentLevelInfo.BubbleVelocity.x, LevelSelect.GetInstance().currentLevelInfo.BubbleVelocity.y);
			// The cast to int drops the fraction, so a roll of 4.8 gives a life of 4.
			float life = (int)Random.Range(LevelSelect.GetInstance().currentLevelInfo.BubbleLife.x, LevelSelect.GetInstance().currentLevelInfo.BubbleLife.y);
			BubbleVelocity.x = velocity + g_bubbleVelocityIncrement;
			BubbleVelocity.y = Random.Range (-10, 10);
			int powerUpValue = GetPowerUpValue ();
			if(powerUpValue == 0) {
				BubbleArray[BubbleCounter].GetComponent<Bubble>().InitBubble(BubbleInitPos, BubbleVelocity, life);
			} else {
				BubbleArray[BubbleCounter].GetComponent<Bubble>().InitBubble(BubbleInitPos, BubbleVelocity, life, powerUpValue);
			}
			BubbleArray[BubbleCounter].GetComponent<Bubble>().IsAlive = true;
			BubbleArray[BubbleCounter].GetComponent<Bubble>().ShowBubble();
	
			
			UpdateBubbleCounter();
		}
	}
	
	private int GetPowerUpValue()
	{
		int powerUpValue = 0;

		// Integer range 0 to 29: 1 or 2 give power-up 1 (2 chances in 30), 4 gives 2 and 5 gives 3
		// (1 in 30 each), and the other 26 values give 0, a plain bubble.
		int rn = Random.Range(0, 30);
		
		if(rn == 2 || rn == 1) {
			powerUpValue = 1;
		} else if(rn == 4) {
			powerUpValue = 2;
		} else if(rn == 5) {
			powerUpValue = 3;
		}
		
		return powerUpValue;
	}

	/// <summary>
	/// Bursts live bubbles whose local position lies strictly inside a rectangle centred on the
	/// origin with half-sizes BlastArea. With (3, 2), a bubble at (-2.5, 1) bursts and one at (3,
	/// 0) does not.
	/// </summary>
	private void BurstBubblesInArea(Vector2 BlastArea)
	{		
		for (int i = 0; i < BubbleArray.Length; i++)
		{
			if(BubbleArray[i].GetComponent<Bubble>().IsAlive == true)
			{
				if(Mathf.Abs(BubbleArray[i].gameObject.transform.localPosition.x) < BlastArea.x)
				{
					if(Mathf.Abs(BubbleArray[i].gameObject.transform.localPosition.y) < BlastArea.y)
					{
						BubbleArray[i].GetComponent<Bubble>().PlayBurstAnimation();
					}
				}
			}
		}
	}
	
	private void UpdateBubbleCounter()
	{
		for (int i = 0; i < BubbleArray.Length; i++) {
			if(BubbleArray[i].GetComponent<Bubble>().IsAlive == false)
			{
				BubbleCounter = i;
				return;
			}
		}
		BubbleCounter = -1;
	}
	
	private void DestroyAllBubbles()
	{
		for (int i = 0; i < BubbleArray.Length ; i++) {
			if(BubbleArray[i].GetComponent<Bubble>().IsAlive == true)
			{
				BubbleArray[i].GetComponent<Bubble>().PlayBurstAnimation();

			}
		}
	}
	
	private void InstantiateBubbles()
	{
		IsBubbleArrayInit = true;
		BubbleArray = new GameObject[40];
		BubbleInitPos = PositionPrefab.transform.localPosition;
		for (int i = 0; i < BubbleArray.Length; i++) {
			
			BubbleArray[i] = Instantiate(BubblePrefab, Vector3.zero, Quaternion.identity);
		}
		// This is to hide all the instantiated bubbles
		HideBubbles();
	}
	
	private void InitBubbleManagerInstance()
	{
		BubbleVelocity = new Vector3(-10f, 0, 0);
		BubbleCounter = 0;
	}

	private void SetBubbleManagerToDefault(){
}

}
