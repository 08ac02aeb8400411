/*
 * Builds the game's scene in code and starts it. Load first clears the previous run, then creates
 * the objects, each joining the scene as it is made. It then makes one object per manager with its
 * private fields set by reflection, and the Buttons list that the example's press and show read.
 * The fields are filled before PlayerLoop.Load sends Awake and then Start, so every manager sees
 * them in Awake. Objects get their messages in the order they are made.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scene, as Unity would build it from the scene file: the managers, the objects their
/// serialized fields name, and the buttons bound to the handlers they call.
/// </summary>
public static class GameScene
{
	/// <summary>
	/// One pressable button: g_isVisible is asked on every press and show, and g_onClick is called
	/// directly, not sent as a message.
	/// </summary>
	public class Button
	{
		public string g_name;
		public Func<bool> g_isVisible;
		public Action g_onClick;
	}

	public static readonly List<Button> Buttons = new List<Button>();

	/// <summary>
	/// Unloads whatever ran before, builds the scene and starts it.
	/// </summary>
	public static void Load()
	{
		// Unloading first also restarts instance ids, so the same build gives the same #numbers to
		// tap.
		PlayerLoop.Unload();
		// Buttons is static, so without this its old entries would still hold the last scene's
		// objects.
		Buttons.Clear();

		GameObject l_boy = Make("Boy", 6, -2);
		l_boy.AddComponent<Renderer>().enabled = false;
		l_boy.AddComponent<Animator>();
		GameObject l_spawnPoint = Make("SpawnPoint", 5, -1);
		GameObject l_streak = Make("Streak", 0, 0);
		l_streak.AddComponent<Renderer>();
		GameObject l_bgElements = Panel("BGElements");
		GameObject l_touchArea = Make("TouchArea", 0, -4);
		l_touchArea.AddComponent<Animator>();

		// The prefab leaves the scene and is only a template for BubbleManager; its Bubble and
		// Animator are copied into each clone.
		GameObject l_bubble = PlayerLoop.Prefab("Bubble");
		l_bubble.AddComponent<Bubble>();
		l_bubble.AddComponent<Animator>();
		GameObject l_powerUp5 = PlayerLoop.Prefab("PowerUp5");
		GameObject l_powerUp10 = PlayerLoop.Prefab("PowerUp10");
		ParticleSystem l_particles = Make("Particles", 0, 0).AddComponent<ParticleSystem>();

		Text l_scoreText = Make("Score", -7, 4).AddComponent<Text>();
		Image l_scoreImage = l_scoreText.gameObject.AddComponent<Image>();
		Image l_lifeBg = Make("LifeBg", 5, 4).AddComponent<Image>();
		Image l_coin = Make("Coin", 4, 4).AddComponent<Image>();
		Image[] l_lives = new Image[3];
		for (int i = 0; i < l_lives.Length; i++)
		{
			// Life1 to Life3 sit in a row: i = 2 gives Life3 at (7, 4).
			l_lives[i] = Make("Life" + (i + 1), 5 + i, 4).AddComponent<Image>();
		}
		Sprite l_soundOn = new Sprite { name = "SoundOn" };
		Sprite l_soundOff = new Sprite { name = "SoundOff" };
		PauseButton l_pauseButton = Make("PauseButton", 7, 3).AddComponent<PauseButton>();
		Image l_pauseImage = l_pauseButton.gameObject.AddComponent<Image>();
		SoundButton l_soundButton = SoundButtonOn(Make("SoundButton", 6, 3), l_soundOn, l_soundOff);

		// The main menu's panel carries its sound button, so that the button goes with it.
		GameObject l_mainMenu = Panel("MainMenuPanel");
		// Only the main menu starts shown; every other panel is made inactive.
		l_mainMenu.SetActive(true);
		SoundButton l_menuSoundButton = SoundButtonOn(l_mainMenu, l_soundOn, l_soundOff);
		GameObject l_pauseMenu = Panel("PauseMenu");
		GameObject l_levelSelectMenu = Panel("LevelSelectMenu");
		GameObject l_gameOverMenu = Panel("GameOverMenu");
		GameObject l_scoreMenu = Panel("ScoreMenu");
		GameObject l_quitMenu = Panel("QuitMenu");
		GameObject l_highScoreMenu = Panel("HighScoreMenu");
		GameObject l_namePrompt = Panel("NamePrompt");

		// Each call passes field names and values in pairs.
		Manager<MainDirector>("g_BGElements", l_bgElements);
		Manager<BGManager>("g_streak", l_streak);
		Manager<BoyManager>("Boy", l_boy);
		Manager<BubbleManager>("BubbleBurstCountText", l_scoreText, "BubblePrefab", l_bubble, "PositionPrefab", l_spawnPoint);
		Manager<DelegateManager>();
		Manager<GameOverMenuManager>("GameOverMenuObject", l_gameOverMenu);
		Manager<LevelManager>("LevelObject", l_levelSelectMenu, "LevelObjectInstance", l_levelSelectMenu.AddComponent<LevelObject>());
		Manager<LevelSelect>();
		Manager<MenuManager>("PauseButtonObject", l_pauseButton, "SoundButtonObject", l_soundButton, "ScoreTextField", l_scoreImage, "ScoreText", l_scoreText);
		Manager<PauseMenuManager>("PauseMenuObject", l_pauseMenu);
		Manager<PlayerLifeManager>("g_LifeBg", l_lifeBg, "g_coinImage", l_coin, "g_lifeArray", l_lives);
		Manager<PowerUpManager>("g_particleSystem", l_particles, "PowerUp10", l_powerUp10, "PowerUp5", l_powerUp5);
		Manager<QuitMenuManager>("QuitMenuObject", l_quitMenu);
		Manager<ScoreManager>("g_scoreMenu", l_scoreMenu, "g_scoreText", l_scoreMenu.AddComponent<Text>());
		// Clip i is named after GameSounds value i.
		AudioClip[] l_clips = new AudioClip[8];
		for (int i = 0; i < l_clips.Length; i++)
		{
			l_clips[i] = new AudioClip { name = ((GameSounds)i).ToString() };
		}
		// The menu sound field gets the main menu panel, which carries that SoundButton; the
		// AudioSource joins the SoundManager's object before Awake runs.
		Manager<SoundManager>("g_audioClips", l_clips, "g_menuSoundButton", l_mainMenu).gameObject.AddComponent<AudioSource>();
		Manager<TouchAreaManager>("g_touchAreaCanvas", l_touchArea);
		Manager<HighScore>("g_highScoreMenu", l_highScoreMenu, "g_highScoreText", l_highScoreMenu.AddComponent<Text>(), "g_namePrompt", l_namePrompt, "g_nameInput", l_namePrompt.AddComponent<InputField>());
		Manager<MainMenu>("g_mainMenuObject", l_mainMenu);
		Manager<GoogleMobileAdsDemoScript>();

		// The lambdas call GetInstance when pressed, not now, because PlayerLoop.Load has not yet
		// sent Awake.
		Bind("Play", l_mainMenu, () => MainDirector.GetInstance().StartGame());
		Bind("HighScores", l_mainMenu, () => MenuManager.GetInstance().ShowHighScoreMenu());
		Bind("Sound", l_mainMenu, l_menuSoundButton.OnSoundButtonEvent);
		// The HUD sound and pause buttons have no panel: each is visible while its Image is
		// enabled, which EnableButton and DisableButton switch.
		Buttons.Add(new Button { g_name = "Sound", g_isVisible = () => l_soundButton.GetComponent<Image>().enabled, g_onClick = l_soundButton.OnSoundButtonEvent });
		Buttons.Add(new Button { g_name = "Pause", g_isVisible = () => l_pauseImage.enabled, g_onClick = l_pauseButton.OnPauseButtonEvent });
		Bind("Resume", l_pauseMenu, () => PauseMenuManager.GetInstance().OnResumeEvent());
		Bind("LevelSelect", l_pauseMenu, () => PauseMenuManager.GetInstance().OnLevelSelectEvent());
		Bind("Easy", l_levelSelectMenu, () => LevelManager.GetInstance().OnEasySelectEvent());
		Bind("Hard", l_levelSelectMenu, () => LevelManager.GetInstance().OnHardSelectEvent());
		Bind("Restart", l_gameOverMenu, () => GameOverMenuManager.GetInstance().OnRestartEvent());
		Bind("LevelSelect", l_gameOverMenu, () => GameOverMenuManager.GetInstance().OnLevelSelectEvent());
		Bind("Reset", l_scoreMenu, () => ScoreManager.GetInstance().OnResetEvent());
		Bind("LevelSelect", l_scoreMenu, () => ScoreManager.GetInstance().OnLevelSelectEvent());
		Bind("Yes", l_quitMenu, () => QuitMenuManager.GetInstance().OnYesSelectEvent());
		Bind("No", l_quitMenu, () => QuitMenuManager.GetInstance().OnNoSelectEvent());
		Bind("Back", l_highScoreMenu, () => HighScore.GetInstance().DestroyHighScore());
		Bind("OK", l_namePrompt, () => HighScore.GetInstance().OnNameEnteredEvent());

		PlayerLoop.Load();
	}

	static GameObject Make(string l_name, float l_x, float l_y)
	{
		GameObject l_object = new GameObject(l_name);
		l_object.transform.position = new Vector3(l_x, l_y, 0);
		return l_object;
	}

	static GameObject Panel(string l_name)
	{
		GameObject l_panel = Make(l_name, 0, 0);
		l_panel.SetActive(false);
		return l_panel;
	}

	static SoundButton SoundButtonOn(GameObject l_object, Sprite l_soundOn, Sprite l_soundOff)
	{
		// The Image starts with the on sprite; ButtonObject keeps both sprites for SoundButton to
		// swap.
		l_object.AddComponent<Image>().sprite = l_soundOn;
		Fill(l_object.AddComponent<ButtonObject>(), "g_enabledSprite", l_soundOn, "g_disabledSprite", l_soundOff);
		return l_object.AddComponent<SoundButton>();
	}

	/// <summary>
	/// The manager's own object, with its serialized fields filled as Unity's loader fills them.
	/// </summary>
	static T Manager<T>(params object[] l_fields) where T : MonoBehaviour, new()
	{
		// The object takes the type's name, so show lists MainDirector, BubbleManager and so on.
		return Fill(new GameObject(typeof(T).Name).AddComponent<T>(), l_fields);
	}

	static T Fill<T>(T l_target, params object[] l_fields)
	{
		// Entries alternate name and value: Fill(button, "g_enabledSprite", on) sets that private
		// field. A name that is not a field of T makes GetField return null, so SetValue throws
		// and the load fails.
		for (int i = 0; i < l_fields.Length; i += 2)
		{
			typeof(T).GetField((string)l_fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(l_target, l_fields[i + 1]);
		}
		return l_target;
	}

	/// <summary>
	/// The button is visible while its panel is shown.
	/// </summary>
	static void Bind(string l_name, GameObject l_panel, Action l_onClick)
	{
		// The null check also hides the button once its panel is destroyed, since a destroyed
		// object compares equal to null.
		Buttons.Add(new Button { g_name = l_name, g_isVisible = () => l_panel != null && l_panel.activeSelf, g_onClick = l_onClick });
	}
}
