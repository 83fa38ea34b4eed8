/// <summary>
/// Shop currency types of operations activities (shopCurrencyType). The code shows no numbers: they
/// follow in order from 1.
/// </summary>
public enum OperationsActivityShopTypeEnum
{
	DiamondPacks=1,
	
	RMB=2,
}
