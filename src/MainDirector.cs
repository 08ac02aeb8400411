/*
 * Runs the game as a state machine held in the static currentGameState. Start sets up scores,
 * menus, level data and sound once. Update scrolls the background every frame and ticks the
 * in-game managers only while InGame, and FixedUpdate steps the bubbles the same way. Escape is
 * routed by state, the pause button swaps between InGame and Paused, and sending the app to the
 * background freezes time until it returns.
 */
using Vector3 = UnityEngine.Vector3;

public class MainDirector : UnityEngine.MonoBehaviour
{
    
    public static MainDirector instance;

    [UnityEngine.SerializeField]
    private UnityEngine.GameObject g_BGElements;

    public static bool isSplashScreenShown = true;

    public static GameStates currentGameState = GameStates.MainMenu;

    /// <summary>
    /// OnApplicationPause saves this when the app goes to the background and puts it back when the
    /// app returns.
    /// </summary>
    private GameStates g_gameStateBeforePause = GameStates.MainMenu;

    private float g_timeScaleBeforePause = 1;

    public static MainDirector GetInstance()
    {
        return instance;
    }
    // Awake is called when the script instance is being loaded.
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }


    void Start()
    {
        // Runs once: high scores are loaded, player life is disabled, and the menu and level info
        // are set before subscribers hear that the menu is ready.
        HighScore.GetInstance().GetHighScores();

        PlayerLifeManager.GetInstance().DisablePlayerLife();

        MenuManager.GetInstance().InitMenuManager();

        LevelSelect.GetInstance().SetCurrentLevelInfo( Utilities.currentLevel );

        // Invoking a delegate that has no subscribers would throw, so the null check comes first.
        if (DelegateManager.GetInstance().OnMenuInitialized != null)
        {
            DelegateManager.GetInstance().OnMenuInitialized();
        }

        SoundManager.GetInstance().InitDefaultAudioMangerValues();
        SoundManager.GetInstance().PlaySound( SoundManager.GetInstance().GetAudioClip(GameSounds.MENU_BG) , 0.5f, false);
    }

    public GameStates GetGameState()
    {
        return currentGameState;
    }

    public void SetGameState(GameStates l_currentGameState)
    {
        currentGameState = l_currentGameState;
    }

    // Update is called once per frame
    void Update()
    {
        BGManager.GetInstance().UpdateBGElements();

        // The menus, the boy and the power-ups update only while InGame, so pausing or any menu
        // state freezes them while the background call still runs every frame.
        if (currentGameState == GameStates.InGame)
        {
            MenuManager.GetInstance().UpdateMenuManager();
            BoyManager.GetInstance().UpdateBoyManager();
            PowerUpManager.GetInstance().UpdatePowerUp();
        }
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
        {
            // MainMenu and InGame both open the quit menu, and states without a case ignore
            // Escape.
            switch (currentGameState)
            {
                case GameStates.MainMenu:
                    QuitMenuManager.GetInstance().InitQuitMenuManager();
                    break;
                case GameStates.Paused:
                    PauseMenuManager.GetInstance().OnResumeEvent();
                    break;
                case GameStates.InGame:
                    QuitMenuManager.GetInstance().InitQuitMenuManager();
                    break;
                case GameStates.LevelSelect:
                    LevelManager.GetInstance().DisableLevelManager();
                    break;
                case GameStates.GameOver:
                    GameOverMenuManager.GetInstance().OnRestartEvent();
                    break;
				case GameStates.HighScore:
					HighScore.GetInstance().DestroyHighScore();
                    break;
            }
        }
    }

    public void StartGame()
    {
        if (g_BGElements != null)
        {
            g_BGElements.gameObject.SetActive(true);
        }

        BoyManager.GetInstance().InitBoyManager();
        MainMenu.GetInstance().DestroyMainMenu();

        PlayerLifeManager.GetInstance().EnablePlayerLife();

        BubbleManager.GetInstance().InitBubbleManager();        
    }

    /// <summary>
    /// Being static, this works without an instance; any state other than InGame or Paused is left
    /// unchanged.
    /// </summary>
    public static void TogglePauseButton()
    {
        if(currentGameState == GameStates.InGame)
        {
            // A timeScale of 0 stops scaled time, which halts FixedUpdate and the background
            // scroll.
            UnityEngine.Time.timeScale = 0;
            currentGameState = GameStates.Paused;
            SoundManager.GetInstance().PauseSound();

            PauseMenuManager.GetInstance().InitPauseMenu();

            Utilities.ToggleInput(true);
        }
        else if( currentGameState == GameStates.Paused)
        {
            UnityEngine.Time.timeScale = 1;
            currentGameState = GameStates.InGame;
            PauseMenuManager.GetInstance().DisablePauseMenu();
            SoundManager.GetInstance().ResumeSound();
            Utilities.ToggleInput( false );
        }
    }

    /// <summary>
    /// Returning from the background restores the speed and state from before it left.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        // For example, leaving while InGame at timeScale 1 saves InGame and 1 and restores them on
        // return; leaving while already paused by the button saves Paused and 0, so the game comes
        // back still paused.
        if(pauseStatus)
        {
            g_gameStateBeforePause = currentGameState;
            g_timeScaleBeforePause = UnityEngine.Time.timeScale;
            UnityEngine.Time.timeScale = 0;
            currentGameState = GameStates.Paused;
        }
        else
        {
            UnityEngine.Time.timeScale = g_timeScaleBeforePause; 
            currentGameState = g_gameStateBeforePause;
        }
    }

    private void FixedUpdate()
    {
        if (currentGameState == GameStates.InGame)
        {
            BubbleManager.GetInstance().UpdateBubbleManager();
        }
    }

    void LateUpdate()
    {
    }

}
