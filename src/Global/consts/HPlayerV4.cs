/// <summary>
/// Currency types of the puzzle screens: the puzzle piece is the puzzle game's currency
/// (CurrencyType.PuzzleGame).
/// </summary>
public class HPlayerV4
{
	public const int CURRENCY_PUZZLE_PIECE=CurrencyType.PuzzleGame;
}
