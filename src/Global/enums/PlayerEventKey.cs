/// <summary>
/// Event ids of PlayerEventKey, sent through the player's dispatch and registPlayerEventListener. The
/// activity pack open and the operation activity refresh (both spellings) are the ids the code listens
/// to for them (40, OnActivityPackOpen; 450, OnRefreshOperationActivity). The others show no number and
/// are numbered in name order from 13001, a range that no other event class uses.
/// </summary>
public class PlayerEventKey
{
	public const int ACTIVITY_PACK_OPEN=40;
	
	public const int Activity_Pack_Open=ACTIVITY_PACK_OPEN;
	
	public const int ACTIVITY_UPDATE_SHOW=13003;
	
	public const int AdSuccessCallback=13004;
	
	public const int CURRENCY=13005;
	
	public const int DAILY=13006;
	
	public const int FUNCTION_CLOSE=13007;
	
	public const int FUNCTION_OPEN=13008;
	
	public const int funEventGroupClose=13009;
	
	public const int GameInnerLastCardWinner=13010;
	
	public const int GameInputUp=13011;
	
	public const int GetSkin=13012;
	
	public const int GoldChange=13013;
	
	public const int GuideComplete=13014;
	
	public const int GuideStart=13015;
	
	public const int itemNumChange=13016;
	
	public const int LevelAllStartComplete=13017;
	
	public const int OPERATION_ACTIVITY_UPDATE=13018;
	
	public const int PURCHASED=13019;
	
	public const int REFRESH_BP_PROPAGANDA=13020;
	
	public const int REFRESH_DEBRIS=13021;
	
	public const int REFRESH_FUNCTION=13022;
	
	public const int REFRESH_OPERATION_ACTIVITY=450;
	
	public const int REFRESH_PUZZLE_BLOCK=13024;
	
	public const int REFRESH_REWARD=13025;
	
	public const int RefreshGameInnerCollectTips=13026;
	
	public const int RefreshMobileBox=13027;
	
	public const int RefreshOperationActivity=REFRESH_OPERATION_ACTIVITY;
	
	public const int RefreshSpareListCount=13029;
	
	public const int REMOTE_CONFIG_CHANGE=13030;
	
	public const int SELECT_EXPERIENCE_AWSOME_SKIN=13031;
	
	public const int selectRoleSkin=13032;
	
	public const int SetMoreCardActive=13033;
	
	public const int SYSTEM_DAILY=13034;
	
	public const int UI_HIDE=13035;
	
	public const int UIClose=13036;
	
	public const int UIOpen=13037;
	
	public const int UPDATE_ALL_PIGGY_SUCCESS=13038;
	
	public const int UPDATE_DATA_FINISH=13039;
	
	public const int WARDROBE_NEW_SELF_ITEM_ADD=13040;
	
	public const int WeeklyReset=13041;
	
	public const int ZONE_DAILY=13042;
}
