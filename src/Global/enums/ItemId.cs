/// <summary>
/// ItemId constants: the coin item id, and the coin as currency (getCurrency), gold 1.
/// </summary>
public class ItemId
{
	public const int Coin=1;
	
	public const int coin=1;
}
