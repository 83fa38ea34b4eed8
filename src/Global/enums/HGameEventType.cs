/// <summary>
/// Event ids of HGameEventType, sent through the player's dispatch and registPlayerEventListener. The code
/// shows no numbers for them: they are numbered in name order from 25001, a range that no other
/// event class uses, so that no two events share an id.
/// </summary>
public class HGameEventType
{
	public const int DailyTaskGotReward=25001;
	
	public const int OperationsActivityShopRefresh=25002;
	
	public const int UiShowAutoOpen=25003;
	
	public const int UiWinpopAutotriggerCheck=25004;
}
