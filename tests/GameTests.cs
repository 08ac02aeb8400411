/*
 * Drives the game through text commands and checks what the screen shows. Each test starts from a
 * fresh scene, level 1 and no saved preferences. Commands.Run executes commands such as press,
 * tap, wait, type, back, background and foreground, and "show" prints one line per object plus a
 * final buttons line. The helpers below pick single facts out of that printout, and
 * PlayerLoop.Objects gives direct access to components when a test must arrange or inspect state
 * that no command reaches.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the example's scene and commands, from a fresh scene and an empty
/// high-score table, and reads what the screen shows.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Collects everything the game writes to the console, so tests can look for lines such as
	/// "Interstitial shown".
	/// </summary>
	readonly StringWriter g_console = new StringWriter();

	/// <summary>
	/// xUnit builds a new instance for every test, so this reset runs before each one: the saved
	/// preferences file is deleted, the level and input are set, console output is redirected, and
	/// the scene is loaded last so it starts from that state.
	/// </summary>
	public GameTests()
	{
		File.Delete("PlayerPrefs.txt");
		Utilities.currentLevel = 1;
		Utilities.ToggleInput(false);
		Console.SetOut(g_console);
		GameScene.Load();
	}

	static string Run(params string[] l_commands)
	{
		// Runs the commands in order and joins their replies with newlines; a successful tap
		// replies with an empty string.
		return string.Join("\n", l_commands.Select(Commands.Run));
	}

	static string Show()
	{
		return Run("show");
	}

	/// <summary>
	/// The screen's line for the named object, or "" while it is not shown.
	/// </summary>
	static string Line(string l_name)
	{
		// Matches the whole line that begins with "#", the object's id and the escaped name, so a
		// name containing regex characters such as "PowerUp5(Clone)" still matches literally.
		return Regex.Match(Show(), "^#\\d+ " + Regex.Escape(l_name) + " .*$", RegexOptions.Multiline).Value;
	}

	static string Buttons()
	{
		// The buttons summary is always the last line of the show output.
		return Show().Split('\n').Last();
	}

	static int LivesShown()
	{
		// Counts only the Life images that are switched on, so a lost life shows as one fewer
		// match.
		return Regex.Matches(Show(), "Life\\d .*image on").Count;
	}

	static Bubble[] LiveBubbles()
	{
		// Includes only bubbles flagged alive; burst or escaped bubbles stay in the object list
		// but are skipped.
		return PlayerLoop.Objects.Select(o => o.GetComponent<Bubble>()).Where(b => b != null && b.IsAlive).ToArray();
	}

	/// <summary>
	/// Spawns the last bubble of the pool, standing still, with the given power-up, and returns
	/// its id.
	/// </summary>
	static string Bubble(int l_powerUp)
	{
		Bubble l_bubble = PlayerLoop.Objects.Select(o => o.GetComponent<Bubble>()).Last(b => b != null);
		l_bubble.InitBubble(new Vector3(0, 0, 0), new Vector3(0, 0, 0), 40, l_powerUp);
		// LiveBubbles filters on IsAlive, so the flag is set after InitBubble for the bubble to
		// count as live and accept a tap.
		l_bubble.IsAlive = true;
		l_bubble.ShowBubble();
		// Tap commands take the game object's instance id.
		return l_bubble.gameObject.GetInstanceID().ToString();
	}

	static void LoseGame()
	{
		// Pressing Play and then waiting 60 seconds without tapping lets bubbles escape until the
		// game ends.
		Run("press Play", "wait 60");
		Assert.Equal(GameStates.GameOver, MainDirector.currentGameState);
	}

	[Fact]
	public void LaunchShowsTheMainMenuAndLoopsItsMusic()
	{
		Assert.StartsWith("state MainMenu", Show());
		Assert.Equal("buttons: Play, HighScores, Sound", Buttons());
		Assert.Equal(0, LivesShown());
		Assert.Contains("image off", Line("PauseButton"));
		Assert.Contains("music MENU_BG playing looped", Line("SoundManager"));
		Assert.Equal(50, LevelSelect.GetInstance().currentLevelInfo.BubbleCount);
	}

	[Fact]
	public void PlayStartsARoundAndTheBoyBlowsBubbles()
	{
		Run("press Play");
		Assert.Equal(3, LivesShown());
		Assert.Contains("text \"0\"", Line("Score"));
		Assert.Contains("renderer on", Line("Boy"));
		Assert.Contains("EnableTouchArea=True", Line("TouchArea"));
		Assert.Contains("music GAME_BG playing looped", Line("SoundManager"));
		Assert.Equal("buttons: Sound, Pause", Buttons());
		Run("wait 3");
		Assert.NotEmpty(LiveBubbles());
		Assert.All(LiveBubbles(), b => Assert.True(b.transform.position.x < 5));
	}

	[Fact]
	public void TappingABubbleScoresOneWithABurstOverTheMusic()
	{
		Run("press Play", "wait 3");
		Bubble l_bubble = LiveBubbles().First();
		l_bubble.DisablePowerUps();
		// The first tap replies with nothing; the second reply below shows that a burst bubble can
		// no longer be found.
		Assert.Equal("", Run("tap " + l_bubble.gameObject.GetInstanceID()));
		Assert.False(l_bubble.IsAlive);
		Assert.Contains("text \"1\"", Line("Score"));
		Assert.Contains("music GAME_BG playing looped, volume 1, last sound BUBBLE_BURST", Line("SoundManager"));
		Assert.Equal("no object #" + l_bubble.gameObject.GetInstanceID(), Run("tap " + l_bubble.gameObject.GetInstanceID()));
	}

	[Fact]
	public void PowerUpsScoreFiveOrTenWithAPickupAndABadBubbleCostsALife()
	{
		Run("press Play");
		// Power-up 0 is a plain bubble: it scores 1 and spawns no pickup.
		Run("tap " + Bubble(0));
		Assert.Equal("", Line("PowerUp5(Clone)") + Line("PowerUp10(Clone)"));
		// Power-up 1 adds 5, so the score goes from 1 to 6.
		Run("tap " + Bubble(1));
		Assert.Contains("text \"6\"", Line("Score"));
		Assert.Contains("last sound COLLECT_5", Line("SoundManager"));
		Assert.Contains("particles playing", Line("Particles"));
		// Power-up 2 adds 10, so the score goes from 6 to 16.
		Run("tap " + Bubble(2));
		Assert.Contains("text \"16\"", Line("Score"));
		Assert.Contains("last sound COLLECT_10", Line("SoundManager"));
		// Power-up 3 leaves the score at 16 and removes one life.
		Run("tap " + Bubble(3));
		Assert.Contains("text \"16\"", Line("Score"));
		Assert.Equal(2, LivesShown());
		GameObject l_pickup = PlayerLoop.Objects.Single(o => o.name == "PowerUp10(Clone)");
		float l_height = l_pickup.transform.position.y;
		Run("wait 1");
		// Within one second the pickup is expected to rise more than 6 units.
		Assert.True(l_pickup.transform.position.y > l_height + 6);
	}

	[Fact]
	public void MissesBeyondTheLimitCostLivesAndTheLastEndsTheGame()
	{
		Run("press Play");
		// A miss count equal to the limit must not cost a life; only exceeding it does.
		Utilities.MissedBubbleCount = Utilities.GameOverBubbleCount;
		Run("wait 0.02");
		Assert.Equal(3, LivesShown());
		for (int l_lives = 2; l_lives >= 0; l_lives--)
		{
			// Each pass goes one over the limit. The count drops back to 0 while lives remain, but
			// after the last life is lost it stays at 6.
			Utilities.MissedBubbleCount = Utilities.GameOverBubbleCount + 1;
			Run("wait 0.02");
			Assert.Equal(l_lives, LivesShown());
			Assert.Equal(l_lives > 0 ? 0 : 6, Utilities.MissedBubbleCount);
		}
		// After game over the stored life count reads 3 again, while the screen shows no lives.
		Assert.Equal(3, Utilities.PlayerLife);
		Assert.Contains("last sound GAME_OVER", Line("SoundManager"));
		Assert.Equal(GameStates.GameOver, MainDirector.currentGameState);
	}

	[Fact]
	public void BubblesThatGetAwayEndTheGameOnTheGameOverMenuAlone()
	{
		LoseGame();
		Assert.NotEqual("", Line("GameOverMenu"));
		Assert.Contains("Interstitial shown", g_console.ToString());
		// Waiting another 200 seconds must not move the game out of GameOver or open the score
		// menu.
		Run("wait 200");
		Assert.Equal(GameStates.GameOver, MainDirector.currentGameState);
		Assert.Equal("", Line("ScoreMenu"));
	}

	[Fact]
	public void TheGameOverMenuRestartsOrOpensLevelSelect()
	{
		LoseGame();
		Run("press Restart");
		Assert.Equal(GameStates.InGame, MainDirector.currentGameState);
		Assert.Equal(3, LivesShown());
		Assert.Equal("", Line("GameOverMenu"));
		// A back key press in a running round leaves the state at InGame.
		Run("wait 60", "back");
		Assert.Equal(GameStates.InGame, MainDirector.currentGameState);
		Run("wait 60", "press LevelSelect");
		Assert.Equal(GameStates.LevelSelect, MainDirector.currentGameState);
		Assert.Equal("buttons: Sound, Pause, Easy, Hard", Buttons());
	}

	[Fact]
	public void PauseFreezesTheRoundAndIgnoresTaps()
	{
		Run("press Play", "wait 3", "press Pause");
		Assert.Equal(0, UnityEngine.Time.timeScale);
		Assert.Contains("music GAME_BG paused", Line("SoundManager"));
		Assert.Equal("buttons: Sound, Pause, Resume, LevelSelect", Buttons());
		float l_time = UnityEngine.Time.time;
		// The tap and the wait both happen while timeScale is 0, so game time stays the same and
		// the score stays at 0.
		Run("tap " + LiveBubbles().First().gameObject.GetInstanceID(), "wait 1");
		Assert.Equal(l_time, UnityEngine.Time.time);
		Assert.Contains("text \"0\"", Line("Score"));
		Run("press Resume");
		Assert.Equal(GameStates.InGame, MainDirector.currentGameState);
		// Back from the pause menu resumes the round and the music.
		Run("press Pause", "back");
		Assert.Equal(GameStates.InGame, MainDirector.currentGameState);
		Assert.Contains("music GAME_BG playing", Line("SoundManager"));
	}

	[Fact]
	public void LevelSelectFromPauseStartsTheChosenLevel()
	{
		Run("press Play", "wait 3", "press Pause", "press LevelSelect", "press Hard");
		Assert.Equal(GameStates.InGame, MainDirector.currentGameState);
		Assert.Equal(40, LevelSelect.GetInstance().currentLevelInfo.BubbleCount);
		Assert.Equal("buttons: Sound, Pause", Buttons());
		Assert.Contains("Interstitial shown", g_console.ToString());
		// Choosing Easy from the pause menu switches back to the level with 50 bubbles.
		Run("press Pause", "press LevelSelect", "press Easy");
		Assert.Equal(50, LevelSelect.GetInstance().currentLevelInfo.BubbleCount);
	}

	[Fact]
	public void TheBackKeyClosesLevelSelectAndReopensThePauseMenu()
	{
		Run("press Play", "press Pause", "press LevelSelect", "back");
		Assert.Equal(GameStates.Paused, MainDirector.currentGameState);
		Assert.Equal("buttons: Sound, Pause, Resume, LevelSelect", Buttons());
	}

	[Fact]
	public void ARoundPlayedToItsEndAsksForANameAndShowsTheScore()
	{
		Run("press Play");
		// 1005 steps of 0.2 seconds give about 201 seconds of play. Every live bubble is tapped
		// with power-ups disabled, so none escapes and no life is lost before the round ends on
		// its own.
		for (int i = 0; i < 1005; i++)
		{
			Run("wait 0.2");
			foreach (Bubble l_bubble in LiveBubbles())
			{
				l_bubble.DisablePowerUps();
				Run("tap " + l_bubble.gameObject.GetInstanceID());
			}
		}
		Assert.Equal(GameStates.Stopped, MainDirector.currentGameState);
		Assert.Equal(3, LivesShown());
		Assert.Equal("buttons: Sound, Pause, OK", Buttons());
		// The score is read before the name is submitted, so it can be compared with the score
		// menu and the saved file.
		string l_score = BubbleManager.GetInstance().GetBubbleScore().ToString();
		Run("type Ann", "press OK");
		Assert.Contains("text \"" + l_score + "\"", Line("ScoreMenu"));
		Assert.Equal("buttons: Sound, Pause, Reset, LevelSelect", Buttons());
		// Preferences are saved as lines of key, tab and value; the first entry holds the name and
		// the score.
		Assert.Contains("HighScoreName0\tAnn\nHighScore0\t" + l_score + "\n", File.ReadAllText("PlayerPrefs.txt"));
		Run("press Reset");
		Assert.Equal(GameStates.InGame, MainDirector.currentGameState);
		Assert.Contains("text \"0\"", Line("Score"));
	}

	[Fact]
	public void AfterAGameOverTheNextRoundEndStillShowsTheScoreMenuAndIgnoresTaps()
	{
		LoseGame();
		// Cutting the level time to 3 seconds makes the restarted round stop after the wait that
		// follows.
		LevelSelect.GetInstance().currentLevelInfo.LevelTime = 3;
		Run("press Restart", "wait 3");
		Assert.Equal(GameStates.Stopped, MainDirector.currentGameState);
		Assert.Contains("text \"0\"", Line("ScoreMenu"));
		Run("tap " + LiveBubbles().First().gameObject.GetInstanceID());
		Assert.Contains("text \"0\"", Line("Score"));
	}

	[Fact]
	public void TheBoyIdlesBlowsAndStops()
	{
		Run("press Play", "wait 1.5");
		string l_cycle = "";
		// 500 samples, 0.02 seconds apart, cover 10 seconds of animation. A state is added only
		// when it differs from the last one recorded, so the string lists state changes in order.
		for (int i = 0; i < 500; i++)
		{
			string l_state = BoyManager.GetInstance().GetBoyAnimationState().ToString();
			if (!l_cycle.EndsWith(l_state + " "))
			{
				l_cycle += l_state + " ";
			}
			Run("wait 0.02");
		}
		Assert.Contains("Blowing BlowEnd Idle Blowing BlowEnd", l_cycle);
		GameObject l_boy = PlayerLoop.Objects.Single(o => o.name == "Boy");
		// Setting BoyState to 7 must read back as Idle.
		l_boy.GetComponent<Animator>().SetInteger("BoyState", 7);
		Assert.Equal(BoyAnimStates.Idle, BoyManager.GetInstance().GetBoyAnimationState());
	}

	[Fact]
	public void HighScoresAreKeptInOrderAndSurviveARestart()
	{
		Run("press HighScores");
		Assert.Equal(GameStates.HighScore, MainDirector.currentGameState);
		Assert.Equal("buttons: Back", Buttons());
		Run("press Back");
		Assert.Equal("buttons: Play, HighScores, Sound", Buttons());
		foreach (int l_score in new[] { 30, 10, 50, 20, 40, 60 })
		{
			BubbleManager.GetInstance().BubbleBurstCount = l_score;
			// Each score is entered through the name prompt, the same way a finished round would
			// enter it.
			HighScore.GetInstance().GetPlayerName();
			Run("type P" + l_score, "press OK");
		}
		// Reloading the scene checks that the table is read back from the saved preferences. Of
		// the six scores only the top five remain, so 10 is dropped and 20 becomes the lowest
		// entry.
		GameScene.Load();
		// A score equal to the lowest entry does not qualify; 21 does.
		Assert.False(HighScore.GetInstance().CheckForHighScore(20));
		Assert.True(HighScore.GetInstance().CheckForHighScore(21));
		Run("press HighScores");
		Assert.Contains("text \"1. P60 60 / 2. P50 50 / 3. P40 40 / 4. P30 30 / 5. P20 20\"", Line("HighScoreMenu"));
		Run("back");
		Assert.Equal(GameStates.MainMenu, MainDirector.currentGameState);
	}

	[Fact]
	public void TheSoundButtonMutesAndUnmutes()
	{
		Run("press Sound");
		Assert.Contains("muted", Line("SoundManager"));
		Assert.Contains("sprite SoundOff", Line("MainMenuPanel"));
		Run("press Sound");
		Assert.DoesNotContain("muted", Line("SoundManager"));
		Assert.Contains("sprite SoundOn", Line("MainMenuPanel"));
	}

	[Fact]
	public void TheBackKeyAsksBeforeQuitting()
	{
		Run("back");
		Assert.Equal("buttons: Play, HighScores, Sound, Yes, No", Buttons());
		Run("press No");
		Assert.Equal("", Line("QuitMenu"));
		Run("press Play", "back", "press Yes");
		Assert.True(PlayerLoop.hasQuit);
	}

	[Fact]
	public void TheStreakScrollsWithGameTimeAndTheBackgroundPausesIt()
	{
		Run("wait 1");
		// The streak offset grows by 0.04 for each second of game time.
		Assert.Contains("offset (0.04, 0)", Line("Streak"));
		// On the main menu, going to the background and back does not change the state.
		Run("background", "foreground");
		Assert.Equal(GameStates.MainMenu, MainDirector.currentGameState);
		// Going to the background during a round pauses it, and the streak stays at 0.04 through
		// the wait.
		Run("press Play", "background", "wait 1");
		Assert.Equal(GameStates.Paused, MainDirector.currentGameState);
		Assert.Contains("offset (0.04, 0)", Line("Streak"));
		Run("foreground", "wait 1");
		Assert.Equal(GameStates.InGame, MainDirector.currentGameState);
		Assert.Contains("offset (0.08, 0)", Line("Streak"));
		// Returning to the foreground from a round paused by the player keeps it paused with
		// timeScale at 0.
		Run("press Pause", "background", "foreground");
		Assert.Equal(GameStates.Paused, MainDirector.currentGameState);
		Assert.Equal(0, UnityEngine.Time.timeScale);
	}
}
