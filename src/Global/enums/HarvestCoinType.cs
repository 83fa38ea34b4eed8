/// <summary>
/// How a town harvest is collected (stored in the building part data as harvestCltType). The code shows
/// no numbers: they follow in order from 1.
/// </summary>
public enum HarvestCoinType
{
	AfterCharge=1,
}
