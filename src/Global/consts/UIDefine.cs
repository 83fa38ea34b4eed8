/// <summary>
/// Currency types of the monopoly screen: the coin is CurrencyType.Coin; the ticket a roll of the dice spends is the
/// monopoly token (MonoplyPart.ThrowDice costs CurrencyType.TOKEN for what the screen checks as the ticket).
/// </summary>
public class UIDefine
{
	public const int CURRENCY_COIN=CurrencyType.Coin;
	
	public const int CURRENCY_TICKET=CurrencyType.TOKEN;
}
