/// <summary>
/// ItemId constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class ItemId
{
	public const int Coin=1;
	
	public const int coin=2;
}
