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

	/** gAdventureCollectItem */
	public const int AdventureCollectItem=1043;

	/** gAdventureDailyTask */
	public const int AdventureDailyTask=1044;

	/** gAdventureEnergyShop */
	public const int AdventureEnergyShop=1045;

	/** gAdventureInitController */
	public const int AdventureInitController=1046;

	/** gAdventureItem */
	public const int AdventureItem=1047;

	/** gAdventureMain */
	public const int AdventureMain=1048;

	/** gAdventureTask */
	public const int AdventureTask=1049;

	/** gAirBalloonMain */
	public const int AirBalloonMain=1050;

	/** gAirBalloonStage */
	public const int AirBalloonStage=1051;

	/** gAutoBundle */
	public const int AutoBundle=1052;

	/** gBattlePassMain */
	public const int BattlePassMain=1053;

	/** gBattlePassNewMain */
	public const int BattlePassNewMain=1054;

	/** gBattlePassNewStageReward */
	public const int BattlePassNewStageReward=1055;

	/** gBattlePassProLayer */
	public const int BattlePassProLayer=1056;

	/** gBattlePassProMain */
	public const int BattlePassProMain=1057;

	/** gBattlePassProStageReward */
	public const int BattlePassProStageReward=1058;

	/** gBattlePassStageReward */
	public const int BattlePassStageReward=1059;

	/** gBeatBoss */
	public const int BeatBoss=1060;

	/** gBeatBossMain */
	public const int BeatBossMain=1061;

	/** gBingoGold */
	public const int BingoGold=1062;

	/** gBingoMain */
	public const int BingoMain=1063;

	/** gBlockColor */
	public const int BlockColor=1064;

	/** gBlockLevel */
	public const int BlockLevel=1065;

	/** gBlockMain */
	public const int BlockMain=1066;

	/** gBlockMainSheet */
	public const int BlockMainSheet=1067;

	/** gBoardGame */
	public const int BoardGame=1068;

	/** gBoardGameReward */
	public const int BoardGameReward=1069;

	/** gBoxCollectBox */
	public const int BoxCollectBox=1070;

	/** gBoxCollectDropScript */
	public const int BoxCollectDropScript=1071;

	/** gBoxCollectMain */
	public const int BoxCollectMain=1072;

	/** gBuffActivityItem */
	public const int BuffActivityItem=1073;

	/** gBuffActivityMain */
	public const int BuffActivityMain=1074;

	/** gBuffDiscountConfig */
	public const int BuffDiscountConfig=1075;

	/** gBuildingAnim */
	public const int BuildingAnim=1076;

	/** gBuildingBlock */
	public const int BuildingBlock=1077;

	/** gBuildingBranchTask */
	public const int BuildingBranchTask=1078;

	/** gBuildingClearAnim */
	public const int BuildingClearAnim=1079;

	/** gBuildingCollectionItem */
	public const int BuildingCollectionItem=1080;

	/** gBuildingDlcInitController */
	public const int BuildingDlcInitController=1081;

	/** gBuildingDlcInitData */
	public const int BuildingDlcInitData=1082;

	/** gBuildingDlcTask */
	public const int BuildingDlcTask=1083;

	/** gBuildingGiftCameraPos */
	public const int BuildingGiftCameraPos=1084;

	/** gBuildingGroupSkin */
	public const int BuildingGroupSkin=1085;

	/** gBuildingGroupSkinMain */
	public const int BuildingGroupSkinMain=1086;

	/** gBuildingInitController */
	public const int BuildingInitController=1087;

	/** gBuildingInitData */
	public const int BuildingInitData=1088;

	/** gBuildingInitSubMapController */
	public const int BuildingInitSubMapController=1089;

	/** gBuildingItem */
	public const int BuildingItem=1090;

	/** gBuildingItemGroup */
	public const int BuildingItemGroup=1091;

	/** gBuildingItemSkin */
	public const int BuildingItemSkin=1092;

	/** gBuildingItemSuitIncome */
	public const int BuildingItemSuitIncome=1093;

	/** gBuildingMain */
	public const int BuildingMain=1094;

	/** gBuildingSpeak */
	public const int BuildingSpeak=1095;

	/** gBuildingSubMapMain */
	public const int BuildingSubMapMain=1096;

	/** gBuildingTaskAction */
	public const int BuildingTaskAction=1097;

	/** gBuildingTask */
	public const int BuildingTask=1098;

	/** gBuildingTaskStage */
	public const int BuildingTaskStage=1099;

	/** gBundle */
	public const int Bundle=1100;

	/** gBundleHotfixTrigger */
	public const int BundleHotfixTrigger=1101;

	/** gCardCollectCard */
	public const int CardCollectCard=1102;

	/** gCardCollectCardPack */
	public const int CardCollectCardPack=1103;

	/** gCardCollectMain */
	public const int CardCollectMain=1104;

	/** gCardCollectScript */
	public const int CardCollectScript=1105;

	/** gCardCollectTopic */
	public const int CardCollectTopic=1106;

	/** gCardRandomRewardNode */
	public const int CardRandomRewardNode=1107;

	/** gCardRandomRewardNodeEvent */
	public const int CardRandomRewardNodeEvent=1108;

	/** gCardSuit */
	public const int CardSuit=1109;

	/** gChangeRoleNameCost */
	public const int ChangeRoleNameCost=1110;

	/** gChargeRemarkKey */
	public const int ChargeRemarkKey=1111;

	/** gClaspsRingLevel */
	public const int ClaspsRingLevel=1112;

	/** gClientLogInfo */
	public const int ClientLogInfo=1113;

	/** gCoinShop */
	public const int CoinShop=1114;

	/** gCoinShopProp */
	public const int CoinShopProp=1115;

	/** gColoredEggs */
	public const int ColoredEggs=1116;

	/** gColoredEggsPositionInfo */
	public const int ColoredEggsPositionInfo=1117;

	/** gCommonColumn */
	public const int CommonColumn=1118;

	/** gCommunityActivation */
	public const int CommunityActivation=1119;

	/** gCommunityBadgeBGColor */
	public const int CommunityBadgeBGColor=1120;

	/** gCommunityBadgeBorder */
	public const int CommunityBadgeBorder=1121;

	/** gCommunityBadgeDecor */
	public const int CommunityBadgeDecor=1122;

	/** gCommunityBadgeIcon */
	public const int CommunityBadgeIcon=1123;

	/** gCommunity */
	public const int Community=1124;

	/** gCommunityMessage */
	public const int CommunityMessage=1125;

	/** gCommunityTask */
	public const int CommunityTask=1126;

	/** gConstellChallenge */
	public const int ConstellChallenge=1127;

	/** gConstellation */
	public const int Constellation=1128;

	/** gContinuousLevelMain */
	public const int ContinuousLevelMain=1129;

	/** gDanGradingFunctionInfo */
	public const int DanGradingFunctionInfo=1130;

	/** gDanGradingInfo */
	public const int DanGradingInfo=1131;

	/** gDebrisExchangeShop */
	public const int DebrisExchangeShop=1132;

	/** gDecorateArea */
	public const int DecorateArea=1133;

	/** gDecorateItem */
	public const int DecorateItem=1134;

	/** gDecorateQuality */
	public const int DecorateQuality=1135;

	/** gDecorateTag */
	public const int DecorateTag=1136;

	/** gDecorateType */
	public const int DecorateType=1137;

	/** gDegradedGiftPack */
	public const int DegradedGiftPack=1138;

	/** gDialog */
	public const int Dialog=1139;

	/** gDiaryDailyTask */
	public const int DiaryDailyTask=1140;

	/** gDicePkMain */
	public const int DicePkMain=1141;

	/** gDinnerPartyMain */
	public const int DinnerPartyMain=1142;

	/** gDinnerPartyMergeItem */
	public const int DinnerPartyMergeItem=1143;

	/** gDinnerPartyMergeMain */
	public const int DinnerPartyMergeMain=1144;

	/** gDinnerPartyMergeSack */
	public const int DinnerPartyMergeSack=1145;

	/** gDinnerPartyMergeTask */
	public const int DinnerPartyMergeTask=1146;

	/** gDinnerPartyTask */
	public const int DinnerPartyTask=1147;

	/** gDiyCollectionBox */
	public const int DiyCollectionBox=1148;

	/** gDiyCollectionItem */
	public const int DiyCollectionItem=1149;

	/** gDiyCollectionMain */
	public const int DiyCollectionMain=1150;

	/** gDlcBuilding */
	public const int DlcBuilding=1151;

	/** gDreamFloristFlower */
	public const int DreamFloristFlower=1152;

	/** gDreamFloristMain */
	public const int DreamFloristMain=1153;

	/** gDreamFloristOrder */
	public const int DreamFloristOrder=1154;

	/** gDreamFloristPot */
	public const int DreamFloristPot=1155;

	/** gDreamFloristShop */
	public const int DreamFloristShop=1156;

	/** gDriftingBottle */
	public const int DriftingBottle=1157;

	/** gDynamicActivityTime */
	public const int DynamicActivityTime=1158;

	/** gEatChickenDanGrading */
	public const int EatChickenDanGrading=1159;

	/** gEatChickenMain */
	public const int EatChickenMain=1160;

	/** gEffect */
	public const int Effect=1161;

	/** gEmigratedCompetitionGroup */
	public const int EmigratedCompetitionGroup=1162;

	/** gEmigratedCompetitionMain */
	public const int EmigratedCompetitionMain=1163;

	/** gEscapeMain */
	public const int EscapeMain=1164;

	/** gEscapePlayerLayer */
	public const int EscapePlayerLayer=1165;

	/** gEscapeStage */
	public const int EscapeStage=1166;

	/** gEscapeStageReward */
	public const int EscapeStageReward=1167;

	/** gExcavateMapItem */
	public const int ExcavateMapItem=1168;

	/** gExcavateMapLevel */
	public const int ExcavateMapLevel=1169;

	/** gExcavateMapMain */
	public const int ExcavateMapMain=1170;

	/** gExcavateMazeBarrier */
	public const int ExcavateMazeBarrier=1171;

	/** gExcavateMazeItem */
	public const int ExcavateMazeItem=1172;

	/** gExcavateMazeMain */
	public const int ExcavateMazeMain=1173;

	/** gExcavateMazeProp */
	public const int ExcavateMazeProp=1174;

	/** gExcavateRewardMain */
	public const int ExcavateRewardMain=1175;

	/** gFavorType */
	public const int FavorType=1176;

	/** gFestivalPackMain */
	public const int FestivalPackMain=1177;

	/** gFishingCollect */
	public const int FishingCollect=1178;

	/** gFishingFish */
	public const int FishingFish=1179;

	/** gFishingMain */
	public const int FishingMain=1180;

	/** gFishingRate */
	public const int FishingRate=1181;

	/** gFishingStage */
	public const int FishingStage=1182;

	/** gFlopCardsLevel */
	public const int FlopCardsLevel=1183;

	/** gFlopCardsMain */
	public const int FlopCardsMain=1184;

	/** gFlopCardsResources */
	public const int FlopCardsResources=1185;

	/** gForestAdventureLevel */
	public const int ForestAdventureLevel=1186;

	/** gForestAdventureMain */
	public const int ForestAdventureMain=1187;

	/** gFriendMoments */
	public const int FriendMoments=1188;

	/** gFriendMomentsMessage */
	public const int FriendMomentsMessage=1189;

	/** gFruitSlotsInfo */
	public const int FruitSlotsInfo=1190;

	/** gFruitSlotsReward */
	public const int FruitSlotsReward=1191;

	/** gFunEventItem */
	public const int FunEventItem=1192;

	/** gFunctionBuilding */
	public const int FunctionBuilding=1193;

	/** gFunctionBuildingGuide */
	public const int FunctionBuildingGuide=1194;

	/** gFunctionBuildingLevelGuide */
	public const int FunctionBuildingLevelGuide=1195;

	/** gFunctionBuildingLevelUP */
	public const int FunctionBuildingLevelUP=1196;

	/** gFunctionDressGroupInLte */
	public const int FunctionDressGroupInLte=1197;

	/** gFunctionDressInLte */
	public const int FunctionDressInLte=1198;

	/** gGameBigTicketScript */
	public const int GameBigTicketScript=1199;

	/** gGameHelp */
	public const int GameHelp=1200;

	/** gGameItemSort */
	public const int GameItemSort=1201;

	/** gGameLevelAdd5 */
	public const int GameLevelAdd5=1202;

	/** gGameLevelAdd5Script */
	public const int GameLevelAdd5Script=1203;

	/** gGameLevelDrop */
	public const int GameLevelDrop=1204;

	/** gGameLevelDynamic3Condition */
	public const int GameLevelDynamic3Condition=1205;

	/** gGameLevelDynamic3 */
	public const int GameLevelDynamic3=1206;

	/** gGameLevelDynamic3Dynamic */
	public const int GameLevelDynamic3Dynamic=1207;

	/** gGameLevelDynamic3Random */
	public const int GameLevelDynamic3Random=1208;

	/** gGameLevelItem */
	public const int GameLevelItem=1209;

	/** gGameLevelScript */
	public const int GameLevelScript=1210;

	/** gGameLevelStreak */
	public const int GameLevelStreak=1211;

	/** gGameNPC */
	public const int GameNPC=1212;

	/** gGameNightmareChooseQuestion */
	public const int GameNightmareChooseQuestion=1213;

	/** gGameNightmare */
	public const int GameNightmare=1214;

	/** gGameNightmareScript */
	public const int GameNightmareScript=1215;

	/** gGamePersonalRank */
	public const int GamePersonalRank=1216;

	/** gGameSpineGuide */
	public const int GameSpineGuide=1217;

	/** gGameStartAnimation */
	public const int GameStartAnimation=1218;

	/** gGashapon */
	public const int Gashapon=1219;

	/** gGashaponInfo */
	public const int GashaponInfo=1220;

	/** gGiftPackNewTemplateMain */
	public const int GiftPackNewTemplateMain=1221;

	/** gGiftPackTrigger */
	public const int GiftPackTrigger=1222;

	/** gGridTask */
	public const int GridTask=1223;

	/** gGridTaskMain */
	public const int GridTaskMain=1224;

	/** gGrowthFound */
	public const int GrowthFound=1225;

	/** gInitCreate */
	public const int InitCreate=1226;

	/** gInteractives */
	public const int Interactives=1227;

	/** gJamClearLevel */
	public const int JamClearLevel=1228;

	/** gJewelMergeJewel */
	public const int JewelMergeJewel=1229;

	/** gJewelMergeMain */
	public const int JewelMergeMain=1230;

	/** gJewelMergeOrnament */
	public const int JewelMergeOrnament=1231;

	/** gJewelMergeSack */
	public const int JewelMergeSack=1232;

	/** gLevelDropItem */
	public const int LevelDropItem=1233;

	/** gLevelFailed */
	public const int LevelFailed=1234;

	/** gLevelFailedRate */
	public const int LevelFailedRate=1235;

	/** gLevelWinningActivityTips */
	public const int LevelWinningActivityTips=1236;

	/** gLimitTimePassLevel */
	public const int LimitTimePassLevel=1237;

	/** gLoadSpine */
	public const int LoadSpine=1238;

	/** gLteResidentInfo */
	public const int LteResidentInfo=1239;

	/** gLteResidentTask */
	public const int LteResidentTask=1240;

	/** gLuckSpin */
	public const int LuckSpin=1241;

	/** gLuckSpinMainLv */
	public const int LuckSpinMainLv=1242;

	/** gLuckSpinMainStar */
	public const int LuckSpinMainStar=1243;

	/** gMail */
	public const int Mail=1244;

	/** gMainLevelCollectGroup */
	public const int MainLevelCollectGroup=1245;

	/** gMainLevelCollectMain */
	public const int MainLevelCollectMain=1246;

	/** gMainLevelCollectReward */
	public const int MainLevelCollectReward=1247;

	/** gMakeupActions */
	public const int MakeupActions=1248;

	/** gMakeupItem */
	public const int MakeupItem=1249;

	/** gMakeupMain */
	public const int MakeupMain=1250;

	/** gMapActivityBackground */
	public const int MapActivityBackground=1251;

	/** gMapLevelBg */
	public const int MapLevelBg=1252;

	/** gMapLevel */
	public const int MapLevel=1253;

	/** gMapLevelCost */
	public const int MapLevelCost=1254;

	/** gMapLevelGlobal */
	public const int MapLevelGlobal=1255;

	/** gMemoryType */
	public const int MemoryType=1256;

	/** gMillionaireModel */
	public const int MillionaireModel=1257;

	/** gMillionaireType */
	public const int MillionaireType=1258;

	/** gMiniGameKlondike */
	public const int MiniGameKlondike=1259;

	/** gMiniGameKlondikeMap */
	public const int MiniGameKlondikeMap=1260;

	/** gMiniGameLevelGift */
	public const int MiniGameLevelGift=1261;

	/** gMiniGameMain */
	public const int MiniGameMain=1262;

	/** gMiniGameRecharge */
	public const int MiniGameRecharge=1263;

	/** gMiniGameRetry */
	public const int MiniGameRetry=1264;

	/** gMiniGameShop */
	public const int MiniGameShop=1265;

	/** gMonoplyMap */
	public const int MonoplyMap=1266;

	/** gMonoplyTask */
	public const int MonoplyTask=1267;

	/** gMonopolyNewEvent */
	public const int MonopolyNewEvent=1268;

	/** gMonopolyNewExchangeShop */
	public const int MonopolyNewExchangeShop=1269;

	/** gMonopolyNewGame1 */
	public const int MonopolyNewGame1=1270;

	/** gMonopolyNewGame2 */
	public const int MonopolyNewGame2=1271;

	/** gMonopolyNewMain */
	public const int MonopolyNewMain=1272;

	/** gMonopolyNewMap */
	public const int MonopolyNewMap=1273;

	/** gMonopolyNewType */
	public const int MonopolyNewType=1274;

	/** gMonopolyTokenInfo */
	public const int MonopolyTokenInfo=1275;

	/** gMonthSign */
	public const int MonthSign=1276;

	/** gMultiCoreLevel */
	public const int MultiCoreLevel=1277;

	/** gMultiCoreMain */
	public const int MultiCoreMain=1278;

	/** gMyselfMemory */
	public const int MyselfMemory=1279;

	/** gnpcBehavior */
	public const int NPCBehavior=1280;

	/** gnpcBehaviorInteractive */
	public const int NPCBehaviorInteractive=1281;

	/** gnpcBranchChapter */
	public const int NPCBranchChapter=1282;

	/** gnpcBranchDialog */
	public const int NPCBranchDialog=1283;

	/** gnpcBranchOption */
	public const int NPCBranchOption=1284;

	/** gnpcBranchPackage */
	public const int NPCBranchPackage=1285;

	/** gnpcBranchPlot */
	public const int NPCBranchPlot=1286;

	/** gnpcBranchSummay */
	public const int NPCBranchSummay=1287;

	/** gnpcBranchWeChat */
	public const int NPCBranchWeChat=1288;

	/** gnpcCharaterAnim */
	public const int NPCCharaterAnim=1289;

	/** gnpcCharater */
	public const int NPCCharater=1290;

	/** gnpcInteractive */
	public const int NPCInteractive=1291;

	/** gnpcNodeItemAnim */
	public const int NPCNodeItemAnim=1292;

	/** gnpcPhoto */
	public const int NPCPhoto=1293;

	/** gNewPveCommitPropsHard */
	public const int NewPveCommitPropsHard=1294;

	/** gNewPveCommitPropsMain */
	public const int NewPveCommitPropsMain=1295;

	/** gNewPveCommitPropsNpc */
	public const int NewPveCommitPropsNpc=1296;

	/** gNewTownMain */
	public const int NewTownMain=1297;

	/** gNewTownRoom */
	public const int NewTownRoom=1298;

	/** gNodeBuff */
	public const int NodeBuff=1299;

	/** gNormalRankInfoReward */
	public const int NormalRankInfoReward=1300;

	/** gOlympicMain */
	public const int OlympicMain=1301;

	/** gOlympicPeriodic */
	public const int OlympicPeriodic=1302;

	/** gOlympicStage */
	public const int OlympicStage=1303;

	/** gOperationsActivity1 */
	public const int OperationsActivity1=1304;

	/** gOperationsActivity1DynamicCoin */
	public const int OperationsActivity1DynamicCoin=1305;

	/** gPeriodicGiftMain */
	public const int PeriodicGiftMain=1306;

	/** gPeriodicGiftShop */
	public const int PeriodicGiftShop=1307;

	/** gPersonalAdventureFunction */
	public const int PersonalAdventureFunction=1308;

	/** gPersonalAdventureFurniture */
	public const int PersonalAdventureFurniture=1309;

	/** gPersonalAdventureLevelUP */
	public const int PersonalAdventureLevelUP=1310;

	/** gPersonalAdventureRoom */
	public const int PersonalAdventureRoom=1311;

	/** gPhasedAward */
	public const int PhasedAward=1312;

	/** gPigFlyShop */
	public const int PigFlyShop=1313;

	/** gPigSavingPot */
	public const int PigSavingPot=1314;

	/** gPigSavingPotMain */
	public const int PigSavingPotMain=1315;

	/** gPiggyBank */
	public const int PiggyBank=1316;

	/** gPkLevel */
	public const int PkLevel=1317;

	/** gPkMain */
	public const int PkMain=1318;

	/** gPkRobot */
	public const int PkRobot=1319;

	/** gPrerogativeGift */
	public const int PrerogativeGift=1320;

	/** gProductType */
	public const int ProductType=1321;

	/** gProsperity */
	public const int Prosperity=1322;

	/** gProsperityWay */
	public const int ProsperityWay=1323;

	/** gPuzzleGameDebris */
	public const int PuzzleGameDebris=1324;

	/** gPuzzleGameMain */
	public const int PuzzleGameMain=1325;

	/** gPuzzleGamePicture */
	public const int PuzzleGamePicture=1326;

	/** gPveSubmitProp */
	public const int PveSubmitProp=1327;

	/** gPvpCollectExchangeDishes */
	public const int PvpCollectExchangeDishes=1328;

	/** gPvpCollectExchangeMain */
	public const int PvpCollectExchangeMain=1329;

	/** gPvpCollectExchangeMaterial */
	public const int PvpCollectExchangeMaterial=1330;

	/** gPvpCollectExchangeMenus */
	public const int PvpCollectExchangeMenus=1331;

	/** gPvpMultipleRank */
	public const int PvpMultipleRank=1332;

	/** gResBaseInfo */
	public const int ResBaseInfo=1333;

	/** gRmbShop */
	public const int RmbShop=1334;

	/** gRmbShopStore */
	public const int RmbShopStore=1335;

	/** gRobotRank */
	public const int RobotRank=1336;

	/** gRoleSkin */
	public const int RoleSkin=1337;

	/** gRoomCompleted */
	public const int RoomCompleted=1338;

	/** gRoomLoad */
	public const int RoomLoad=1339;

	/** gSevenDayGift */
	public const int SevenDayGift=1340;

	/** gShare */
	public const int Share=1341;

	/** gSignInMain */
	public const int SignInMain=1342;

	/** gSmallAmountPackMain */
	public const int SmallAmountPackMain=1343;

	/** gSmashEgg */
	public const int SmashEgg=1344;

	/** gSmashEggInfo */
	public const int SmashEggInfo=1345;

	/** gSpecialTask */
	public const int SpecialTask=1346;

	/** gStarDetail */
	public const int StarDetail=1347;

	/** gStoryInteractive */
	public const int StoryInteractive=1348;

	/** gStreakBonus */
	public const int StreakBonus=1349;

	/** gStreakRewardType */
	public const int StreakRewardType=1350;

	/** gSubGameKlondike */
	public const int SubGameKlondike=1351;

	/** gSubGameKlondikeMap */
	public const int SubGameKlondikeMap=1352;

	/** gSubGameLevel */
	public const int SubGameLevel=1353;

	/** gSubGameMain */
	public const int SubGameMain=1354;

	/** gSubsectionRankReward */
	public const int SubsectionRankReward=1355;

	/** gTangramDebris */
	public const int TangramDebris=1356;

	/** gTangramGameMain */
	public const int TangramGameMain=1357;

	/** gTangramRiddle */
	public const int TangramRiddle=1358;

	/** gTaskArray */
	public const int TaskArray=1359;

	/** gThreeClearItem */
	public const int ThreeClearItem=1360;

	/** gThreeClearLevel */
	public const int ThreeClearLevel=1361;

	/** gTutorialCard */
	public const int TutorialCard=1362;

	/** gTutorial */
	public const int Tutorial=1363;

	/** gTutorialLevel */
	public const int TutorialLevel=1364;

	/** gUserType */
	public const int UserType=1365;

	/** gVipLevel */
	public const int VipLevel=1366;

	/** gWardrobeItem */
	public const int WardrobeItem=1367;

	/** gWardrobeKind */
	public const int WardrobeKind=1368;

	/** gWardrobeShop */
	public const int WardrobeShop=1369;

	/** gWardrobeTheme */
	public const int WardrobeTheme=1370;

	/** gWelcomeBack */
	public const int WelcomeBack=1371;

	/** gWhatisnew */
	public const int Whatisnew=1372;

	/** gWinAnimType */
	public const int WinAnimType=1373;

	/** gWinPop */
	public const int WinPop=1374;

	/** gWinningCardMain */
	public const int WinningCardMain=1375;

	/** gWinningStreakMain */
	public const int WinningStreakMain=1376;

	/** gAudio */
	public const int Audio=1377;

	/** 角色(本客户端不读该表,只用作日志来源类型) */
	public const int Role=1000;
}
