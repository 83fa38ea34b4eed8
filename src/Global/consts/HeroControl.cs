/// <summary>
/// Hero control constants.
/// </summary>
public class HeroControl
{
	/// <summary>
	/// Hell clover enter rates (the role's enterRate, compared as ints). The code shows no numbers; they
	/// are numbered from 1001 so that none equals an ordinary bet such as 1.
	/// </summary>
	public enum EnterRate
	{
		HellClover=1001,
		
		HellShopClover=1002,
		
		MegaHellShopClover=1003,
	}
}
