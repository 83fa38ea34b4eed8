/// <summary>
/// Ids of the common cont rows, as the names give them.
/// </summary>
public class ContConfig
{
	/// <summary>
	/// Way of board game hand cards gained (passed to debrisExchangeShop.onAddToken)
	/// </summary>
	public const int GetCommonContId10002281=10002281;
}
