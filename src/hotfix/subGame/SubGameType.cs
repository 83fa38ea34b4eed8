namespace Hotfix.subGame
{
	/// <summary>
	/// Kinds of side game.
	/// </summary>
	public enum SubGameType
	{
		SubGame,
		NightMare,
		SubGameCardId
	}
}
