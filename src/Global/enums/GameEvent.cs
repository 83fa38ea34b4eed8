/// <summary>
/// Event ids of GameEvent, sent through the player's dispatch and registPlayerEventListener. Where the code listens to or
/// dispatches the same event under a literal id (the listener's handler names it), the event takes that
/// id. The Function_* members are function ids: the new town's (946) and the personal adventure's (526). The
/// others show no number and are numbered in name order from 11001, a range that no other event
/// class uses. An event heard under one name and sent under another's takes the sender's id.
/// </summary>
public class GameEvent
{
	public const int ActivityBattlePassGotReward=11001;
	
	public const int ActivityBattlePassGotVipReward=11002;
	
	public const int AddItemNotice=11003;
	
	public const int AUTO_ELIMINATE_DONE=11004;
	
	public const int BindOrLogin=12;
	
	public const int BUILDING_TASK_COMPLETE=11006;
	
	public const int BUY_ALL_PIG=11007;
	
	public const int ChangeCurrencyBuff=449;
	
	public const int CollectionExchangeUpdate=557;
	
	public const int CommunityAddMessage=11010;
	
	public const int CommunityGetHelpTick=11011;
	
	public const int CommunityLevelChange=11012;
	
	public const int CommunityMemberChange=11013;
	
	public const int CommunityRemoveMessage=11014;
	
	public const int CommunityRemovePlayer=11015;
	
	public const int CurrencyUpdate=7;
	
	public const int DailyReward=11017;
	
	public const int DailyRewardItemUpdate=11018;
	
	public const int Event_Community_CommunityInfo=11019;
	
	public const int Event_CommunityDailyTasks=11020;
	
	public const int Event_CommunityExp=11021;
	
	public const int Event_OpenTheActivity=11022;
	
	public const int FacebookBindFailure=434;
	
	public const int FINISHED_AD=446;
	
	public const int FRUIT_SLOTS_COMPLETE_LOTTERY=482;
	
	public const int FRUIT_SLOTS_LOTTER_CLICK=569;
	
	public const int Function_ActMonopoly=11027;
	
	public const int Function_NewTown=FunctionConfig.FUNCTION_New_Town;
	
	public const int Function_Personal_Adventure=TriPeaks.Global.FunctionType.PersonalAdventure;
	
	public const int Function_SlotTigger=11030;
	
	public const int FuncUsePropResult=419;
	
	public const int Game_OpenOuter=11032;
	
	public const int Hall_FinishedOpenSubMap=11033;
	
	public const int Hall_FinishedPlayBuildingAction=11034;
	
	public const int ItemBuffChange=429;
	
	public const int ItemChange=70;
	
	public const int LevelLevelChangeFromServer=412;
	
	public const int MedicineBallClaimResult=11038;
	
	public const int MOVE_OA_NEWTOWN=11039;
	
	public const int MoveCamera=11040;
	
	public const int MoveOuter=11041;
	
	public const int PhoneDiscountChange=11042;
	
	public const int Player_ChangeLevel=11043;
	
	public const int PrerogativeGift_BuySuccess=11044;
	
	public const int PrerogativeGift_OnReceiveSuccess=11045;
	
	public const int PrerogativeGift_OnRefreshLastTimes=718;
	
	public const int PushTopicAdd=11047;
	
	public const int PUZZLE_PIECE_CHANGE=11048;
	
	public const int puzzleGameRequestGetRewardSuccess=606;
	
	public const int puzzleGameRequestPlaySuccess=11050;
	
	public const int puzzleGameRequestUnlockDebrisSuccess=11051;
	
	public const int puzzleGameResetRedPoint=11052;
	
	public const int PVE_getStageReward=11053;
	
	public const int PVESubmitProp_InitDataSuccess=11054;
	
	public const int PVESubmitProp_NotEnoughProp=11055;
	
	public const int PVESubmitProp_RefreshScoreSuccess=11056;
	
	public const int RandomHeartClaimResult=11057;
	
	public const int RankInitData=11058;
	
	public const int RankNewTaskRefreshData=11059;
	
	public const int RECEIVE_BP_PRO_LEVELREWARD_SUCCESS=11060;
	
	public const int RefreshCoinOrStar=11061;
	
	public const int RefreshGiftPackNewTemplateReward=11062;
	
	public const int RefreshLanguage=PlayerEventType.RefreshLanguage;
	
	public const int RefreshWinningStreakRound=11064;
	
	public const int ReleaseChristmasCardSuccess=11065;
	
	public const int RoleSkinSingleChange=400;
	
	public const int SHOW_ACT_FINSHED=11067;
	
	public const int STOP_INTERS=11068;
	
	public const int TapBlank=650;
	
	public const int TempRoleSkinSingleChange=HEvent.SELECT_EXPERIENCE_SKIN;
	
	public const int TouchClear=402;
	
	public const int UI_TOUCH=402;
	
	public const int UpdateExchangeTimes=557;
	
	public const int WARDROBE_WHEEL_TIMES_REWARD=GameEventType.FruitSlotsTimesReceiveSuccess;
}
