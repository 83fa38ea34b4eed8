/// <summary>
/// ItemNumAddType constants. Ways (the way argument of addCurrency, costCurrency, addItems and
/// addReward) of many classes meet in the same calls; these show no number, so this class takes its own
/// range from 81001, clear of every other way class and of the code's literal ways (101..387).
/// </summary>
public class ItemNumAddType
{
	public const int EgggReward=81001;
}
