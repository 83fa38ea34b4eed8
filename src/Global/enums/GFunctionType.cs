/// <summary>
/// GFunctionType constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class GFunctionType
{
	public const int ADVENTURE_AD=1;
	
	public const int Diy=2;
	
	public const int TeamTreasure=3;
}
