/// <summary>
/// ItemActionType constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class ItemActionType
{
	public const int AddCurrency=1;
	
	public const int DirectAddTreasureHuntDouble=2;
	
	public const int ExcavateUSD=3;
	
	public const int IATBuildPart=4;
	
	public const int TreasureHuntDoubleBuff=5;
}
