/*
 * Gives each game-server request message a fixed int id. The off field is the first id, 15812, and
 * the ids run without gaps through 16140. The count field is 16141, one past the highest id,
 * rather than the 329 ids declared. Handlers compare against these constants, so an existing value
 * must never be reused or changed.
 */
using ShineEngine;
using TriPeaks;


/// <summary>
/// 游戏请求消息号
/// </summary>
public class HGameRequestType
{
	/** 起始序号 */
    public const int off=15812;
	/** 总长度 */
    public const int count=16141;

	/// <summary>
	/// The first id equals off.
	/// </summary>
	public const int AddFriendByUserId=15812;

	public const int AddLikeForFriend=15813;

	public const int AutoAddFbFriends=15814;

	public const int AppleAuthCode=15815;

	public const int BeInvited=15816;

	public const int JoinFunc=15817;

	public const int BuyBuildingItemSkin=15818;

	public const int BuyDailyChallengeShopItem=15819;

	public const int BuyDice=15820;

	public const int BuyShopItemArgs=15821;

	public const int BuyShopItem=15822;

	public const int BuyTowerTicket=15823;

	public const int BuyWardrobeItems=15824;

	public const int ChangeBuildingItemSkin=15825;

	public const int ChangeMultiBuildingItemSkin=15826;

	public const int ChangeTutorialID=15827;

	public const int CompleteBuildingBranchTask=15828;

	public const int CompleteBuildingTask=15829;

	public const int CompleteSpecialBuildingTask=15830;

	public const int BuyAllBuildingItemPost=15831;

	public const int ExchangeShopExchange=15832;

	public const int FinishMakeDonutRightNow=15833;

	public const int FruitSlotsLotteryDraw=15834;

	public const int FuncBuyOperationsActivity1=15835;

	/// <summary>
	/// The ids from GeneratePath onward keep counting by one, and none of them repeat.
	/// </summary>
	public const int GeneratePath=15836;

	public const int GetAnnounce=15837;

	public const int BuyOneBuildingItemPost=15838;

	public const int GetPVESubmitPropScore=15839;

	public const int GetFbLinkReward=15840;

	public const int GetFriendRecommend=15841;

	public const int GetGolfTaskReward=15842;

	public const int GetInviteTaskReward=15843;

	public const int GetKiteInfo=15844;

	public const int GetPlayerFloorList=15845;

	public const int GetPlayerVisitData=15846;

	public const int GetRadarInfo=15847;

	public const int GetRateReward=15848;

	public const int GetShakeInfo=15849;

	public const int GetSubReward=15850;

	public const int HarvestCoin=15851;

	public const int ManulBundle=15852;

	public const int DeleteAllMail=15853;

	public const int MonthSign=15854;

	public const int PersonalAdventureFurnitureLevelUp=15855;

	public const int NpcInteractiveChooseAction=15856;

	public const int NpcInteractiveChooseOption=15857;

	public const int NpcInteractiveSpecialReward=15858;

	public const int OpenDriftingBottle=15859;

	public const int PutOnWardrobeItems=15860;

	public const int RadarExchange=15861;

	public const int RadarHello=15862;

	public const int Radar=15863;

	public const int ReceiveFunctionBuildingLevelUpReward=15864;

	public const int ReceiveEmigratedCompetitionGainReward=15865;

	public const int ReceiveBuildingItemSuitIncome=15866;

	public const int ReceiveDailyReward=15867;

	public const int ReceiveDiaryDailyTaskReward=15868;

	public const int ReceiveDonutReward=15869;

	public const int ReceiveLimitTimePassLevelReward=15870;

	public const int ReceiveReturnReward=15871;

	public const int ReceiveRewardTower=15872;

	public const int ReceiveTowerReward=15873;

	public const int ReceiveWhatsnewReward=15874;

	public const int RefAdTask=15875;

	public const int RefGolfTask=15876;

	public const int RefIdfv=15877;

	public const int RefSubStatus=15878;

	public const int RefreshDonutInfo=15879;

	public const int RefreshFunEventGroup=15880;

	public const int RefreshPiggy=15881;

	public const int RefreshZoneOffTime=15882;

	public const int RemoveCloseFunEvent=15883;

	public const int RemoveDriftingBottle=15884;

	public const int ResetCardTower=15885;

	public const int ResetDiaryDailyTask=15886;

	public const int RestoreSub=15887;

	public const int SalvageDriftingBottle=15888;

	public const int SelectRoleSkin=15889;

	public const int SendDriftingBottleMessage=15890;

	public const int SetExtraInfo=15891;

	public const int Shake=15892;

	public const int ShareFinish=15893;

	public const int SpinLottery=15894;

	public const int StartMakeDonut=15895;

	public const int StorePurchase=15896;

	public const int ThrowDice=15897;

	public const int ThrowDriftingBottle=15898;

	public const int TryAddFriendMoments=15899;

	public const int TryRefreshFriendMoments=15900;

	public const int UnLockRoleSkin=15901;

	public const int UnlockAd=15902;

	public const int UploadGeo=15903;

	public const int WatchAdFinish=15904;

	public const int BuyDlcBuildingItemSkin=15905;

	public const int ChangeDlcBuildingItemSkin=15906;

	public const int CompleteDlcBuildingTask=15907;

	public const int CommitPVESubmitProp=15908;

	public const int StartGashapon=15909;

	public const int ClearMainStarSpin=15910;

	public const int ReceiveDailyChallengeLevelReward=15911;

	public const int UnlockDlc=15912;

	public const int FunctionBuildingLevelUP=15913;

	public const int ReceiveEmigratedCompetitionJoinActivity=15914;

	public const int CheckAddColorEgg=15915;

	public const int CommitPVPCampItem=15916;

	public const int GetPVPCampScore=15917;

	public const int JoinPVPCamp=15918;

	public const int ReceiveActivityLimitTimePassLevel=15919;

	/// <summary>
	/// ThrowBetDice, AutoThrowBetDice (16049) and ThrowBetDiceNew (16137) have three separate ids.
	/// </summary>
	public const int ThrowBetDice=15920;

	public const int MakeMonoplyPath=15921;

	public const int TiggerSlotSpin=15922;

	public const int FunctionBuildingMerge=15923;

	public const int GetProsperityLvReward=15924;

	public const int RefreshDiaryDailyTask=15925;

	public const int UnlockBuilding=15926;

	public const int GetTreasureReward=15927;

	public const int ManualCloseFunEvent=15928;

	public const int FinishBlackJack=15929;

	public const int StartJackBlack=15930;

	public const int StartPlayDotsBoxes=15931;

	public const int StartSmashEgg=15932;

	public const int ReceivePuzzleGameGainReward=15933;

	public const int ReceivePuzzleGamePuzzlePicture=15934;

	public const int FunctionBuildingExchangeStar=15935;

	public const int GuessColorOnce=15936;

	public const int BuyCardSolitaireProp=15937;

	public const int BuyAllTreasureReward=15938;

	public const int BuyTreasureReward=15939;

	public const int DotsBoxesStep=15940;

	public const int GolderFlowCompare=15941;

	public const int GolderFlowRewardCroupier=15942;

	public const int GolderFlowDrop=15943;

	public const int GolderFlowFollow=15944;

	public const int StartPlayGolderFlow=15945;

	public const int LastWinReceiveScoreReward=15946;

	public const int LastWinReceiveTaskReward=15947;

	public const int ReceiveBuildItemPreSaleReward=15948;

	public const int CollectionAdventureItem=15949;

	public const int FuncUndoWild=15950;

	public const int ReceivePhasedAward=15951;

	public const int TakeAllMail=15952;

	public const int GetMyselfMemoryReward=15953;

	public const int FruitSlotsGetSlotTimesReward=15954;

	public const int PersonalAdventureReceiveReward=15955;

	public const int ReceiveConstellReward=15956;

	public const int GetGolfLoopReward=15957;

	public const int ReceiveBuildItemPreSaleScoreReward=15958;

	public const int ReceiveBuildItemPreSaleBuildReward=15959;

	public const int ReceiveBuildItemPreSaleBuyScore=15960;

	public const int CountryRefType=15961;

	public const int ReceiveActivityReturnEncore=15962;

	public const int ReceiveGiftPackNewTemplateReward=15963;

	public const int ReceivePvpCollectExchangeBuyMaterial=15964;

	public const int ReceivePvpCollectExchangeCooking=15965;

	public const int ReceivePvpCollectExchangeGetInfos=15966;

	public const int ReceivePvpCollectExchangeSelectCamp=15967;

	public const int RateChapter=15968;

	public const int TagChapter=15969;

	public const int UrgeChapter=15970;

	public const int GetPVESubmitStageReward=15971;

	public const int GetSolitairePointReward=15972;

	public const int ReceiveBattlePassGainSpecialBoxReward=15973;

	public const int ReceivePuzzleGameUnlockDebris=15974;

	public const int ReceiveWinningStreakRankGainReward=15975;

	public const int ReceiveCloverSubRankGainScoreReward=15976;

	public const int ReceiveTriggerSlotReward=15977;

	public const int ReceiveMonoplyReward=15978;

	public const int ReceiveTangramGameActivateDebris=15979;

	public const int ReceiveTangramGameGainReward=15980;

	public const int ReceiveTangramGamePuzzlePicture=15981;

	/// <summary>
	/// The declaration order breaks here: this constant has 15983, and the next one has 15982. A
	/// new id has to be checked against the values, not against its place in the list.
	/// </summary>
	public const int ReceiveFlopCardGainReward=15983;

	public const int BuyDlcBuilding=15982;

	public const int ReceiveSmashEggGainReward=15984;

	public const int CancelResetSuperPrize=15985;

	public const int ReceiveBattlePassGainStageReward=15986;

	public const int ReceiveBattlePassSetUiBoatProcess=15987;

	public const int GetCardRecordInfo=15988;

	public const int GetCardRecordList=15989;

	public const int ReceiveAnniversaryScoreReward=15990;

	public const int ReceiveActivityCalendarGiveLike=15991;

	public const int ReceiveBattlePassOnekeyGainReward=15992;

	public const int ReceiveActivityCalendarGetLikeNum=15993;

	public const int ReceiveAnniversaryTaskScore=15994;

	public const int ReceiveNewPveCommitPropsGainLikabilityReward=15995;

	public const int ReceiveNewPveCommitPropsGainRankReward=15996;

	public const int ReceiveNewPveCommitPropsJoinActivity=15997;

	public const int ReceiveNewPveCommitPropsNextTurn=15998;

	public const int ShowDegradedGiftPackComplete=15999;

	public const int BoardGameBuyHandCard=16000;

	public const int BoardGameLuckSpin=16001;

	public const int BoardGameReceiveHandCard=16002;

	public const int BoardGameReduceHandCardCD=16003;

	public const int ReceiveNewPveCommitPropsAutoCommit=16004;

	public const int ReceiveEmigratedCompetitionNextTurn=16005;

	public const int BoardGameReceiveLevelReward=16006;

	/// <summary>
	/// Ids 16007 through 16031 hold most of the Community-named requests, mixed with a few others.
	/// </summary>
	public const int CreateCommunity=16007;

	public const int GetCommunityList=16008;

	public const int GetCommunity=16009;

	public const int ViewCommunity=16010;

	public const int JoinCommunity=16011;

	public const int SearchCommunity=16012;

	public const int ReceiveAirBalloonGainStageReward=16013;

	public const int ReceiveAirBalloonGainWinningReward=16014;

	public const int DebrisExchangeShopBuy=16015;

	public const int ExitCommunity=16016;

	public const int KickCommunityPlayer=16017;

	public const int LikeCommunityHome=16018;

	public const int HelpCommunityPlayer=16019;

	public const int SendCommunityMsg=16020;

	public const int SendCommunityPlayerMsg=16021;

	public const int SendCommunityPlayerSysMsg=16022;

	public const int ViewPlayer=16023;

	public const int VisitCommunityHome=16024;

	public const int UpdateCommunityCommunityInfo=16025;

	/// <summary>
	/// This is the second swap: CommunityReceiveGift has 16027, and the line after it has 16026.
	/// </summary>
	public const int CommunityReceiveGift=16027;

	public const int RefreshBossKillInfo=16026;

	public const int GetCommunityHelpItem=16028;

	public const int GetCommunityActivityData=16029;

	public const int ReceiveCommunityTeamTreasureScoreReward=16030;

	public const int GetCommunitySimpleInfo=16031;

	public const int ReceiveEatChickenGainWarGameReward=16032;

	public const int ReceiveEatChickenStarWarGame=16033;

	public const int OpenCardCollectCardPack=16034;

	public const int ReceivedCardCollectFinalReward=16035;

	public const int ReceivedCardCollectTopicReward=16036;

	public const int LookOverCardTopic=16037;

	public const int DIYCollectOpenGift=16038;

	public const int DIYCollectReceivedReward=16039;

	public const int ActivityTaskReceivedReward=16040;

	public const int ReceiveCommunityTeamTreasureScoreSingleReward=16041;

	public const int GetAllPigReward=16042;

	public const int JewelMergeOpenSack=16043;

	public const int JewelMergeConversion=16044;

	public const int JewelMergeMarge=16045;

	public const int JewelMergeTakeOutJewel=16046;

	public const int JewelMergeAutoMarge=16047;

	public const int MonoplyWalkJokerDice=16048;

	public const int AutoThrowBetDice=16049;

	public const int PvpMultipleRankParticipationSubRank=16050;

	public const int ReceivePrerogative=16051;

	public const int DreamFloristCompleteOrder=16052;

	public const int DreamFloristHarvest=16053;

	public const int DreamFloristOpen=16054;

	public const int DreamFloristPlantFlower=16055;

	public const int DreamFloristReceivedReward=16056;

	public const int DreamFloristRefreshOrder=16057;

	public const int DreamFloristUseWaterDrop=16058;

	public const int DinnerPartyMergeCheckCheckerboard=16059;

	public const int DinnerPartyMergeAutoMarge=16060;

	public const int DinnerPartyMergeConversion=16061;

	public const int DinnerPartyMergeMarge=16062;

	public const int DinnerPartyMergeOpenSack=16063;

	public const int DinnerPartyMergeTakeOutJewel=16064;

	public const int DinnerPartyMergeGetScoreReward=16065;

	public const int AdventureFindOnItem=16066;

	public const int AdventureDailyTaskGotReward=16067;

	public const int ThreeClearLevelClose=16068;

	public const int ThreeClearGotNodeReward=16069;

	public const int EscapeGotReward=16070;

	public const int EscapeJoinActivity=16071;

	public const int EscapeLevelResult=16072;

	public const int ThreeClearBuyEnergy=16073;

	public const int NewTowerJoin=16074;

	public const int ThreeClearRefreshHp=16075;

	public const int ActivityBattlePassGotReward=16076;

	public const int ActivityBattlePassGotLoopReward=16077;

	/// <summary>
	/// Id 16078 is the only Bingo-named request.
	/// </summary>
	public const int BingoLotteryMachine=16078;

	public const int MiniGameGotNodeReward=16079;

	public const int MiniGameLevelClose=16080;

	public const int MiniGameRefreshHp=16081;

	public const int MiniGameBuyEnergy=16082;

	public const int ReceiveAnniversaryCheckRefreshTask=16083;

	public const int ExcavateRewardExcavate=16084;

	public const int ExcavateRewardGotReward=16085;

	public const int PeriodicGiftResetGift=16086;

	public const int MiniGameEnterLevel=16087;

	public const int PersonalAdventureCurrencyConversion=16088;

	public const int PersonalAdventureResidentTaskAccelerate=16089;

	public const int PersonalAdventureResidentTaskGotReward=16090;

	public const int PersonalAdventureResidentTaskStart=16091;

	public const int FunctionBuildingLteCompensate=16092;

	public const int DicePkLevelEnd=16093;

	public const int DicePkStartGame=16094;

	public const int ActivityBoxOpenBox=16095;

	public const int ExcavateMazeExcavate=16096;

	public const int ExcavateMazeUseProp=16097;

	public const int ReceiveBattlePassNewGainSpecialBoxReward=16098;

	public const int ReceiveBattlePassNewGainStageReward=16099;

	public const int ReceiveBattlePassNewOnekeyGainReward=16100;

	public const int ReceiveBattlePassNewSetUiBoatProcess=16101;

	public const int MainLevelCollectMake=16102;

	public const int GridTaskFinishReward=16103;

	public const int GridTaskGiftReward=16104;

	public const int GridTaskScoreReward=16105;

	public const int GridTaskSupplement=16106;

	public const int NewTownGotReward=16107;

	public const int NewTownUnlockRoom=16108;

	public const int ReceiveBattlePassProGainSpecialBoxReward=16109;

	public const int ReceiveBattlePassProGainStageReward=16110;

	public const int ReceiveBattlePassProOneKeyGainReward=16111;

	public const int ReceiveBattlePassProSetUiBoatProcess=16112;

	public const int ForestAdventureResurrection=16113;

	public const int ForestAdventureSelectCard=16114;

	public const int ForestAdventureExit=16115;

	public const int ForestAdventureStart=16116;

	public const int ForestAdventureVoluntaryWithdrawal=16117;

	public const int ExcavateMapExcavate=16118;

	public const int BoxCollectGotCollectReward=16119;

	public const int BoxCollectGotGlobalReward=16120;

	public const int BoxCollectOpenBox=16121;

	public const int BoxCollectOpenUI=16122;

	public const int BoxCollectStartBoxCd=16123;

	public const int OlympicJoinCamp=16124;

	public const int OlympicGotStageReward=16125;

	public const int OlympicBeUpBet=16126;

	public const int OlympicGetGuessInfo=16127;

	public const int OlympicGotGuessReward=16128;

	public const int PkGotReward=16129;

	public const int PkJoin=16130;

	public const int BoxCollectBuyIncentive=16131;

	public const int FishingGain=16132;

	public const int FishingGotCollectReward=16133;

	public const int FishingGotStageReward=16134;

	public const int FishingConvert=16135;

	public const int SignIn=16136;

	public const int ThrowBetDiceNew=16137;

	public const int MonopolyNewConvert=16138;

	public const int MonopolyNewExchange=16139;

	/// <summary>
	/// This is the highest id. A new request would take 16141, and count would then be raised to
	/// match.
	/// </summary>
	public const int MonopolyNewGameOver=16140;
}
