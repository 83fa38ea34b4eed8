namespace Hotfix.subGame
{
	/// <summary>
	/// Kinds of side game. SubGameCardId is no kind but the function id of the side game's card game
	/// (the card solitaire, 357: its props are sold by the coin shop entries of function 357, and the
	/// card solitaire part caches its ad layer under 357), which the side game reads its ad layer by.
	/// </summary>
	public enum SubGameType
	{
		SubGame,
		NightMare,
		SubGameCardId=357
	}
}
