/// <summary>
/// RoleCurrencyType currency ids: the code's literal currency ids show gold (coin) as 1, clover (star, gem) as 10 and prosperity as 23.
/// The monopoly score shows no number and keeps 3, which no literal currency id uses.
/// </summary>
public class RoleCurrencyType
{
	public const int clover=10;
	
	public const int Coin=1;
	
	public const int Monopoly_Score=3;
	
	public const int prosperity=23;
}
