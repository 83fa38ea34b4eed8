/// <summary>
/// Event ids of PlayerEvent, sent through the player's dispatch and registPlayerEventListener. The code
/// shows no numbers for them: they are numbered in name order from 12001, a range that no other
/// event class uses, so that no two events share an id.
/// </summary>
public class PlayerEvent
{
	public const int ACTIVITY1_BUY_GOODS=12001;
	
	public const int ACTIVITY_CLOSE=12002;
	
	public const int ACTIVITY_END=12003;
	
	public const int ACTIVITY_INIT=12004;
	
	public const int AddCurrency=12005;
	
	public const int APP_POINTER_DOWN=12006;
	
	public const int AUTO_BUY_CHANGE=12007;
	
	public const int AWESOME_ITEM_CLOSE_PLAYEREVENT=12008;
	
	public const int BUILDING_FUNCTION_NEW_ITEM_MODEL_SHOW=12009;
	
	public const int BUILDINGTASK_END=12010;
	
	public const int CheckBagChanged=12011;
	
	public const int CURRENCY_CHANGE=12012;
	
	public const int CURRENCY_VALUE_CHANGED2=12013;
	
	public const int ENTER_SCENE=12014;
	
	public const int FUNC_REFRESH_SUBSECTION_PAGE_SHOW=12015;
	
	public const int FUNC_SUBSECTIONRANK_REFRESH=12016;
	
	public const int FUNCTION_BUILDING_FIRST_LVUP_FINISH=12017;
	
	public const int FUSION_RECEIVE_REWARD=12018;
	
	public const int GET_REWARD=12019;
	
	public const int IDENTITY_CHANGE=12020;
	
	public const int KLONDIKE_POINT_CHANGE=12021;
	
	public const int KLONDIKE_POINT_REWARD=12022;
	
	public const int LANGUAGE_CHANGE=12023;
	
	public const int LANGUAGE_REFRESH=12024;
	
	public const int LEAVE_SCENE=12025;
	
	public const int LOCAL_ROLE_CURRENCY_CHANGE=12026;
	
	public const int MAIL_DELETE_ONE=12027;
	
	public const int MAIL_LIST=12028;
	
	public const int MAIL_REFRESH_ONE=12029;
	
	public const int MAIL_REWARD_ONE=12030;
	
	public const int MONOPLY_RANK_REFRESH=12031;
	
	public const int MONOPLY_SUBSECTIONRANK_REFRESH_REWARD=12032;
	
	public const int MONOPOLY_EXCHANGE_REWARD_UPDATE=12033;
	
	public const int ON_SHOW_CURRENCY=12034;
	
	public const int OPERATION_ACTIVITY_REFRESH=12035;
	
	public const int PERSONAL_ADVENTURE_FURNITURE_LEVELUP=12036;
	
	public const int PERSONAL_ADVENTURE_LOADITEM_COMPLETE=12037;
	
	public const int PERSONAL_ADVENTURE_RESET_ROOM_CD=12038;
	
	public const int PERSONAL_ADVENTURE_ROOM_CLOSE=12039;
	
	public const int PERSONAL_ADVENTURE_UNLOCK_FURNITURE=12040;
	
	public const int PLAY_FUNCTION_BUILDING_END_ANIM=12041;
	
	public const int PROSPERITY_LEVEL=12042;
	
	public const int RECORD_CHANGE=12043;
	
	public const int REFRESH_OPERATIONSACTIVITY1=12044;
	
	public const int REFRESH_SUBSECTIONPAGE_SHOW=12045;
	
	public const int RefreshCN=12046;
	
	public const int RefreshCollectItem=12047;
	
	public const int RefreshFastAccessibility=12048;
	
	public const int REQ_GETPROSPERITY=12049;
	
	public const int REQUEST_FUN_EVENT_CHANGE=12050;
	
	public const int SHOW_LEVEUP=12051;
	
	public const int UNLOCK_ROLE_SKIN=12052;
	
	public const int UPDATE_ROLE_NAME=12053;
	
	public const int USE_CURRENCY_SUCCESS=12054;
	
	public const int USE_ITEM=12055;
	
	public const int USE_ROLE_SKIN=12056;
	
	public const int USE_UNDO_PROP=12057;
	
	public const int UseItemSuccess=12058;
	
	public const int WIN_CLOSE=12059;
	
	public const int ZoneDaily=12060;
}
