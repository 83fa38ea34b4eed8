/// <summary>
/// ResType constants. The coin is the gold currency 1; the clean machine fuel is a currency that shows
/// no number (numbered 127, above every literal currency id); the others are numbered in name order.
/// </summary>
public class ResType
{
	public const int cleanMachineFuel=127;
	
	public const int Coin=1;
	
	public const int Empty=3;
	
	public const int food1=4;
}
