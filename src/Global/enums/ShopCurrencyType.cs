/// <summary>
/// ShopCurrencyType constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class ShopCurrencyType
{
	public const int RES=1;
	
	public const int Rmb=2;
	
	public const int Star=3;
}
