/// <summary>
/// ResType constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class ResType
{
	public const int cleanMachineFuel=1;
	
	public const int Coin=2;
	
	public const int Empty=3;
	
	public const int food1=4;
}
