/// <summary>
/// OperationsActivityType constants. The activity box is the function 921 the code names it by (its box part
/// and level screens); the others show no numbers: they are numbered in name order from 2, so that each is
/// distinct and none is 0.
/// </summary>
public class OperationsActivityType
{
	public const int ACTIVITY_BOX=921;
	
	public const int RedSpinTicketShop=2;
	
	public const int type1=3;
	
	public const int type2=4;
}
