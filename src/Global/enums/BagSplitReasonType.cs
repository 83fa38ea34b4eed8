/// <summary>
/// BagSplitReasonType constants. Ways (the way argument of addCurrency, costCurrency, addItems and
/// addReward) of many classes meet in the same calls; these show no number, so this class takes its own
/// range from 81101, clear of every other way class and of the code's literal ways (101..387).
/// </summary>
public class BagSplitReasonType
{
	public const int MonopolyExchange=81101;
	
	public const int MonopolyNewGameOver=81102;
}
