/// <summary>
/// Item second types. The coin is 300: the shop gift lists leave secondType 300 out of the items
/// because the coin shows in its own gold slot, as LOLGiftPackageUI splits the coin out.
/// </summary>
public class ItemSecondTypeConfig
{
	/// <summary>
	/// Coin currency item
	/// </summary>
	public const int CURRENCY_COIN=300;
}
