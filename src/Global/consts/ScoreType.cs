/// <summary>
/// Score currency types: the clover is CurrencyType.Clover.
/// </summary>
public class ScoreType
{
	public const int Clover=CurrencyType.Clover;
}
