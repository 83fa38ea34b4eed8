/// <summary>
/// Function states. The code shows no numbers for them: they are numbered in name order from 1, so
/// that each is distinct and none is 0.
/// </summary>
public class FuncConfig
{
	/// <summary>
	/// State of a bag refresh after a sale succeeded
	/// </summary>
	public const int BagSellStateSuccess=1;
}
