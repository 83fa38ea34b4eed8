/// <summary>
/// Global constants.
/// </summary>
public class GlobalConfig
{
	/// <summary>
	/// Item id of the coin in reward popups (the code writes 100001 for it next to each coin grant)
	/// </summary>
	public const int CurrencyId=100001;
}
