/// <summary>
/// SharedConst constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class SharedConst
{
	public const int BUY_DOUBLE_GIFT=1;
	
	public const int CURRENCY_TYPE_CLOVER=2;
	
	public const int CURRENCY_TYPE_GOLD=3;
	
	public const int keepIntLastOpenRevivePageInForestAdventure=4;
	
	public const int LOCAL_ADD_EVENT_FUNCTION=5;
	
	public const int LOCAL_RM_EVENT_FUNCTION=6;
}
