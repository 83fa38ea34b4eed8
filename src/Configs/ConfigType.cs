/// <summary>
/// 配置类型(config.bin中各表的类型号)
/// </summary>
public class ConfigType
{
	/** 全局配置 */
	public const int Global=1;

	/** achievement */
	public const int Achievement=2;

	/** activity */
	public const int Activity=3;

	/** bundleHotfixInfo */
	public const int BundleHotfixInfo=4;

	/** cost */
	public const int Cost=5;

	/** currency */
	public const int Currency=6;

	/** exchange */
	public const int Exchange=7;

	/** function */
	public const int Function=8;

	/** internationalResource */
	public const int InternationalResource=9;

	/** item */
	public const int Item=10;

	/** language */
	public const int Language=11;

	/** languageType */
	public const int LanguageType=12;

	/** normalRankInfo */
	public const int NormalRankInfo=13;

	/** pushTopicType */
	public const int PushTopicType=14;

	/** randomItem */
	public const int RandomItem=15;

	/** randomItemList */
	public const int RandomItemList=16;

	/** reward */
	public const int Reward=17;

	/** scene */
	public const int Scene=18;

	/** subsectionRank */
	public const int SubsectionRank=19;

	/** task */
	public const int Task=20;

	/** text */
	public const int Text=21;

	/** ui */
	public const int UI=77;

	/** uiLogic */
	public const int UILogic=112;

	/** gAchievementCareer */
	public const int AchievementCareer=1001;

	/** gAchievementGroup */
	public const int AchievementGroup=1002;

	/** gActivityAddCardConnectNode */
	public const int ActivityAddCardConnectNode=1003;

	/** gActivityAddCardNumPortal */
	public const int ActivityAddCardNumPortal=1004;

	/** gActivityAnniversaryMain */
	public const int ActivityAnniversaryMain=1005;

	/** gActivityAnniversaryTask */
	public const int ActivityAnniversaryTask=1006;

	/** gActivityBattlePassMain */
	public const int ActivityBattlePassMain=1007;

	/** gActivityBattlePassStageReward */
	public const int ActivityBattlePassStageReward=1008;

	/** gActivityBlackJack */
	public const int ActivityBlackJack=1009;

	/** gActivityBoxDropScript */
	public const int ActivityBoxDropScript=1010;

	/** gActivityBoxItem */
	public const int ActivityBoxItem=1011;

	/** gActivityBoxKeyMerge */
	public const int ActivityBoxKeyMerge=1012;

	/** gActivityBoxMain */
	public const int ActivityBoxMain=1013;

	/** gActivityBuildingItemPreSale */
	public const int ActivityBuildingItemPreSale=1014;

	/** gActivityDailyChallenge */
	public const int ActivityDailyChallenge=1015;

	/** gActivityDailyChallengeShop */
	public const int ActivityDailyChallengeShop=1016;

	/** gActivityDotsBoxes */
	public const int ActivityDotsBoxes=1017;

	/** gActivityGiftShow */
	public const int ActivityGiftShow=1018;

	/** gActivityGolf */
	public const int ActivityGolf=1019;

	/** gActivityGrandReward */
	public const int ActivityGrandReward=1020;

	/** gActivityGuessColor */
	public const int ActivityGuessColor=1021;

	/** gActivityImageHelp */
	public const int ActivityImageHelp=1022;

	/** gActivityInfoList */
	public const int ActivityInfoList=1023;

	/** gActivityKite */
	public const int ActivityKite=1024;

	/** gActivityLastWin */
	public const int ActivityLastWin=1025;

	/** gActivityLimitTimePassLevel */
	public const int ActivityLimitTimePassLevel=1026;

	/** gActivityNewTower */
	public const int ActivityNewTower=1027;

	/** gActivityNotice */
	public const int ActivityNotice=1028;

	/** gActivityPVPCampInfo */
	public const int ActivityPVPCampInfo=1029;

	/** gActivityRadarExchange */
	public const int ActivityRadarExchange=1030;

	/** gActivityRadarIdentity */
	public const int ActivityRadarIdentity=1031;

	/** gActivityReturnEncore */
	public const int ActivityReturnEncore=1032;

	/** gActivityShake */
	public const int ActivityShake=1033;

	/** gActivityShop */
	public const int ActivityShop=1034;

	/** gActivityStreakFeed */
	public const int ActivityStreakFeed=1035;

	/** gActivityTaskItem */
	public const int ActivityTaskItem=1036;

	/** gActivityTaskMain */
	public const int ActivityTaskMain=1037;

	/** gActivityTaskSubItem */
	public const int ActivityTaskSubItem=1038;

	/** gActivityTiggerSlots */
	public const int ActivityTiggerSlots=1039;

	/** gActivityTower */
	public const int ActivityTower=1040;

	/** gActivityTreasureHunt */
	public const int ActivityTreasureHunt=1041;

	/** gAdCampaignKeyword */
	public const int AdCampaignKeyword=1042;

	/** gAdventureDailyTask */
	public const int AdventureDailyTask=1043;

	/** gAdventureEnergyShop */
	public const int AdventureEnergyShop=1044;

	/** gAdventureInitController */
	public const int AdventureInitController=1045;

	/** gAdventureItem */
	public const int AdventureItem=1046;

	/** gAdventureMain */
	public const int AdventureMain=1047;

	/** gAdventureTask */
	public const int AdventureTask=1048;

	/** gAirBalloonMain */
	public const int AirBalloonMain=1049;

	/** gAirBalloonStage */
	public const int AirBalloonStage=1050;

	/** gAutoBundle */
	public const int AutoBundle=1051;

	/** gBattlePassMain */
	public const int BattlePassMain=1052;

	/** gBattlePassNewMain */
	public const int BattlePassNewMain=1053;

	/** gBattlePassNewStageReward */
	public const int BattlePassNewStageReward=1054;

	/** gBattlePassProLayer */
	public const int BattlePassProLayer=1055;

	/** gBattlePassProMain */
	public const int BattlePassProMain=1056;

	/** gBattlePassProStageReward */
	public const int BattlePassProStageReward=1057;

	/** gBattlePassStageReward */
	public const int BattlePassStageReward=1058;

	/** gBeatBoss */
	public const int BeatBoss=1059;

	/** gBeatBossMain */
	public const int BeatBossMain=1060;

	/** gBingoGold */
	public const int BingoGold=1061;

	/** gBingoMain */
	public const int BingoMain=1062;

	/** gBlockColor */
	public const int BlockColor=1063;

	/** gBlockLevel */
	public const int BlockLevel=1064;

	/** gBlockMain */
	public const int BlockMain=1065;

	/** gBlockMainSheet */
	public const int BlockMainSheet=1066;

	/** gBoardGame */
	public const int BoardGame=1067;

	/** gBoardGameReward */
	public const int BoardGameReward=1068;

	/** gBoxCollectBox */
	public const int BoxCollectBox=1069;

	/** gBoxCollectDropScript */
	public const int BoxCollectDropScript=1070;

	/** gBoxCollectMain */
	public const int BoxCollectMain=1071;

	/** gBuffActivityItem */
	public const int BuffActivityItem=1072;

	/** gBuffActivityMain */
	public const int BuffActivityMain=1073;

	/** gBuffDiscountConfig */
	public const int BuffDiscountConfig=1074;

	/** gBuildingAnim */
	public const int BuildingAnim=1075;

	/** gBuildingBlock */
	public const int BuildingBlock=1076;

	/** gBuildingBranchTask */
	public const int BuildingBranchTask=1077;

	/** gBuildingClearAnim */
	public const int BuildingClearAnim=1078;

	/** gBuildingCollectionItem */
	public const int BuildingCollectionItem=1079;

	/** gBuildingDlcInitController */
	public const int BuildingDlcInitController=1080;

	/** gBuildingDlcInitData */
	public const int BuildingDlcInitData=1081;

	/** gBuildingDlcTask */
	public const int BuildingDlcTask=1082;

	/** gBuildingGiftCameraPos */
	public const int BuildingGiftCameraPos=1083;

	/** gBuildingGroupSkin */
	public const int BuildingGroupSkin=1084;

	/** gBuildingGroupSkinMain */
	public const int BuildingGroupSkinMain=1085;

	/** gBuildingInitController */
	public const int BuildingInitController=1086;

	/** gBuildingInitData */
	public const int BuildingInitData=1087;

	/** gBuildingInitSubMapController */
	public const int BuildingInitSubMapController=1088;

	/** gBuildingItem */
	public const int BuildingItem=1089;

	/** gBuildingItemGroup */
	public const int BuildingItemGroup=1090;

	/** gBuildingItemSkin */
	public const int BuildingItemSkin=1091;

	/** gBuildingItemSuitIncome */
	public const int BuildingItemSuitIncome=1092;

	/** gBuildingMain */
	public const int BuildingMain=1093;

	/** gBuildingSpeak */
	public const int BuildingSpeak=1094;

	/** gBuildingSubMapMain */
	public const int BuildingSubMapMain=1095;

	/** gBuildingTaskAction */
	public const int BuildingTaskAction=1096;

	/** gBuildingTask */
	public const int BuildingTask=1097;

	/** gBuildingTaskStage */
	public const int BuildingTaskStage=1098;

	/** gBundle */
	public const int Bundle=1099;

	/** gBundleHotfixTrigger */
	public const int BundleHotfixTrigger=1100;

	/** gCardCollectCard */
	public const int CardCollectCard=1101;

	/** gCardCollectCardPack */
	public const int CardCollectCardPack=1102;

	/** gCardCollectMain */
	public const int CardCollectMain=1103;

	/** gCardCollectScript */
	public const int CardCollectScript=1104;

	/** gCardCollectTopic */
	public const int CardCollectTopic=1105;

	/** gCardRandomRewardNode */
	public const int CardRandomRewardNode=1106;

	/** gCardRandomRewardNodeEvent */
	public const int CardRandomRewardNodeEvent=1107;

	/** gCardSuit */
	public const int CardSuit=1108;

	/** gChangeRoleNameCost */
	public const int ChangeRoleNameCost=1109;

	/** gChargeRemarkKey */
	public const int ChargeRemarkKey=1110;

	/** gClaspsRingLevel */
	public const int ClaspsRingLevel=1111;

	/** gClientLogInfo */
	public const int ClientLogInfo=1112;

	/** gCoinShop */
	public const int CoinShop=1113;

	/** gCoinShopProp */
	public const int CoinShopProp=1114;

	/** gColoredEggs */
	public const int ColoredEggs=1115;

	/** gColoredEggsPositionInfo */
	public const int ColoredEggsPositionInfo=1116;

	/** gCommonColumn */
	public const int CommonColumn=1117;

	/** gCommunityActivation */
	public const int CommunityActivation=1118;

	/** gCommunityBadgeBGColor */
	public const int CommunityBadgeBGColor=1119;

	/** gCommunityBadgeBorder */
	public const int CommunityBadgeBorder=1120;

	/** gCommunityBadgeDecor */
	public const int CommunityBadgeDecor=1121;

	/** gCommunityBadgeIcon */
	public const int CommunityBadgeIcon=1122;

	/** gCommunity */
	public const int Community=1123;

	/** gCommunityMessage */
	public const int CommunityMessage=1124;

	/** gCommunityTask */
	public const int CommunityTask=1125;

	/** gConstellChallenge */
	public const int ConstellChallenge=1126;

	/** gConstellation */
	public const int Constellation=1127;

	/** gContinuousLevelMain */
	public const int ContinuousLevelMain=1128;

	/** gDanGradingFunctionInfo */
	public const int DanGradingFunctionInfo=1129;

	/** gDanGradingInfo */
	public const int DanGradingInfo=1130;

	/** gDebrisExchangeShop */
	public const int DebrisExchangeShop=1131;

	/** gDecorateArea */
	public const int DecorateArea=1132;

	/** gDecorateItem */
	public const int DecorateItem=1133;

	/** gDecorateQuality */
	public const int DecorateQuality=1134;

	/** gDecorateTag */
	public const int DecorateTag=1135;

	/** gDecorateType */
	public const int DecorateType=1136;

	/** gDegradedGiftPack */
	public const int DegradedGiftPack=1137;

	/** gDialog */
	public const int Dialog=1138;

	/** gDiaryDailyTask */
	public const int DiaryDailyTask=1139;

	/** gDicePkMain */
	public const int DicePkMain=1140;

	/** gDinnerPartyMain */
	public const int DinnerPartyMain=1141;

	/** gDinnerPartyMergeItem */
	public const int DinnerPartyMergeItem=1142;

	/** gDinnerPartyMergeMain */
	public const int DinnerPartyMergeMain=1143;

	/** gDinnerPartyMergeSack */
	public const int DinnerPartyMergeSack=1144;

	/** gDinnerPartyMergeTask */
	public const int DinnerPartyMergeTask=1145;

	/** gDinnerPartyTask */
	public const int DinnerPartyTask=1146;

	/** gDiyCollectionBox */
	public const int DiyCollectionBox=1147;

	/** gDiyCollectionItem */
	public const int DiyCollectionItem=1148;

	/** gDiyCollectionMain */
	public const int DiyCollectionMain=1149;

	/** gDlcBuilding */
	public const int DlcBuilding=1150;

	/** gDreamFloristFlower */
	public const int DreamFloristFlower=1151;

	/** gDreamFloristMain */
	public const int DreamFloristMain=1152;

	/** gDreamFloristOrder */
	public const int DreamFloristOrder=1153;

	/** gDreamFloristPot */
	public const int DreamFloristPot=1154;

	/** gDreamFloristShop */
	public const int DreamFloristShop=1155;

	/** gDriftingBottle */
	public const int DriftingBottle=1156;

	/** gDynamicActivityTime */
	public const int DynamicActivityTime=1157;

	/** gEatChickenDanGrading */
	public const int EatChickenDanGrading=1158;

	/** gEatChickenMain */
	public const int EatChickenMain=1159;

	/** gEffect */
	public const int Effect=1160;

	/** gEmigratedCompetitionGroup */
	public const int EmigratedCompetitionGroup=1161;

	/** gEmigratedCompetitionMain */
	public const int EmigratedCompetitionMain=1162;

	/** gEscapeMain */
	public const int EscapeMain=1163;

	/** gEscapePlayerLayer */
	public const int EscapePlayerLayer=1164;

	/** gEscapeStage */
	public const int EscapeStage=1165;

	/** gEscapeStageReward */
	public const int EscapeStageReward=1166;

	/** gExcavateMapItem */
	public const int ExcavateMapItem=1167;

	/** gExcavateMapLevel */
	public const int ExcavateMapLevel=1168;

	/** gExcavateMapMain */
	public const int ExcavateMapMain=1169;

	/** gExcavateMazeBarrier */
	public const int ExcavateMazeBarrier=1170;

	/** gExcavateMazeItem */
	public const int ExcavateMazeItem=1171;

	/** gExcavateMazeMain */
	public const int ExcavateMazeMain=1172;

	/** gExcavateMazeProp */
	public const int ExcavateMazeProp=1173;

	/** gExcavateRewardMain */
	public const int ExcavateRewardMain=1174;

	/** gFavorType */
	public const int FavorType=1175;

	/** gFestivalPackMain */
	public const int FestivalPackMain=1176;

	/** gFishingCollect */
	public const int FishingCollect=1177;

	/** gFishingFish */
	public const int FishingFish=1178;

	/** gFishingMain */
	public const int FishingMain=1179;

	/** gFishingRate */
	public const int FishingRate=1180;

	/** gFishingStage */
	public const int FishingStage=1181;

	/** gFlopCardsLevel */
	public const int FlopCardsLevel=1182;

	/** gFlopCardsMain */
	public const int FlopCardsMain=1183;

	/** gFlopCardsResources */
	public const int FlopCardsResources=1184;

	/** gForestAdventureLevel */
	public const int ForestAdventureLevel=1185;

	/** gForestAdventureMain */
	public const int ForestAdventureMain=1186;

	/** gFriendMoments */
	public const int FriendMoments=1187;

	/** gFriendMomentsMessage */
	public const int FriendMomentsMessage=1188;

	/** gFruitSlotsInfo */
	public const int FruitSlotsInfo=1189;

	/** gFruitSlotsReward */
	public const int FruitSlotsReward=1190;

	/** gFunEventItem */
	public const int FunEventItem=1191;

	/** gFunctionBuilding */
	public const int FunctionBuilding=1192;

	/** gFunctionBuildingGuide */
	public const int FunctionBuildingGuide=1193;

	/** gFunctionBuildingLevelGuide */
	public const int FunctionBuildingLevelGuide=1194;

	/** gFunctionBuildingLevelUP */
	public const int FunctionBuildingLevelUP=1195;

	/** gFunctionDressGroupInLte */
	public const int FunctionDressGroupInLte=1196;

	/** gFunctionDressInLte */
	public const int FunctionDressInLte=1197;

	/** gGameBigTicketScript */
	public const int GameBigTicketScript=1198;

	/** gGameHelp */
	public const int GameHelp=1199;

	/** gGameItemSort */
	public const int GameItemSort=1200;

	/** gGameLevelAdd5 */
	public const int GameLevelAdd5=1201;

	/** gGameLevelAdd5Script */
	public const int GameLevelAdd5Script=1202;

	/** gGameLevelDrop */
	public const int GameLevelDrop=1203;

	/** gGameLevelDynamic3Condition */
	public const int GameLevelDynamic3Condition=1204;

	/** gGameLevelDynamic3 */
	public const int GameLevelDynamic3=1205;

	/** gGameLevelDynamic3Dynamic */
	public const int GameLevelDynamic3Dynamic=1206;

	/** gGameLevelDynamic3Random */
	public const int GameLevelDynamic3Random=1207;

	/** gGameLevelItem */
	public const int GameLevelItem=1208;

	/** gGameLevelScript */
	public const int GameLevelScript=1209;

	/** gGameLevelStreak */
	public const int GameLevelStreak=1210;

	/** gGameNPC */
	public const int GameNPC=1211;

	/** gGameNightmareChooseQuestion */
	public const int GameNightmareChooseQuestion=1212;

	/** gGameNightmare */
	public const int GameNightmare=1213;

	/** gGameNightmareScript */
	public const int GameNightmareScript=1214;

	/** gGamePersonalRank */
	public const int GamePersonalRank=1215;

	/** gGameSpineGuide */
	public const int GameSpineGuide=1216;

	/** gGameStartAnimation */
	public const int GameStartAnimation=1217;

	/** gGashapon */
	public const int Gashapon=1218;

	/** gGashaponInfo */
	public const int GashaponInfo=1219;

	/** gGiftPackNewTemplateMain */
	public const int GiftPackNewTemplateMain=1220;

	/** gGiftPackTrigger */
	public const int GiftPackTrigger=1221;

	/** gGridTask */
	public const int GridTask=1222;

	/** gGridTaskMain */
	public const int GridTaskMain=1223;

	/** gGrowthFound */
	public const int GrowthFound=1224;

	/** gInitCreate */
	public const int InitCreate=1225;

	/** gInteractives */
	public const int Interactives=1226;

	/** gJamClearLevel */
	public const int JamClearLevel=1227;

	/** gJewelMergeJewel */
	public const int JewelMergeJewel=1228;

	/** gJewelMergeMain */
	public const int JewelMergeMain=1229;

	/** gJewelMergeOrnament */
	public const int JewelMergeOrnament=1230;

	/** gJewelMergeSack */
	public const int JewelMergeSack=1231;

	/** gLevelDropItem */
	public const int LevelDropItem=1232;

	/** gLevelFailed */
	public const int LevelFailed=1233;

	/** gLevelFailedRate */
	public const int LevelFailedRate=1234;

	/** gLevelWinningActivityTips */
	public const int LevelWinningActivityTips=1235;

	/** gLimitTimePassLevel */
	public const int LimitTimePassLevel=1236;

	/** gLoadSpine */
	public const int LoadSpine=1237;

	/** gLteResidentInfo */
	public const int LteResidentInfo=1238;

	/** gLteResidentTask */
	public const int LteResidentTask=1239;

	/** gLuckSpin */
	public const int LuckSpin=1240;

	/** gLuckSpinMainLv */
	public const int LuckSpinMainLv=1241;

	/** gLuckSpinMainStar */
	public const int LuckSpinMainStar=1242;

	/** gMail */
	public const int Mail=1243;

	/** gMainLevelCollectGroup */
	public const int MainLevelCollectGroup=1244;

	/** gMainLevelCollectMain */
	public const int MainLevelCollectMain=1245;

	/** gMainLevelCollectReward */
	public const int MainLevelCollectReward=1246;

	/** gMakeupActions */
	public const int MakeupActions=1247;

	/** gMakeupItem */
	public const int MakeupItem=1248;

	/** gMakeupMain */
	public const int MakeupMain=1249;

	/** gMapActivityBackground */
	public const int MapActivityBackground=1250;

	/** gMapLevelBg */
	public const int MapLevelBg=1251;

	/** gMapLevel */
	public const int MapLevel=1252;

	/** gMapLevelCost */
	public const int MapLevelCost=1253;

	/** gMapLevelGlobal */
	public const int MapLevelGlobal=1254;

	/** gMemoryType */
	public const int MemoryType=1255;

	/** gMillionaireModel */
	public const int MillionaireModel=1256;

	/** gMillionaireType */
	public const int MillionaireType=1257;

	/** gMiniGameKlondike */
	public const int MiniGameKlondike=1258;

	/** gMiniGameKlondikeMap */
	public const int MiniGameKlondikeMap=1259;

	/** gMiniGameLevelGift */
	public const int MiniGameLevelGift=1260;

	/** gMiniGameMain */
	public const int MiniGameMain=1261;

	/** gMiniGameRecharge */
	public const int MiniGameRecharge=1262;

	/** gMiniGameRetry */
	public const int MiniGameRetry=1263;

	/** gMiniGameShop */
	public const int MiniGameShop=1264;

	/** gMonoplyMap */
	public const int MonoplyMap=1265;

	/** gMonoplyTask */
	public const int MonoplyTask=1266;

	/** gMonopolyNewEvent */
	public const int MonopolyNewEvent=1267;

	/** gMonopolyNewExchangeShop */
	public const int MonopolyNewExchangeShop=1268;

	/** gMonopolyNewGame1 */
	public const int MonopolyNewGame1=1269;

	/** gMonopolyNewGame2 */
	public const int MonopolyNewGame2=1270;

	/** gMonopolyNewMain */
	public const int MonopolyNewMain=1271;

	/** gMonopolyNewMap */
	public const int MonopolyNewMap=1272;

	/** gMonopolyNewType */
	public const int MonopolyNewType=1273;

	/** gMonopolyTokenInfo */
	public const int MonopolyTokenInfo=1274;

	/** gMonthSign */
	public const int MonthSign=1275;

	/** gMultiCoreLevel */
	public const int MultiCoreLevel=1276;

	/** gMultiCoreMain */
	public const int MultiCoreMain=1277;

	/** gMyselfMemory */
	public const int MyselfMemory=1278;

	/** gnpcBehavior */
	public const int NPCBehavior=1279;

	/** gnpcBehaviorInteractive */
	public const int NPCBehaviorInteractive=1280;

	/** gnpcBranchChapter */
	public const int NPCBranchChapter=1281;

	/** gnpcBranchDialog */
	public const int NPCBranchDialog=1282;

	/** gnpcBranchOption */
	public const int NPCBranchOption=1283;

	/** gnpcBranchPackage */
	public const int NPCBranchPackage=1284;

	/** gnpcBranchPlot */
	public const int NPCBranchPlot=1285;

	/** gnpcBranchSummay */
	public const int NPCBranchSummay=1286;

	/** gnpcBranchWeChat */
	public const int NPCBranchWeChat=1287;

	/** gnpcCharaterAnim */
	public const int NPCCharaterAnim=1288;

	/** gnpcCharater */
	public const int NPCCharater=1289;

	/** gnpcInteractive */
	public const int NPCInteractive=1290;

	/** gnpcNodeItemAnim */
	public const int NPCNodeItemAnim=1291;

	/** gnpcPhoto */
	public const int NPCPhoto=1292;

	/** gNewPveCommitPropsHard */
	public const int NewPveCommitPropsHard=1293;

	/** gNewPveCommitPropsMain */
	public const int NewPveCommitPropsMain=1294;

	/** gNewPveCommitPropsNpc */
	public const int NewPveCommitPropsNpc=1295;

	/** gNewTownMain */
	public const int NewTownMain=1296;

	/** gNewTownRoom */
	public const int NewTownRoom=1297;

	/** gNodeBuff */
	public const int NodeBuff=1298;

	/** gNormalRankInfoReward */
	public const int NormalRankInfoReward=1299;

	/** gOlympicMain */
	public const int OlympicMain=1300;

	/** gOlympicPeriodic */
	public const int OlympicPeriodic=1301;

	/** gOlympicStage */
	public const int OlympicStage=1302;

	/** gOperationsActivity1 */
	public const int OperationsActivity1=1303;

	/** gOperationsActivity1DynamicCoin */
	public const int OperationsActivity1DynamicCoin=1304;

	/** gPeriodicGiftMain */
	public const int PeriodicGiftMain=1305;

	/** gPeriodicGiftShop */
	public const int PeriodicGiftShop=1306;

	/** gPersonalAdventureFunction */
	public const int PersonalAdventureFunction=1307;

	/** gPersonalAdventureFurniture */
	public const int PersonalAdventureFurniture=1308;

	/** gPersonalAdventureLevelUP */
	public const int PersonalAdventureLevelUP=1309;

	/** gPersonalAdventureRoom */
	public const int PersonalAdventureRoom=1310;

	/** gPhasedAward */
	public const int PhasedAward=1311;

	/** gPigFlyShop */
	public const int PigFlyShop=1312;

	/** gPigSavingPot */
	public const int PigSavingPot=1313;

	/** gPigSavingPotMain */
	public const int PigSavingPotMain=1314;

	/** gPiggyBank */
	public const int PiggyBank=1315;

	/** gPkLevel */
	public const int PkLevel=1316;

	/** gPkMain */
	public const int PkMain=1317;

	/** gPkRobot */
	public const int PkRobot=1318;

	/** gPrerogativeGift */
	public const int PrerogativeGift=1319;

	/** gProductType */
	public const int ProductType=1320;

	/** gProsperity */
	public const int Prosperity=1321;

	/** gProsperityWay */
	public const int ProsperityWay=1322;

	/** gPuzzleGameDebris */
	public const int PuzzleGameDebris=1323;

	/** gPuzzleGameMain */
	public const int PuzzleGameMain=1324;

	/** gPuzzleGamePicture */
	public const int PuzzleGamePicture=1325;

	/** gPveSubmitProp */
	public const int PveSubmitProp=1326;

	/** gPvpCollectExchangeDishes */
	public const int PvpCollectExchangeDishes=1327;

	/** gPvpCollectExchangeMain */
	public const int PvpCollectExchangeMain=1328;

	/** gPvpCollectExchangeMaterial */
	public const int PvpCollectExchangeMaterial=1329;

	/** gPvpCollectExchangeMenus */
	public const int PvpCollectExchangeMenus=1330;

	/** gPvpMultipleRank */
	public const int PvpMultipleRank=1331;

	/** gResBaseInfo */
	public const int ResBaseInfo=1332;

	/** gRmbShop */
	public const int RmbShop=1333;

	/** gRmbShopStore */
	public const int RmbShopStore=1334;

	/** gRobotRank */
	public const int RobotRank=1335;

	/** gRoleSkin */
	public const int RoleSkin=1336;

	/** gRoomCompleted */
	public const int RoomCompleted=1337;

	/** gRoomLoad */
	public const int RoomLoad=1338;

	/** gSevenDayGift */
	public const int SevenDayGift=1339;

	/** gShare */
	public const int Share=1340;

	/** gSignInMain */
	public const int SignInMain=1341;

	/** gSmallAmountPackMain */
	public const int SmallAmountPackMain=1342;

	/** gSmashEgg */
	public const int SmashEgg=1343;

	/** gSmashEggInfo */
	public const int SmashEggInfo=1344;

	/** gSpecialTask */
	public const int SpecialTask=1345;

	/** gStarDetail */
	public const int StarDetail=1346;

	/** gStoryInteractive */
	public const int StoryInteractive=1347;

	/** gStreakBonus */
	public const int StreakBonus=1348;

	/** gStreakRewardType */
	public const int StreakRewardType=1349;

	/** gSubGameKlondike */
	public const int SubGameKlondike=1350;

	/** gSubGameKlondikeMap */
	public const int SubGameKlondikeMap=1351;

	/** gSubGameLevel */
	public const int SubGameLevel=1352;

	/** gSubGameMain */
	public const int SubGameMain=1353;

	/** gSubsectionRankReward */
	public const int SubsectionRankReward=1354;

	/** gTangramDebris */
	public const int TangramDebris=1355;

	/** gTangramGameMain */
	public const int TangramGameMain=1356;

	/** gTangramRiddle */
	public const int TangramRiddle=1357;

	/** gTaskArray */
	public const int TaskArray=1358;

	/** gThreeClearItem */
	public const int ThreeClearItem=1359;

	/** gThreeClearLevel */
	public const int ThreeClearLevel=1360;

	/** gTutorialCard */
	public const int TutorialCard=1361;

	/** gTutorial */
	public const int Tutorial=1362;

	/** gTutorialLevel */
	public const int TutorialLevel=1363;

	/** gUserType */
	public const int UserType=1364;

	/** gVipLevel */
	public const int VipLevel=1365;

	/** gWardrobeItem */
	public const int WardrobeItem=1366;

	/** gWardrobeKind */
	public const int WardrobeKind=1367;

	/** gWardrobeShop */
	public const int WardrobeShop=1368;

	/** gWardrobeTheme */
	public const int WardrobeTheme=1369;

	/** gWelcomeBack */
	public const int WelcomeBack=1370;

	/** gWhatisnew */
	public const int Whatisnew=1371;

	/** gWinAnimType */
	public const int WinAnimType=1372;

	/** gWinPop */
	public const int WinPop=1373;

	/** gWinningCardMain */
	public const int WinningCardMain=1374;

	/** gWinningStreakMain */
	public const int WinningStreakMain=1375;

	/** 角色(本客户端不读该表,只用作日志来源类型) */
	public const int Role=1000;
}
