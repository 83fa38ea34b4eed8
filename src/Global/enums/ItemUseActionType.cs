/// <summary>
/// ItemUseActionType constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class ItemUseActionType
{
	public const int AddRes=1;
	
	public const int Currency=2;
	
	public const int ExchangePlayerWardrobeItem=3;
	
	public const int OpenBuildBuy=4;
	
	public const int OpenUI=5;
}
