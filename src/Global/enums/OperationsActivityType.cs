/// <summary>
/// OperationsActivityType constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class OperationsActivityType
{
	public const int ACTIVITY_BOX=1;
	
	public const int RedSpinTicketShop=2;
	
	public const int type1=3;
	
	public const int type2=4;
}
