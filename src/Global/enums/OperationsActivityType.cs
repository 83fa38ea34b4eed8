/// <summary>
/// OperationsActivityType constants. type1 and type2 are the packs' shop currency types (GOperationsActivity1Config
/// .shopCurrencyType) as the code reads them: 1 priced by the coin shop, 2 by the platform store. The code shows no
/// numbers for the others: they are numbered in name order from 1.
/// </summary>
public class OperationsActivityType
{
	public const int ACTIVITY_BOX=1;
	
	public const int RedSpinTicketShop=2;
	
	public const int type1=1;
	
	public const int type2=2;
}
