/// <summary>
/// Currency types of the monopoly screen: the coin is CurrencyType.Coin; the ticket has no number in
/// the code and is numbered from a range that no currency type is in.
/// </summary>
public class UIDefine
{
	public const int CURRENCY_COIN=CurrencyType.Coin;
	
	public const int CURRENCY_TICKET=500701;
}
