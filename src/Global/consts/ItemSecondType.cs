/// <summary>
/// Item second types (ItemConfig.secondType). The code shows no numbers for them: they are numbered in
/// order from 1, so that each is distinct and none is 0.
/// </summary>
public class ItemSecondType
{
	public const int TicketPackage_Ticket=1;
	
	public const int ItemSecond_avatar=2;
}
