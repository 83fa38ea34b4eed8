/*
 * Assigns fixed integer ids to a long list of names, all lying between off (6105) and count
 * (6731). Every member is a public const int, so other assemblies copy the values in when compiled
 * and keep the old numbers until they are rebuilt. The values are absolute ids, not positions.
 * Declaration order drifts from value order in many places, usually as swapped neighbours, so the
 * next free id has to be found by value. The highest id, 6467, leaves the top of the range unused.
 * The class holds no state and has no methods.
 */
using Game;
using Shine;
using Newtonsoft.Json;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using System.Numerics;
using B83.Unity.Attributes;
using ActSkillBase;
using Spine.Unity;
using UnityEngine.UI;

using UnityEngine.Networking;
using Coffee.UIEffects;

public class HotfixDataType
{
    /// <summary>
    /// First id, equal to AddLikeForFriendOW below; values are absolute, so Announce is stored as
    /// 6106, one above off, rather than as 1.
    /// </summary>
    public const int off = 6105;
    /// <summary>
    /// Upper bound of the range rather than one past the last id: the highest value declared, 6467
    /// on the final line, leaves 6468 through 6730 unassigned, 263 values in all.
    /// </summary>
    public const int count = 6731;
    public const int AddLikeForFriendOW = 6105;
    public const int Announce = 6106;
    /// <summary>
    /// Same name as HPlayerPartDataType.Building but a different value, 6107 against 13110; the two
    /// classes hold disjoint ranges, so a name means nothing across them.
    /// </summary>
    public const int Building = 6107;
    public const int BuildingTaskAction = 6108;
    public const int BuyShopItemCW = 6109;
    public const int ChargeRequest = 6110;
    public const int ChargeResult = 6111;
    public const int DailyRewardItem = 6112;
    public const int DailyRewardRewardID = 6113;
    public const int GolfRewardCW = 6114;
    public const int EnterLevelCW = 6115;
    public const int ActivityBattlePass = 6116;
    public const int FeedBack = 6116;
    public const int FuncUseItemCW = 6117;
    public const int MillionaireCube = 6118;
    public const int GSystemFriend = 6119;
    public const int GameLevelOperation = 6120;
    public const int GameLevelTaskMatchResult = 6121;
    public const int GetPlayerFloorListOW = 6122;
    public const int GetPlayerVisitDataOW = 6123;
    /// <summary>
    /// BingoCard (6125) is declared before GmCmd (6124), and Bingo (6127) before HCharacterSave
    /// (6126); from here on, declaration order and value order often differ.
    /// </summary>
    public const int BingoCard = 6125;
    public const int GmCmd = 6124;
    public const int Bingo = 6127;
    public const int HCharacterSave = 6126;
    public const int HClientPlayerLocalCache = 6128;
    public const int HFriend = 6129;
    public const int HGameLogin = 6130;
    public const int HRoleShow = 6131;
    public const int PhasedAwardFunOne = 6132;
    public const int IntLong = 6133;
    public const int LevelResultCW = 6134;
    public const int ManuBundle = 6135;
    /// <summary>
    /// Piggy is 6136 here and 13129 in HPlayerPartDataType; the same holds for Kite and Tower
    /// further down, which differ between the two classes.
    /// </summary>
    public const int Piggy = 6136;
    public const int ReGetPlayerFloorListOW = 6137;
    public const int ReGetPlayerVisitDataOW = 6138;
    public const int RecommendContact = 6139;
    public const int ReplyFeedback = 6140;
    public const int RobotInfo = 6141;
    public const int RoleSkin = 6142;
    public const int SelectRoleSkinCW = 6143;
    public const int SellItemCW = 6144;
    public const int TTCW = 6145;
    public const int DiaryDailyClientTask = 6146;
    public const int SetMainGuideStepCW = 6147;
    public const int GameRewardCoinCW = 6148;
    public const int WardrobeItem = 6149;
    public const int CompleteBuildTaskCW = 6150;
    public const int SetDefineGuideMapCW = 6151;
    public const int AddMailToPlayerW = 6152;
    public const int AddInviteForFriendOW = 6153;
    public const int SubscribeResult = 6154;
    /// <summary>
    /// SubRefundOW at 6157 precedes NpcInteractive at 6156; the Donut2 and Kite lines that follow
    /// swap pairs the same way (6160 before 6159, 6163 before 6162).
    /// </summary>
    public const int SubRefundOW = 6157;
    public const int NpcInteractive = 6156;
    public const int SubTransferOW = 6158;
    public const int Donut2 = 6160;
    public const int DonutActivityOverOnceW = 6159;
    public const int Donut2Stage = 6161;
    public const int Kite = 6163;
    public const int FuncOpen = 6162;
    public const int Tower = 6164;
    public const int DailyChallenge = 6165;
    public const int StepPlayerRank = 6167;
    public const int UnlockBuildingGroupSkinCW = 6166;
    /// <summary>
    /// Declared out of place: its value 6173 sits between SaveKeepIntIntCW (6172) and
    /// OperationsActivity1Tool (6174), which appear several lines further down.
    /// </summary>
    public const int OperationsActivity1ChildTool = 6173;
    public const int DlcItem = 6168;
    public const int CompleteDlcBuildTaskCW = 6169;
    public const int Push = 6170;
    public const int FunEventGroupItem = 6171;
    public const int SaveKeepIntIntCW = 6172;
    public const int OperationsActivity1Tool = 6174;
    /// <summary>
    /// GGlobalConfig takes 6176, and ChangeDlcBuildingItemSkinCW takes 6175 on the next line,
    /// another swapped pair.
    /// </summary>
    public const int GGlobalConfig = 6176;
    public const int ChangeDlcBuildingItemSkinCW = 6175;
    public const int AnnLan = 6177;
    public const int Geo = 6178;
    public const int Shake = 6179;
    public const int Radar = 6180;
    public const int RadarHistory = 6181;
    /// <summary>
    /// RadarCenterToGameOW is 6184, above the 6182 and 6183 declared after it, and the two
    /// RadarHello lines below swap 6186 and 6185.
    /// </summary>
    public const int RadarCenterToGameOW = 6184;
    public const int ClainDlcRewardCW = 6182;
    public const int ShakeCenterToGameOW = 6183;
    public const int RadarBeHelloCenterToGameOW = 6186;
    public const int RadarHelloCenterToGameOW = 6185;
    public const int FinishFriendTaskOW = 6187;
    /// <summary>
    /// HRadarRoleSocial at 6190 and HShakeRoleSocial at 6191 are adjacent in value, but 6188 and
    /// 6189 are declared on the lines between them.
    /// </summary>
    public const int HRadarRoleSocial = 6190;
    public const int RateRewardCW = 6188;
    public const int FruitSlotOne = 6189;
    public const int HShakeRoleSocial = 6191;
    public const int GDefineRoleSocial = 6192;
    public const int RemoteConfig = 6193;
    public const int DiaryDailyTaskComplete = 6195;
    public const int LuckSpinOne = 6194;
    public const int DiaryDailyTaskSave = 6196;
    public const int ExchangeShopChildTool = 6198;
    public const int BuildingGroupSkinPost = 6197;
    public const int ExchangeShopTool = 6199;
    public const int CheckOrderResultOW = 6200;
    public const int SververCampaignOW = 6202;
    public const int PVESubmitPropOne = 6201;
    public const int AdComposite = 6203;
    public const int AdPlacement = 6204;
    public const int AdsConfig = 6205;
    public const int AdInfo = 6206;
    public const int SubGoogleNotifyOW = 6207;
    public const int SaveKeepStringCW = 6208;
    public const int TransferSubOW = 6209;
    public const int RainbowDailyLevelResultCW = 6211;
    public const int PVESubmitPropOverOnceW = 6210;
    public const int PlayerExtraInfo = 6213;
    public const int PVESubmitPropStepRewardW = 6212;
    public const int WatchAdFinishCW = 6214;
    public const int GashaponFunOne = 6215;
    public const int AdResult = 6217;
    public const int PersonalAdventureOne = 6216;
    /// <summary>
    /// The DriftingBottle names do not form one block: RobotPlayerRank takes 6222 inside the run
    /// from 6218 to 6229, and ThrowDriftingBottleToGameOW sits apart at 6232.
    /// </summary>
    public const int DriftingBottleBottle = 6218;
    public const int DriftingBottlePlayerBottle = 6219;
    public const int DriftingBottlePlayerBottleMessage = 6220;
    public const int DriftingBottleSystemBottle = 6221;
    public const int SalvageDriftingBottleNoneToGameOW = 6223;
    public const int RobotPlayerRank = 6222;
    public const int SalvageDriftingBottleToCenterW = 6224;
    public const int SalvageDriftingBottleToGameOW = 6225;
    public const int ThrowDriftingBottleToCenterW = 6226;
    public const int SalvageDriftingBottleToFromPlayerOW = 6227;
    public const int DriftingBottleChatOW = 6228;
    public const int ThrowDriftingFullBottleToCenterW = 6229;
    public const int BuildIngItemSuitIncomeFloor = 6230;
    public const int FriendMomentMsg = 6231;
    public const int ThrowDriftingBottleToGameOW = 6232;
    public const int VipChargedOW = 6233;
    public const int BuildingGroupSkin = 6234;
    public const int GmCmdOW = 6236;
    public const int ConstellChallenge = 6235;
    public const int ShareCW = 6237;
    public const int FbLikeCW = 6238;
    public const int Subscribe = 6239;
    public const int DelPlayerEmailW = 6240;
    public const int DailyRateChangeCW = 6241;
    /// <summary>
    /// ChangeBuildingItemSkinCW is 6244, while the next two lines hold 6242 and 6243;
    /// ChangeMultiBuildingItemSkinCW then continues at 6245.
    /// </summary>
    public const int ChangeBuildingItemSkinCW = 6244;
    public const int RobotRank = 6242;
    public const int GSubsectionRankOne = 6243;
    public const int ChangeMultiBuildingItemSkinCW = 6245;
    public const int FuncRewardTips = 6246;
    public const int SubscetionRankPassLevelOverW = 6247;
    public const int GCenterSubsectionRankOne = 6248;
    public const int VipLv = 6249;
    public const int FunctionBuildingLevelUPOne = 6250;
    public const int GetGrowthRewardCW = 6251;
    public const int BuffDiscountOne = 6252;
    public const int PiggyRewardCW = 6253;
    public const int ColorEggsOne = 6254;
    public const int ReceiveColorEggCW = 6255;
    public const int NpcBranch = 6256;
    public const int NpcBranChapCW = 6257;
    public const int NpcBranFavorRewardCW = 6258;
    public const int NpcBranchOptionCW = 6259;
    public const int PVPCampRewardW = 6260;
    /// <summary>
    /// Monoply here is 6261, and MonopolyNew near the end is 6466; HPlayerPartDataType also keeps
    /// these two names apart, at 13166 and 13239.
    /// </summary>
    public const int Monoply = 6261;
    public const int LevelResultAdditional = 6262;
    public const int NpcBranUnlockChap = 6264;
    public const int NewTowerFunOne = 6263;
    public const int GetProsperityLvRewardCW = 6265;
    public const int ReferenceData = 6266;
    public const int AdTask = 6267;
    public const int CenterConfigChangeW = 6268;
    public const int GolfOne = 6269;
    public const int RemoveItemCW = 6270;
    public const int SmashEggFunOne = 6271;
    public const int GuessColorFunOne = 6272;
    public const int TreasureHunt = 6273;
    public const int DotsBoxesFunOne = 6274;
    public const int GoldenFlowerFunOne = 6275;
    public const int GoldenFlowerFunOnePlayer = 6276;
    public const int NormalRankOverRewardW = 6278;
    public const int LastWinFunOne = 6277;
    public const int BuildItemPreSaleFunOne = 6279;
    public const int FuncUndoWildCW = 6281;
    public const int AdventureFunOne = 6280;
    public const int WatchAdArgsBase = 6282;
    public const int WatchAdArgsTreasure = 6283;
    public const int LimitPassLvDay = 6284;
    public const int LimitPassLvItem = 6285;
    public const int PersonalAdventureRoom = 6287;
    public const int ConstellClgLv = 6286;
    public const int CompleteConstellStageCW = 6288;
    public const int GolfStatus = 6289;
    public const int ActivityReturnEncore = 6291;
    public const int GiftPackNewTemplateFunOne = 6290;
    public const int PvpCollectExchange = 6292;
    public const int PvpCollectionExchangeGlobal = 6293;
    public const int NpcAverage = 6294;
    public const int NpcBranchRate = 6295;
    public const int OperationsActivity1One = 6296;
    public const int PvpCollectExchangeGame = 6297;
    public const int BuyCardSolitairePropCW = 6298;
    public const int FinishCardSolitaireCW = 6299;
    public const int StartCardSolitaireCW = 6300;
    public const int PlayerDanGradingTool = 6302;
    public const int FlopCards = 6301;
    public const int FlopCardsCommitScoreCW = 6304;
    public const int PuzzleGame = 6303;
    public const int FlopCardsStartGameCW = 6305;
    public const int GGameSubsectionRankOne = 6306;
    public const int WinningStreakRank = 6307;
    public const int AIConfig = 6308;
    /// <summary>
    /// BeatBossCW (6309) and BeatBoss (6376) lie far apart despite the shared prefix, so names are
    /// not grouped by value.
    /// </summary>
    public const int BeatBossCW = 6309;
    public const int TangramGame = 6310;
    public const int ChargeInfo = 6311;
    public const int SaveChargeInfoCW = 6312;
    public const int ReceiveConstellRewardCW = 6313;
    public const int DlcNewItem = 6314;
    public const int OperationsActivitySmallAmountOne = 6315;
    /// <summary>
    /// BattlePass is 6317, but BattlePassSpecialBox three lines down is 6316, and BattlePassReward
    /// sits far off at 6343.
    /// </summary>
    public const int BattlePass = 6317;
    public const int LastWinReceiveScoreRewardCW = 6318;
    public const int LastWinReceiveTaskRewardCW = 6319;
    public const int BattlePassSpecialBox = 6316;
    /// <summary>
    /// ClientPlayerLocalCacheLevel is 6320 and ClientPlayerLocalCacheMail is 6327; the six ids from
    /// Decorate to DecorateItemInfo, 6321 to 6326, lie between them in value, and BuyDecorateItemCW
    /// resumes at 6328.
    /// </summary>
    public const int ClientPlayerLocalCacheLevel = 6320;
    public const int ClientPlayerLocalCacheMail = 6327;
    public const int Decorate = 6321;
    public const int DecorateItemCW = 6322;
    public const int DecorateItemPos = 6323;
    public const int UnDecorateItemCW = 6324;
    public const int DecUnlockAreaCW = 6325;
    public const int DecorateItemInfo = 6326;
    public const int BuyDecorateItemCW = 6328;
    public const int BuyDecorateSkinCW = 6329;
    public const int ReceiveFunctionBuildingLevelUpRewardCW = 6331;
    public const int CardRecordCW = 6330;
    public const int DecorateAllItemCW = 6332;
    public const int EmigratedCompetition = 6333;
    public const int EmigratedCompetitionMember = 6334;
    public const int SubsectionRankOver = 6335;
    public const int SubsectionRankOverOneBase = 6336;
    public const int CardRecordCommand = 6337;
    public const int CardRecordItem = 6338;
    public const int CardRecordListItem = 6339;
    public const int CardRecordNode = 6340;
    public const int Other = 6341;
    public const int OtherCenter = 6342;
    public const int BattlePassReward = 6343;
    public const int AnniversaryFunOne = 6344;
    public const int OrderOperate = 6345;
    public const int ChargeRefundOW = 6346;
    public const int ChargeRefund = 6347;
    public const int NewPveCommitProps = 6348;
    public const int NewPveCommitPropsMember = 6349;
    public const int DinnerParty = 6350;
    public const int Makeup = 6351;
    public const int SevenDayGift = 6352;
    public const int DegradedGiftPack = 6353;
    public const int RecentRecord = 6354;
    public const int BoardGameFunOne = 6355;
    public const int DpFinishTaskCW = 6356;
    public const int DpGetScoreRewardCW = 6357;
    public const int SaveBoardGameHandCardNumCW = 6358;
    public const int ReturnReward = 6359;
    public const int ModifySignatureCW = 6360;
    public const int ClientVersionYML = 6361;
    public const int RedirectURLYML = 6362;
    public const int AirBalloon = 6363;
    public const int JoinCommunitySuccessOW = 6364;
    public const int ReVisitCommunityHomeOW = 6365;
    public const int VisitCommunityHomeOW = 6366;
    public const int LikeCommunityHomeOW = 6367;
    public const int ReViewPlayerOW = 6368;
    public const int ViewPlayerOW = 6369;
    public const int ViewPlayer = 6370;
    public const int ExitCommunitySuccessOW = 6371;
    public const int SendCommunityItemSuccessOW = 6372;
    public const int HelpCommunitySuccessOW = 6373;
    public const int CommunityHelpPlayers = 6374;
    public const int BeHelpCommunitySuccessOW = 6375;
    public const int BeatBoss = 6376;
    public const int EnterNightmareCW = 6377;
    public const int CommunityLevelUpOW = 6378;
    public const int EatChicken = 6379;
    public const int EatChickenMember = 6380;
    public const int CardCollect = 6381;
    public const int IntInt = 6382;
    public const int DiyCollect = 6383;
    public const int ActivityTask = 6384;
    public const int ActivityTaskReceivedRewardCW = 6385;
    public const int WatchAdArgsFestival = 6386;
    public const int JewelMerge = 6387;
    public const int JewelMergeMerge = 6388;
    public const int JewelMergeGrid = 6389;
    public const int PvpMultipleRank = 6390;
    /// <summary>
    /// PrerogativeOne at 6392 is declared ahead of SaveKeepStringLongCW at 6391.
    /// </summary>
    public const int PrerogativeOne = 6392;
    public const int SaveKeepStringLongCW = 6391;
    public const int DreamFlorist = 6393;
    public const int DreamFloristOrder = 6394;
    public const int DreamFloristPot = 6395;
    public const int DinnerPartyMerge = 6396;
    public const int DynamicActivityTimeOne = 6397;
    public const int OpenDynamicActivityCW = 6398;
    public const int ThreeClear = 6399;
    public const int Escape = 6400;
    public const int BingoGrid = 6401;
    public const int MiniGame = 6402;
    public const int ExcavateReward = 6403;
    public const int PeriodicGift = 6404;
    public const int ExcavateRewardReward = 6405;
    public const int ActivityGM = 6406;
    public const int GmServerLog = 6407;
    public const int PersonalAdventureResident = 6408;
    public const int PersonalAdventureTask = 6409;
    public const int DicePK = 6410;
    public const int ActivityBox = 6411;
    public const int ActivityBoxItem = 6412;
    public const int ActivityBoxKeyMerge = 6413;
    /// <summary>
    /// ExcavateMazeBarrier (6414) is declared ahead of ExcavateMaze (6415), yet the four
    /// ExcavateMaze names still form one unbroken run from 6414 to 6417.
    /// </summary>
    public const int ExcavateMazeBarrier = 6414;
    public const int ExcavateMaze = 6415;
    public const int ExcavateMazeGrid = 6416;
    public const int ExcavateMazeReward = 6417;
    public const int BattlePassNew = 6418;
    public const int BattlePassNewReward = 6419;
    public const int BattlePassNewSpecialBox = 6420;
    public const int MainLevelCollect = 6421;
    public const int SubGame = 6422;
    public const int SubGameLevelCloseCW = 6423;
    public const int SubGameBuyCardSolitairePropCW = 6424;
    public const int SubGameGotNodeRewardCW = 6425;
    public const int GridTask = 6426;
    public const int GridTaskItem = 6427;
    public const int PigSavingPot = 6428;
    public const int SyncBIHistoryW = 6429;
    public const int SynItemRemoveTimesCW = 6430;
    public const int NewTownOne = 6431;
    public const int NewTownReward = 6432;
    public const int BattlePassPro = 6433;
    public const int BattlePassProReward = 6434;
    public const int ForestAdventure = 6435;
    public const int ForestAdventureFailGift = 6436;
    public const int ForestAdventureLevel = 6437;
    public const int WinningCard = 6438;
    public const int MultiCore = 6439;
    public const int MultiCoreEnterLevelCW = 6440;
    public const int MultiCoreLevelResultCW = 6441;
    public const int MultiCoreQuestionnaireCW = 6442;
    public const int ExcavateMap = 6443;
    /// <summary>
    /// BoxCollectBox through BoxCollectActCloseOW form the unbroken run 6444 to 6448, with the
    /// plain BoxCollect name in the middle at 6446.
    /// </summary>
    public const int BoxCollectBox = 6444;
    public const int BoxCollectCenter = 6445;
    public const int BoxCollect = 6446;
    public const int BoxCollectGame = 6447;
    public const int BoxCollectActCloseOW = 6448;
    /// <summary>
    /// The nine Olympic names run in declaration and value order from 6449 to 6457 without a break.
    /// </summary>
    public const int Olympic = 6449;
    public const int OlympicDailyLevel = 6450;
    public const int OlympicGame = 6451;
    public const int OlympicCompetition = 6452;
    public const int OlympicDailyGuess = 6453;
    public const int OlympicCompetitionGM = 6454;
    public const int OlympicNationGM = 6455;
    public const int OlympicCloseGuessW = 6456;
    public const int OlympicGuessEnd = 6457;
    public const int Pk = 6458;
    public const int BuffActivity = 6459;
    public const int BuffActivityItem = 6460;
    public const int BuildTaskGotStageRewardCW = 6461;
    public const int ContinuousLevel = 6462;
    public const int ContinuousLevelGotRewardCW = 6463;
    public const int Fishing = 6464;
    public const int SignInCW = 6465;
    /// <summary>
    /// MonopolyNewStepsAction on the next line is the highest id in the class; a new entry would
    /// take 6468, which still lies below count at 6731.
    /// </summary>
    public const int MonopolyNew = 6466;
    public const int MonopolyNewStepsAction = 6467;
}
