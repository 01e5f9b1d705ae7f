/// <summary>
/// UIManager.panels is indexed by these values, so reordering them remaps the panels.
/// </summary>
public enum MenuMode
{
	Shop,
	GameModes,
	Options,
	ScoreScreen,
	PlayGame,
	ChallengesPlaying,
	None,
	Endless,
	IsPlaying,
	CompletedChallenge
}
