/// <summary>
/// RoleCurrencyType constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class RoleCurrencyType
{
	public const int clover=1;
	
	public const int Coin=2;
	
	public const int Monopoly_Score=3;
	
	public const int prosperity=4;
}
