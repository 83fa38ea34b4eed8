/// <summary>
/// HCurrencyType currency ids: the code's literal currency ids show gold (coin) as 1, clover (star, gem) as 10 and prosperity as 23; the
/// mail part reports the gem action as clover (GetClover with getCurrency(10)).
/// </summary>
public class HCurrencyType
{
	public const int Gem=10;
	
	public const int Gold=1;
}
