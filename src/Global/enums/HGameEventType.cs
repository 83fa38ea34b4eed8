/// <summary>
/// Event ids of HGameEventType, sent through the player's dispatch and registPlayerEventListener. Where the
/// code listens to or dispatches the same event under a literal id (the same handler is registered
/// under it elsewhere: currency 7, items 70, language 78, red points 11, ...), the event takes that id;
/// the adventure's daily task claim is the event its part dispatches under EventName.PvpBigRewardEnd;
/// the others show no number and are numbered in name order from 25001, a range that no other event
/// class uses.
/// </summary>
public class HGameEventType
{
	public const int DailyTaskGotReward=EventName.PvpBigRewardEnd;
	
	public const int OperationsActivityShopRefresh=450;
	
	public const int UiShowAutoOpen=25003;
	
	public const int UiWinpopAutotriggerCheck=25004;
}
