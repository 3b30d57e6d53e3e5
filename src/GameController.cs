public enum DepthViewMode
{
	SeparateSourceReaders,
	MultiSourceReader
}

/// <summary>
/// Order of states the GameController switches between; PlayerController and text objects key on
/// these values.
/// </summary>
public enum GameStates
{
	MainMenu,
	GamePlay,
	GameOver
}
