/// <summary>
/// Event ids of PlayerEvent, sent through the player's dispatch and registPlayerEventListener. Where the
/// code listens to or dispatches the same event under a literal id (the same handler is registered
/// under it elsewhere: currency 7, items 70, language 78, red points 11, ...), the event takes that id;
/// the others show no number and are numbered in name order from 12001, a range that no other event
/// class uses. An event heard under one name and sent under another's takes the sender's id.
/// </summary>
public class PlayerEvent
{
	public const int ACTIVITY1_BUY_GOODS=450;
	
	public const int ACTIVITY_CLOSE=41;
	
	public const int ACTIVITY_END=12003;
	
	public const int ACTIVITY_INIT=12004;
	
	public const int AddCurrency=7;
	
	public const int APP_POINTER_DOWN=402;
	
	public const int AUTO_BUY_CHANGE=12007;
	
	public const int AWESOME_ITEM_CLOSE_PLAYEREVENT=558;
	
	public const int BUILDING_FUNCTION_NEW_ITEM_MODEL_SHOW=12009;
	
	public const int BUILDINGTASK_END=707;
	
	public const int CheckBagChanged=12011;
	
	public const int CURRENCY_CHANGE=7;
	
	public const int CURRENCY_VALUE_CHANGED2=7;
	
	public const int ENTER_SCENE=417;
	
	public const int FUNC_REFRESH_SUBSECTION_PAGE_SHOW=60;
	
	public const int FUNC_SUBSECTIONRANK_REFRESH=12016;
	
	public const int FUNCTION_BUILDING_FIRST_LVUP_FINISH=12017;
	
	public const int FUSION_RECEIVE_REWARD=12018;
	
	public const int GET_REWARD=12019;
	
	public const int IDENTITY_CHANGE=12020;
	
	public const int KLONDIKE_POINT_CHANGE=12021;
	
	public const int KLONDIKE_POINT_REWARD=GameEventType.KlondikeAccCoinChange;
	
	public const int LANGUAGE_CHANGE=78;
	
	public const int LANGUAGE_REFRESH=78;
	
	public const int LEAVE_SCENE=418;
	
	public const int LOCAL_ROLE_CURRENCY_CHANGE=7;
	
	public const int MAIL_DELETE_ONE=12027;
	
	public const int MAIL_LIST=12028;
	
	public const int MAIL_REFRESH_ONE=12029;
	
	public const int MAIL_REWARD_ONE=12030;
	
	public const int MONOPLY_RANK_REFRESH=12031;
	
	public const int MONOPLY_SUBSECTIONRANK_REFRESH_REWARD=12032;
	
	public const int MONOPOLY_EXCHANGE_REWARD_UPDATE=12033;
	
	public const int ON_SHOW_CURRENCY=12034;
	
	public const int OPERATION_ACTIVITY_REFRESH=450;
	
	public const int PERSONAL_ADVENTURE_FURNITURE_LEVELUP=574;
	
	public const int PERSONAL_ADVENTURE_LOADITEM_COMPLETE=12037;
	
	public const int PERSONAL_ADVENTURE_RESET_ROOM_CD=GameEventType.PersonalAdventure_10;
	
	public const int PERSONAL_ADVENTURE_ROOM_CLOSE=12039;
	
	public const int PERSONAL_ADVENTURE_UNLOCK_FURNITURE=573;
	
	public const int PLAY_FUNCTION_BUILDING_END_ANIM=12041;
	
	public const int PROSPERITY_LEVEL=GameEventType.ProspertyGift;
	
	public const int RECORD_CHANGE=11;
	
	public const int REFRESH_OPERATIONSACTIVITY1=450;
	
	public const int REFRESH_SUBSECTIONPAGE_SHOW=60;
	
	public const int RefreshCN=78;
	
	public const int RefreshCollectItem=12047;
	
	public const int RefreshFastAccessibility=12048;
	
	public const int REQ_GETPROSPERITY=12049;
	
	public const int REQUEST_FUN_EVENT_CHANGE=12050;
	
	public const int SHOW_LEVEUP=12051;
	
	public const int UNLOCK_ROLE_SKIN=12052;
	
	public const int UPDATE_ROLE_NAME=10;
	
	public const int USE_CURRENCY_SUCCESS=7;
	
	public const int USE_ITEM=419;
	
	public const int USE_ROLE_SKIN=400;
	
	public const int USE_UNDO_PROP=610;
	
	public const int UseItemSuccess=419;
	
	public const int WIN_CLOSE=640;
	
	public const int ZoneDaily=479;
}
