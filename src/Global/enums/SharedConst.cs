/// <summary>
/// SharedConst constants. The local fun event open and close events are the ids the outer UI listens
/// to for them (483, 484); the clover and gold currency types are currencies 10 and 1; the others show
/// no number and are numbered in name order from 1.
/// </summary>
public class SharedConst
{
	public const int BUY_DOUBLE_GIFT=1;
	
	public const int CURRENCY_TYPE_CLOVER=10;
	
	public const int CURRENCY_TYPE_GOLD=1;
	
	public const int keepIntLastOpenRevivePageInForestAdventure=4;
	
	public const int LOCAL_ADD_EVENT_FUNCTION=483;
	
	public const int LOCAL_RM_EVENT_FUNCTION=484;
}
