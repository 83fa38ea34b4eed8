/// <summary>
/// Event ids of PlayerEventKey, sent through the player's dispatch and registPlayerEventListener. Where
/// the code listens to or dispatches the same event under a literal id (the same handler is registered
/// under it elsewhere: currency 7, items 70, UI open 413 and close 414, ...), the event takes that id, as
/// do the activity pack open (40, OnActivityPackOpen) and the operation activity refresh (both spellings,
/// 450). The puzzle's finished picture takes GameEvent.puzzleGameRequestPlaySuccess, which the puzzle
/// part sends with the same arguments. The others show no number and are numbered in name order from
/// 13001, a range that no other event class uses.
/// </summary>
public class PlayerEventKey
{
	public const int ACTIVITY_PACK_OPEN=40;
	
	public const int Activity_Pack_Open=ACTIVITY_PACK_OPEN;
	
	public const int ACTIVITY_UPDATE_SHOW=757;
	
	public const int AdSuccessCallback=446;
	
	public const int CURRENCY=7;
	
	public const int DAILY=438;
	
	public const int FUNCTION_CLOSE=41;
	
	public const int FUNCTION_OPEN=40;
	
	public const int funEventGroupClose=484;
	
	public const int GameInnerLastCardWinner=13010;
	
	public const int GameInputUp=402;
	
	public const int GetSkin=401;
	
	public const int GoldChange=7;
	
	public const int GuideComplete=674;
	
	public const int GuideStart=13015;
	
	public const int itemNumChange=70;
	
	public const int LevelAllStartComplete=13017;
	
	public const int OPERATION_ACTIVITY_UPDATE=450;
	
	public const int PURCHASED=404;
	
	public const int REFRESH_BP_PROPAGANDA=13020;
	
	public const int REFRESH_DEBRIS=11051;
	
	public const int REFRESH_FUNCTION=13022;
	
	public const int REFRESH_OPERATION_ACTIVITY=450;
	
	public const int REFRESH_PUZZLE_BLOCK=GameEvent.puzzleGameRequestPlaySuccess;
	
	public const int REFRESH_REWARD=606;
	
	public const int RefreshGameInnerCollectTips=13026;
	
	public const int RefreshMobileBox=13027;
	
	public const int RefreshOperationActivity=REFRESH_OPERATION_ACTIVITY;
	
	public const int RefreshSpareListCount=666;
	
	public const int REMOTE_CONFIG_CHANGE=13030;
	
	public const int SELECT_EXPERIENCE_AWSOME_SKIN=13031;
	
	public const int selectRoleSkin=400;
	
	public const int SetMoreCardActive=715;
	
	public const int SYSTEM_DAILY=13034;
	
	public const int UI_HIDE=414;
	
	public const int UIClose=414;
	
	public const int UIOpen=413;
	
	public const int UPDATE_ALL_PIGGY_SUCCESS=13038;
	
	public const int UPDATE_DATA_FINISH=13039;
	
	public const int WARDROBE_NEW_SELF_ITEM_ADD=13040;
	
	public const int WeeklyReset=438;
	
	public const int ZONE_DAILY=479;
}
