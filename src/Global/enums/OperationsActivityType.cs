/// <summary>
/// OperationsActivityType constants. type1 and type2 are the packs' shop currency types (GOperationsActivity1Config
/// .shopCurrencyType) as the code reads them: 1 priced by the coin shop, 2 by the platform store. The activity box is
/// the function 921 the code names it by (its box part and level screens). The code shows no number for
/// RedSpinTicketShop: it takes 3, apart from the others.
/// </summary>
public class OperationsActivityType
{
	public const int ACTIVITY_BOX=921;
	
	public const int RedSpinTicketShop=3;
	
	public const int type1=1;
	
	public const int type2=2;
}
