/// <summary>
/// Event ids of GameEventType, sent through the player's dispatch and registPlayerEventListener. Where the code listens to or
/// dispatches the same event under a literal id (the listener's handler names it), the event takes that
/// id; the others show no number and are numbered in name order from 10001, a range that no other event
/// class uses.
/// An event heard under one name and sent under another's takes the sender's id.
/// </summary>
public class GameEventType
{
	/// <summary>
	/// Members are numbered by their place in name order, and a member that takes a literal or
	/// another class's id still uses up its place: AwesomeItemClose and BagItemChange sit where
	/// 10011 and 10012 would be, so BagRefresh is 10013 and no member here holds 10011 or 10012.
	/// </summary>
	public const int ActivityJIgsawTaskOnlineOpen=10001;
	
	public const int activityStateRefresh=10002;
	
	public const int ActOpera1SelfMessage=10003;
	
	public const int ActOperation1Refresh=10004;
	
	public const int AddDriftingBottle=10005;
	
	public const int AddSalvageDriftingBottle=10006;
	
	public const int AirBalloonJoinActivityReceived=10007;
	
	public const int AirBalloonStageChanged=10008;
	
	public const int AirBalloonWinningRewardChanged=10009;
	
	public const int ApplicationPause=10010;
	
	/// <summary>
	/// 558 is the same id that GuideEventType.AwesomeItemClose holds, so a dispatch under either
	/// name reaches listeners registered under the other.
	/// </summary>
	public const int AwesomeItemClose=558;
	
	/// <summary>
	/// 70 is also ItemCountRefresh below and the top-level GameEvent.ItemChange, so one dispatch of
	/// 70 reaches the handlers of all three names; a switch over these ids can hold only one of
	/// them as a case label, or it does not compile.
	/// </summary>
	public const int BagItemChange=70;
	
	public const int BagRefresh=10013;
	
	public const int BeckinReceive=10014;
	
	/// <summary>
	/// The Block* members that take HGameEvent values are copied from those constants at compile
	/// time, so changing one there moves the id here too; their numbers are set only in HGameEvent.
	/// </summary>
	public const int BlockCombo=HGameEvent.Block_Console_Get;
	
	public const int BlockDestroyLine=10016;
	
	public const int BlockDragStart=HGameEvent.Block_Drag_Start;
	
	public const int BlockGuideHand=10018;
	
	public const int BlockRefreshScore=HGameEvent.Block_Refsh_Score;
	
	public const int BlockStageChanged=HGameEvent.Block_Game_state;
	
	public const int BlockToolUsed=HGameEvent.Block_Use_Tools;
	
	public const int BoardGameBuyCard=10022;
	
	public const int BoardGameBuyCD=10023;
	
	public const int BoardGameCardChange=668;
	
	public const int BoardGameCardGet=10025;
	
	public const int BoardGameLevelReward=10026;
	
	public const int BoardGameLuckSpin=10027;
	
	public const int BoardingOverEvent=10028;
	
	public const int BoardingStartEvent=10029;
	
	public const int BoxCollecDoRefresh=10030;
	
	public const int BoxCollectOpenBoxBullet=10031;
	
	public const int BoxCollectRefresh=10032;
	
	public const int BoxCollectRefreshBottom=10033;
	
	public const int BUILD_PRE_SALE_BUY_SCORE_SUC=585;
	
	public const int BUILD_PRE_SALE_UPDATE_BUILD_REWARDED_STATE=586;
	
	public const int BUILD_PRE_SALE_UPDATE_REWARD_REWARDED_STATE=587;
	
	public const int BuildingMoveOut=10037;
	
	public const int buildingRemoveGarbage=406;
	
	public const int BuildingTaskComplete=403;
	
	public const int BUNDLE_UPDATE=427;
	
	public const int BuyActivityPackage=10041;
	
	public const int BuyDecorateItem=644;
	
	/// <summary>
	/// Takes EventName.HandRefresh, so refreshing the hand after a card restore is the same event
	/// as that one.
	/// </summary>
	public const int CardRestoreRefreshHandCard=EventName.HandRefresh;
	
	public const int CardRestoreRefreshSpareListCount=666;
	
	public const int ChangeCommunityReqCDTime=10045;
	
	public const int ChangeToGuideMode=10046;
	
	public const int ChargeResult=658;
	
	public const int closeRefreshLonging=10048;
	
	public const int CommunityAddHelpData=10049;
	
	public const int CommunityAddRewardData=10050;
	
	/// <summary>
	/// Takes EventType.BadgeChange, so a community badge change is sent and heard as that event.
	/// </summary>
	public const int CommunityBadgeChange=EventType.BadgeChange;
	
	/// <summary>
	/// global:: is needed because the nested class GameEvent at the end of this class hides the
	/// top-level GameEvent inside GameEventType; without it the name would resolve to the nested
	/// class, which has no CommunityMemberChange, and this would not compile. The value is 11013.
	/// </summary>
	public const int CommunityChange=global::GameEvent.CommunityMemberChange;
	
	/// <summary>
	/// By the same global:: rule this is the top-level GameEvent.CommunityLevelChange, 11012.
	/// </summary>
	public const int CommunityExpLevelUp=global::GameEvent.CommunityLevelChange;
	
	public const int CommunityTaskStateChange=10054;
	
	public const int CommunityTeamTreasureSingleReward=10055;
	
	public const int CommunityTeamTreasureStateCheck=10056;
	
	public const int connectSuc=10057;
	
	public const int ConstellChallengePointRefresh=10058;
	
	public const int ConstellChallengeRewardGot=10059;
	
	public const int createBuildingComplete=10060;
	
	/// <summary>
	/// Daily and MidnightReset share 438, so the two names stand for one event.
	/// </summary>
	public const int Daily=438;
	
	/// <summary>
	/// 709, 710 and 711 are the same three ids as LotteryDiyInformationUpdate,
	/// LotteryDiyOpenGiftBox and LotteryDiyReceivedFinalReward, pairing joined with information
	/// update, openBox with open gift box and finishReward with received final reward.
	/// </summary>
	public const int DiyCollection_finishReward=711;
	
	public const int DiyCollection_joined=709;
	
	public const int DiyCollection_openBox=710;
	
	public const int DriftingBottle_BattleStateChang=10065;
	
	public const int DriftingBottle_DeletBottle=10066;
	
	public const int DriftingBottle_SalvageTimesChange=10067;
	
	public const int DriftingBottle_ThrowTimesChange=10068;
	
	public const int END_ROOM_ITEMS_ANIM=10069;
	
	public const int EXCAVATE_MAP_HIDE=10070;
	
	public const int ExcavateMazeDebugUpdate=10071;
	
	public const int ExcavateMazeExcavateResult=10072;
	
	public const int ExcavateMazeRefreshGrid=10073;
	
	public const int ForestAdventureRefreshView=10074;
	
	public const int ForestAdventureResurrection=10075;
	
	public const int ForestAdventureRewardFinished=772;
	
	public const int FriendMomentsChange=10077;
	
	public const int FriendMomentsMessageChange=10078;
	
	public const int FriendPartAchievementRefresh=10079;
	
	public const int FriendPartCompleteAchievement=10080;
	
	public const int FriendPartGetAchievementReward=10081;
	
	public const int FriendPartReGetPlayerRecommend=10082;
	
	public const int FruitSlotRefreshNum=498;
	
	/// <summary>
	/// GameEvent.WARDROBE_WHEEL_TIMES_REWARD is defined from this constant, so both names carry
	/// 10085.
	/// </summary>
	public const int FruitSlotsTimesReceiveSuccess=10085;
	
	public const int Funclose=10086;
	
	public const int FuncRefreshSubsectionRank=61;
	
	public const int GainMinigameReward=10088;
	
	public const int GameOuterShow=10089;
	
	public const int GetReward=10090;
	
	public const int GetSmashEggScoreReward=10091;
	
	public const int GridTask_GiveSupplementTask=10092;
	
	public const int GridTask_GiveUpGiftReward=10093;
	
	public const int GridTask_GiveUpScoreReward=10094;
	
	public const int GridTask_TaskFinish=10095;
	
	public const int GridTask_TaskFinishReward=10096;
	
	/// <summary>
	/// GridTaskFinish and GridTaskScore copy GridTask_TaskFinish (10095) and
	/// GridTask_TaskFinishReward (10096); a const may refer to another const of the same class, so
	/// each pair stays equal if the source number changes.
	/// </summary>
	public const int GridTaskFinish=GridTask_TaskFinish;
	
	public const int GridTaskScore=GridTask_TaskFinishReward;
	
	public const int GuessColor_refreshDatas=10099;
	
	public const int HarvestChange=578;
	
	public const int InitSmashEgg=10101;
	
	public const int ItemCountRefresh=70;
	
	public const int KlondikeAccCoinChange=10103;
	
	public const int KlondikeBuyPropSuccess=599;
	
	public const int KlondikeStartGame=10105;
	
	public const int LanguageChange=78;
	
	public const int LoadScreenHide=625;
	
	public const int LotteryDiyInformationUpdate=709;
	
	public const int LotteryDiyOpenGiftBox=710;
	
	public const int LotteryDiyReceivedFinalReward=711;
	
	public const int MailPartChanged=81;
	
	public const int MailPartGetRewardOK=10112;
	
	public const int MAIN_MISSION_GIFT_REFRESH=10113;
	
	public const int MainLevelCollectMake=756;
	
	public const int MidnightReset=438;
	
	public const int MillionaireNewMap=10116;
	
	/// <summary>
	/// 414 is also UIClose below, so hiding the mini game UI and closing a UI are one event.
	/// </summary>
	public const int MiniGameUIHide=414;
	
	public const int MonoplyNewDiceResult=10118;
	
	public const int MonoplyNewExchangeResult=805;
	
	public const int MonoplyNewGameOver=10120;
	
	public const int MonoplyNewRewardSuccess=10121;
	
	public const int OlympicCampJoined=10122;
	
	public const int OlympicRewardsGeted=10123;
	
	public const int OnAdTaskChange=10124;
	
	public const int OnAnnounce=451;
	
	public const int OnBlacJacStartShow=10126;
	
	public const int OnBlackJackEnter=10127;
	
	public const int OnConfig=10128;
	
	public const int OnFunGroupUnlocked=10129;
	
	public const int OnTodayFirstLoginTimeReset=10130;
	
	public const int OnUICloseOver=10131;
	
	public const int OnUIOpen=10132;
	
	public const int OnUIOpenOver=10133;
	
	/// <summary>
	/// 450 is also RefreshOperationActivity below.
	/// </summary>
	public const int OperationActivity1Change=450;
	
	public const int PersonalAdventure_0=10135;
	
	public const int PersonalAdventure_10=10136;
	
	public const int PersonalAdventure_7=574;
	
	public const int PersonalAdventure_8=573;
	
	public const int PersonalAdventure_9=575;
	
	public const int PigSavingPotRefreshed=10140;
	
	public const int PkRewardBack=10141;
	
	public const int PkRoundFresh=10142;
	
	public const int PlayerChanged=10143;
	
	public const int ProsperityValueAdd=10144;
	
	public const int ProspertyGift=10145;
	
	public const int PvpCampScoreComit=10146;
	
	public const int PvpCampScoreRefresh=10147;
	
	public const int PvpCollectExchangeGetBaseInfo=10148;
	
	public const int PvpCollectExchangeGetCampInfo=10149;
	
	public const int PvpCollectExchangeGetCookingInfo=10150;
	
	/// <summary>
	/// 11 is the red point id that GuideEventType lists among the literal ids the same handlers are
	/// registered under, and it lies far below the generated run from 10001.
	/// </summary>
	public const int RedPointCallback=11;
	
	public const int RefreshActivity=486;
	
	public const int refreshAdventureOpen=10153;
	
	public const int RefreshBuildingItemSkin=424;
	
	public const int RefreshOperationActivity=450;
	
	public const int RefreshPVPMultipleRankData=716;
	
	public const int RefreshSmashEgg=10157;
	
	public const int RefreshSmashEggNextGroup=10158;
	
	public const int RefreshThreeClearEnergy=10159;
	
	public const int RefreshUIResource=10160;
	
	public const int RequestPlayDotsBoxes=10161;
	
	public const int RoomClickLock=10162;
	
	public const int SceneExit=418;
	
	public const int ShowPointEffect=10164;
	
	/// <summary>
	/// Signing, TakeGridTaskProgressReward and TakeTaskDailyReward copy GridTask_GiveSupplementTask
	/// (10092), GridTask_GiveUpScoreReward (10094) and GridTask_GiveUpGiftReward (10093), so each
	/// of these pairs is one event.
	/// </summary>
	public const int Signing=GridTask_GiveSupplementTask;
	
	public const int SignInSuccess=10166;
	
	public const int solitaireTotalScoreUpdate=10167;
	
	public const int SubGameFinishCampaignStepDone=10168;
	
	public const int SubsectionRank_AwardGain=10169;
	
	public const int SubsectionRank_PowerChange=10170;
	
	public const int TakeGridTaskProgressReward=GridTask_GiveUpScoreReward;
	
	public const int TakeTaskDailyReward=GridTask_GiveUpGiftReward;
	
	public const int Tangram_Activity_open=10173;
	
	public const int Tangram_Debris_Activate_Success=10174;
	
	public const int Tangram_Debris_Puzzle_Success=10175;
	
	public const int Tangram_GainReward_Success=10176;
	
	public const int TaskRefresh=10177;
	
	public const int ThreeClearEnd=729;
	
	/// <summary>
	/// Copies RefreshThreeClearEnergy, 10159, so both names are one event.
	/// </summary>
	public const int ThreeClearEnergyRefresh=RefreshThreeClearEnergy;
	
	public const int ThreeClearLevelClose=10180;
	
	public const int TiggerScore_Complete=616;
	
	public const int TreasureHuntFinish=546;
	
	public const int TreasureHuntRefreshView=555;
	
	public const int UIClose=414;
	
	public const int UIOpenNotice=10185;
	
	public const int unlockItemSkin=10186;
	
	public const int UpdateOlympicDailyLevel=10187;
	
	/// <summary>
	/// Events that GameEventType also names through GameEvent (numbered after the ones above)
	/// </summary>
	public class GameEvent
	{
		/// <summary>
		/// Within GameEventType the bare name GameEvent means this nested class, so
		/// GameEventType.GameEvent.reGetGrowthGift is 10901, while the top-level class must be
		/// reached through global::GameEvent; 10901 lies past the last outer member, 10187.
		/// </summary>
		public const int reGetGrowthGift=10901;
	}
}
