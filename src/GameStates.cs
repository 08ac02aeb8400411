/// <summary>
/// The game's phases, kept in MainDirector.currentGameState; bubble taps count only InGame.
/// </summary>
public enum GameStates {
	MainMenu,
	InGame,
	Paused,
	LevelSelect,
	GameOver,
	HighScore,
	Stopped
}
