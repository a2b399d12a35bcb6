/// <summary>
/// The game's manager, with only what the scripts use.
/// </summary>
public class GameManager : SingletonBehaviour<GameManager>
{
	/// <summary>
	/// True once the removeAds product is bought. Nothing in this project buys it.
	/// </summary>
	public bool removeAds;

	/// <summary>
	/// The game modes, each with a leaderboard.
	/// </summary>
	public enum GameModes
	{
		normal,
		fun,
		kids,
		baby,
	}
}
