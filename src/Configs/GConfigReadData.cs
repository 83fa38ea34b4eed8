using System;
using ShineEngine;

/// <summary>
/// 配置读取数据(G层:游戏表与基础表的G子类)
/// </summary>
public class GConfigReadData:ConfigReadData
{
	/// <summary>
	/// 全局配置
	/// </summary>
	public GGlobalReadData global;

	/// <summary>
	/// gActivity
	/// </summary>
	public IntObjectMap<GActivityConfig> gActivityDic;

	/// <summary>
	/// gCurrency
	/// </summary>
	public IntObjectMap<GCurrencyConfig> gCurrencyDic;

	/// <summary>
	/// gExchange
	/// </summary>
	public IntObjectMap<GExchangeConfig> gExchangeDic;

	/// <summary>
	/// gFunction
	/// </summary>
	public IntObjectMap<GFunctionConfig> gFunctionDic;

	/// <summary>
	/// gItem
	/// </summary>
	public IntObjectMap<GItemConfig> gItemDic;

	/// <summary>
	/// gLanguage
	/// </summary>
	public SMap<string,GLanguageConfig> gLanguageDic;

	/// <summary>
	/// gLanguageType
	/// </summary>
	public IntObjectMap<GLanguageTypeConfig> gLanguageTypeDic;

	/// <summary>
	/// gPushTopicType
	/// </summary>
	public IntObjectMap<GPushTopicTypeConfig> gPushTopicTypeDic;

	/// <summary>
	/// gSubsectionRank
	/// </summary>
	public IntObjectMap<GSubsectionRankConfig> gSubsectionRankDic;

	/// <summary>
	/// gTask
	/// </summary>
	public IntObjectMap<GTaskConfig> gTaskDic;

	/// <summary>
	/// gText
	/// </summary>
	public SMap<string,GTextConfig> gTextDic;

	/// <summary>
	/// gui
	/// </summary>
	public IntObjectMap<GUIConfig> guiDic;

	/// <summary>
	/// guiLogic
	/// </summary>
	public GUILogicConfig[] guiLogicDic;

	/// <summary>
	/// gAchievementCareer
	/// </summary>
	public IntObjectMap<GAchievementCareerConfig> gAchievementCareerDic;

	/// <summary>
	/// gAchievementGroup
	/// </summary>
	public IntObjectMap<GAchievementGroupConfig> gAchievementGroupDic;

	/// <summary>
	/// gActivityAddCardConnectNode
	/// </summary>
	public IntObjectMap<GActivityAddCardConnectNodeConfig> gActivityAddCardConnectNodeDic;

	/// <summary>
	/// gActivityAddCardNumPortal
	/// </summary>
	public IntObjectMap<GActivityAddCardNumPortalConfig> gActivityAddCardNumPortalDic;

	/// <summary>
	/// gActivityAnniversaryMain
	/// </summary>
	public IntObjectMap<GActivityAnniversaryMainConfig> gActivityAnniversaryMainDic;

	/// <summary>
	/// gActivityAnniversaryTask
	/// </summary>
	public IntObjectMap<GActivityAnniversaryTaskConfig> gActivityAnniversaryTaskDic;

	/// <summary>
	/// gActivityBattlePassMain
	/// </summary>
	public IntObjectMap<GActivityBattlePassMainConfig> gActivityBattlePassMainDic;

	/// <summary>
	/// gActivityBattlePassStageReward
	/// </summary>
	public IntObjectMap<GActivityBattlePassStageRewardConfig> gActivityBattlePassStageRewardDic;

	/// <summary>
	/// gActivityBlackJack
	/// </summary>
	public IntObjectMap<GActivityBlackJackConfig> gActivityBlackJackDic;

	/// <summary>
	/// gActivityBoxDropScript
	/// </summary>
	public IntObjectMap<GActivityBoxDropScriptConfig> gActivityBoxDropScriptDic;

	/// <summary>
	/// gActivityBoxItem
	/// </summary>
	public LongObjectMap<GActivityBoxItemConfig> gActivityBoxItemDic;

	/// <summary>
	/// gActivityBoxKeyMerge
	/// </summary>
	public IntObjectMap<GActivityBoxKeyMergeConfig> gActivityBoxKeyMergeDic;

	/// <summary>
	/// gActivityBoxMain
	/// </summary>
	public IntObjectMap<GActivityBoxMainConfig> gActivityBoxMainDic;

	/// <summary>
	/// gActivityBuildingItemPreSale
	/// </summary>
	public IntObjectMap<GActivityBuildingItemPreSaleConfig> gActivityBuildingItemPreSaleDic;

	/// <summary>
	/// gActivityDailyChallenge
	/// </summary>
	public IntObjectMap<GActivityDailyChallengeConfig> gActivityDailyChallengeDic;

	/// <summary>
	/// gActivityDailyChallengeShop
	/// </summary>
	public IntObjectMap<GActivityDailyChallengeShopConfig> gActivityDailyChallengeShopDic;

	/// <summary>
	/// gActivityDotsBoxes
	/// </summary>
	public IntObjectMap<GActivityDotsBoxesConfig> gActivityDotsBoxesDic;

	/// <summary>
	/// gActivityGiftShow
	/// </summary>
	public IntObjectMap<GActivityGiftShowConfig> gActivityGiftShowDic;

	/// <summary>
	/// gActivityGolf
	/// </summary>
	public LongObjectMap<GActivityGolfConfig> gActivityGolfDic;

	/// <summary>
	/// gActivityGrandReward
	/// </summary>
	public IntObjectMap<GActivityGrandRewardConfig> gActivityGrandRewardDic;

	/// <summary>
	/// gActivityGuessColor
	/// </summary>
	public IntObjectMap<GActivityGuessColorConfig> gActivityGuessColorDic;

	/// <summary>
	/// gActivityImageHelp
	/// </summary>
	public IntObjectMap<GActivityImageHelpConfig> gActivityImageHelpDic;

	/// <summary>
	/// gActivityInfoList
	/// </summary>
	public IntObjectMap<GActivityInfoListConfig> gActivityInfoListDic;

	/// <summary>
	/// gActivityKite
	/// </summary>
	public IntObjectMap<GActivityKiteConfig> gActivityKiteDic;

	/// <summary>
	/// gActivityLastWin
	/// </summary>
	public IntObjectMap<GActivityLastWinConfig> gActivityLastWinDic;

	/// <summary>
	/// gActivityLimitTimePassLevel
	/// </summary>
	public LongObjectMap<GActivityLimitTimePassLevelConfig> gActivityLimitTimePassLevelDic;

	/// <summary>
	/// gActivityNewTower
	/// </summary>
	public IntObjectMap<GActivityNewTowerConfig> gActivityNewTowerDic;

	/// <summary>
	/// gActivityNotice
	/// </summary>
	public IntObjectMap<GActivityNoticeConfig> gActivityNoticeDic;

	/// <summary>
	/// gActivityPVPCampInfo
	/// </summary>
	public IntObjectMap<GActivityPVPCampInfoConfig> gActivityPVPCampInfoDic;

	/// <summary>
	/// gActivityRadarExchange
	/// </summary>
	public IntObjectMap<GActivityRadarExchangeConfig> gActivityRadarExchangeDic;

	/// <summary>
	/// gActivityRadarIdentity
	/// </summary>
	public IntObjectMap<GActivityRadarIdentityConfig> gActivityRadarIdentityDic;

	/// <summary>
	/// gActivityReturnEncore
	/// </summary>
	public IntObjectMap<GActivityReturnEncoreConfig> gActivityReturnEncoreDic;

	/// <summary>
	/// gActivityShake
	/// </summary>
	public IntObjectMap<GActivityShakeConfig> gActivityShakeDic;

	/// <summary>
	/// gActivityShop
	/// </summary>
	public IntObjectMap<GActivityShopConfig> gActivityShopDic;

	/// <summary>
	/// gActivityStreakFeed
	/// </summary>
	public IntObjectMap<GActivityStreakFeedConfig> gActivityStreakFeedDic;

	/// <summary>
	/// gActivityTaskItem
	/// </summary>
	public LongObjectMap<GActivityTaskItemConfig> gActivityTaskItemDic;

	/// <summary>
	/// gActivityTaskMain
	/// </summary>
	public IntObjectMap<GActivityTaskMainConfig> gActivityTaskMainDic;

	/// <summary>
	/// gActivityTaskSubItem
	/// </summary>
	public LongObjectMap<GActivityTaskSubItemConfig> gActivityTaskSubItemDic;

	/// <summary>
	/// gActivityTiggerSlots
	/// </summary>
	public IntObjectMap<GActivityTiggerSlotsConfig> gActivityTiggerSlotsDic;

	/// <summary>
	/// gActivityTower
	/// </summary>
	public IntObjectMap<GActivityTowerConfig> gActivityTowerDic;

	/// <summary>
	/// gActivityTreasureHunt
	/// </summary>
	public IntObjectMap<GActivityTreasureHuntConfig> gActivityTreasureHuntDic;

	/// <summary>
	/// gAdCampaignKeyword
	/// </summary>
	public GAdCampaignKeywordConfig[] gAdCampaignKeywordDic;

	/// <summary>
	/// gAdventureCollectItem
	/// </summary>
	public IntObjectMap<GAdventureCollectItemConfig> gAdventureCollectItemDic;

	/// <summary>
	/// gAdventureDailyTask
	/// </summary>
	public IntObjectMap<GAdventureDailyTaskConfig> gAdventureDailyTaskDic;

	/// <summary>
	/// gAdventureEnergyShop
	/// </summary>
	public IntObjectMap<GAdventureEnergyShopConfig> gAdventureEnergyShopDic;

	/// <summary>
	/// gAdventureInitController
	/// </summary>
	public IntObjectMap<GAdventureInitControllerConfig> gAdventureInitControllerDic;

	/// <summary>
	/// gAdventureItem
	/// </summary>
	public IntObjectMap<GAdventureItemConfig> gAdventureItemDic;

	/// <summary>
	/// gAdventureMain
	/// </summary>
	public IntObjectMap<GAdventureMainConfig> gAdventureMainDic;

	/// <summary>
	/// gAdventureTask
	/// </summary>
	public IntObjectMap<GAdventureTaskConfig> gAdventureTaskDic;

	/// <summary>
	/// gAirBalloonMain
	/// </summary>
	public IntObjectMap<GAirBalloonMainConfig> gAirBalloonMainDic;

	/// <summary>
	/// gAirBalloonStage
	/// </summary>
	public LongObjectMap<GAirBalloonStageConfig> gAirBalloonStageDic;

	/// <summary>
	/// gAudio
	/// </summary>
	public SMap<string,GAudioConfig> gAudioDic;

	/// <summary>
	/// gAutoBundle
	/// </summary>
	public IntObjectMap<GAutoBundleConfig> gAutoBundleDic;

	/// <summary>
	/// gBattlePassMain
	/// </summary>
	public IntObjectMap<GBattlePassMainConfig> gBattlePassMainDic;

	/// <summary>
	/// gBattlePassNewMain
	/// </summary>
	public IntObjectMap<GBattlePassNewMainConfig> gBattlePassNewMainDic;

	/// <summary>
	/// gBattlePassNewStageReward
	/// </summary>
	public IntObjectMap<GBattlePassNewStageRewardConfig> gBattlePassNewStageRewardDic;

	/// <summary>
	/// gBattlePassProLayer
	/// </summary>
	public LongObjectMap<GBattlePassProLayerConfig> gBattlePassProLayerDic;

	/// <summary>
	/// gBattlePassProMain
	/// </summary>
	public IntObjectMap<GBattlePassProMainConfig> gBattlePassProMainDic;

	/// <summary>
	/// gBattlePassProStageReward
	/// </summary>
	public IntObjectMap<GBattlePassProStageRewardConfig> gBattlePassProStageRewardDic;

	/// <summary>
	/// gBattlePassStageReward
	/// </summary>
	public IntObjectMap<GBattlePassStageRewardConfig> gBattlePassStageRewardDic;

	/// <summary>
	/// gBeatBoss
	/// </summary>
	public LongObjectMap<GBeatBossConfig> gBeatBossDic;

	/// <summary>
	/// gBeatBossMain
	/// </summary>
	public IntObjectMap<GBeatBossMainConfig> gBeatBossMainDic;

	/// <summary>
	/// gBingoGold
	/// </summary>
	public IntObjectMap<GBingoGoldConfig> gBingoGoldDic;

	/// <summary>
	/// gBingoMain
	/// </summary>
	public IntObjectMap<GBingoMainConfig> gBingoMainDic;

	/// <summary>
	/// gBlockColor
	/// </summary>
	public IntObjectMap<GBlockColorConfig> gBlockColorDic;

	/// <summary>
	/// gBlockLevel
	/// </summary>
	public LongObjectMap<GBlockLevelConfig> gBlockLevelDic;

	/// <summary>
	/// gBlockMain
	/// </summary>
	public IntObjectMap<GBlockMainConfig> gBlockMainDic;

	/// <summary>
	/// gBlockMainSheet
	/// </summary>
	public IntObjectMap<GBlockMainSheetConfig> gBlockMainSheetDic;

	/// <summary>
	/// gBoardGame
	/// </summary>
	public IntObjectMap<GBoardGameConfig> gBoardGameDic;

	/// <summary>
	/// gBoardGameReward
	/// </summary>
	public LongObjectMap<GBoardGameRewardConfig> gBoardGameRewardDic;

	/// <summary>
	/// gBoxCollectBox
	/// </summary>
	public LongObjectMap<GBoxCollectBoxConfig> gBoxCollectBoxDic;

	/// <summary>
	/// gBoxCollectDropScript
	/// </summary>
	public IntObjectMap<GBoxCollectDropScriptConfig> gBoxCollectDropScriptDic;

	/// <summary>
	/// gBoxCollectMain
	/// </summary>
	public IntObjectMap<GBoxCollectMainConfig> gBoxCollectMainDic;

	/// <summary>
	/// gBuffActivityItem
	/// </summary>
	public IntObjectMap<GBuffActivityItemConfig> gBuffActivityItemDic;

	/// <summary>
	/// gBuffActivityMain
	/// </summary>
	public IntObjectMap<GBuffActivityMainConfig> gBuffActivityMainDic;

	/// <summary>
	/// gBuffDiscountConfig
	/// </summary>
	public IntObjectMap<GBuffDiscountConfigConfig> gBuffDiscountConfigDic;

	/// <summary>
	/// gBuildingAnim
	/// </summary>
	public IntObjectMap<GBuildingAnimConfig> gBuildingAnimDic;

	/// <summary>
	/// gBuildingBlock
	/// </summary>
	public IntObjectMap<GBuildingBlockConfig> gBuildingBlockDic;

	/// <summary>
	/// gBuildingBranchTask
	/// </summary>
	public LongObjectMap<GBuildingBranchTaskConfig> gBuildingBranchTaskDic;

	/// <summary>
	/// gBuildingClearAnim
	/// </summary>
	public IntObjectMap<GBuildingClearAnimConfig> gBuildingClearAnimDic;

	/// <summary>
	/// gBuildingCollectionItem
	/// </summary>
	public IntObjectMap<GBuildingCollectionItemConfig> gBuildingCollectionItemDic;

	/// <summary>
	/// gBuildingDlcInitController
	/// </summary>
	public LongObjectMap<GBuildingDlcInitControllerConfig> gBuildingDlcInitControllerDic;

	/// <summary>
	/// gBuildingDlcInitData
	/// </summary>
	public IntObjectMap<GBuildingDlcInitDataConfig> gBuildingDlcInitDataDic;

	/// <summary>
	/// gBuildingDlcTask
	/// </summary>
	public IntObjectMap<GBuildingDlcTaskConfig> gBuildingDlcTaskDic;

	/// <summary>
	/// gBuildingGiftCameraPos
	/// </summary>
	public IntObjectMap<GBuildingGiftCameraPosConfig> gBuildingGiftCameraPosDic;

	/// <summary>
	/// gBuildingGroupSkin
	/// </summary>
	public IntObjectMap<GBuildingGroupSkinConfig> gBuildingGroupSkinDic;

	/// <summary>
	/// gBuildingGroupSkinMain
	/// </summary>
	public IntObjectMap<GBuildingGroupSkinMainConfig> gBuildingGroupSkinMainDic;

	/// <summary>
	/// gBuildingInitController
	/// </summary>
	public LongObjectMap<GBuildingInitControllerConfig> gBuildingInitControllerDic;

	/// <summary>
	/// gBuildingInitData
	/// </summary>
	public IntObjectMap<GBuildingInitDataConfig> gBuildingInitDataDic;

	/// <summary>
	/// gBuildingInitSubMapController
	/// </summary>
	public LongObjectMap<GBuildingInitSubMapControllerConfig> gBuildingInitSubMapControllerDic;

	/// <summary>
	/// gBuildingItem
	/// </summary>
	public IntObjectMap<GBuildingItemConfig> gBuildingItemDic;

	/// <summary>
	/// gBuildingItemGroup
	/// </summary>
	public LongObjectMap<GBuildingItemGroupConfig> gBuildingItemGroupDic;

	/// <summary>
	/// gBuildingItemSkin
	/// </summary>
	public IntObjectMap<GBuildingItemSkinConfig> gBuildingItemSkinDic;

	/// <summary>
	/// gBuildingItemSuitIncome
	/// </summary>
	public LongObjectMap<GBuildingItemSuitIncomeConfig> gBuildingItemSuitIncomeDic;

	/// <summary>
	/// gBuildingMain
	/// </summary>
	public IntObjectMap<GBuildingMainConfig> gBuildingMainDic;

	/// <summary>
	/// gBuildingSpeak
	/// </summary>
	public IntObjectMap<GBuildingSpeakConfig> gBuildingSpeakDic;

	/// <summary>
	/// gBuildingSubMapMain
	/// </summary>
	public IntObjectMap<GBuildingSubMapMainConfig> gBuildingSubMapMainDic;

	/// <summary>
	/// gBuildingTaskAction
	/// </summary>
	public LongObjectMap<GBuildingTaskActionConfig> gBuildingTaskActionDic;

	/// <summary>
	/// gBuildingTask
	/// </summary>
	public IntObjectMap<GBuildingTaskConfig> gBuildingTaskDic;

	/// <summary>
	/// gBuildingTaskStage
	/// </summary>
	public IntObjectMap<GBuildingTaskStageConfig> gBuildingTaskStageDic;

	/// <summary>
	/// gBundle
	/// </summary>
	public IntObjectMap<GBundleConfig> gBundleDic;

	/// <summary>
	/// gBundleHotfixTrigger
	/// </summary>
	public IntObjectMap<GBundleHotfixTriggerConfig> gBundleHotfixTriggerDic;

	/// <summary>
	/// gCardCollectCard
	/// </summary>
	public LongObjectMap<GCardCollectCardConfig> gCardCollectCardDic;

	/// <summary>
	/// gCardCollectCardPack
	/// </summary>
	public IntObjectMap<GCardCollectCardPackConfig> gCardCollectCardPackDic;

	/// <summary>
	/// gCardCollectMain
	/// </summary>
	public IntObjectMap<GCardCollectMainConfig> gCardCollectMainDic;

	/// <summary>
	/// gCardCollectScript
	/// </summary>
	public IntObjectMap<GCardCollectScriptConfig> gCardCollectScriptDic;

	/// <summary>
	/// gCardCollectTopic
	/// </summary>
	public IntObjectMap<GCardCollectTopicConfig> gCardCollectTopicDic;

	/// <summary>
	/// gCardRandomRewardNode
	/// </summary>
	public IntObjectMap<GCardRandomRewardNodeConfig> gCardRandomRewardNodeDic;

	/// <summary>
	/// gCardRandomRewardNodeEvent
	/// </summary>
	public IntObjectMap<GCardRandomRewardNodeEventConfig> gCardRandomRewardNodeEventDic;

	/// <summary>
	/// gCardSuit
	/// </summary>
	public IntObjectMap<GCardSuitConfig> gCardSuitDic;

	/// <summary>
	/// gChangeRoleNameCost
	/// </summary>
	public IntObjectMap<GChangeRoleNameCostConfig> gChangeRoleNameCostDic;

	/// <summary>
	/// gChargeRemarkKey
	/// </summary>
	public IntObjectMap<GChargeRemarkKeyConfig> gChargeRemarkKeyDic;

	/// <summary>
	/// gClaspsRingLevel
	/// </summary>
	public IntObjectMap<GClaspsRingLevelConfig> gClaspsRingLevelDic;

	/// <summary>
	/// gClientLogInfo
	/// </summary>
	public IntObjectMap<GClientLogInfoConfig> gClientLogInfoDic;

	/// <summary>
	/// gCoinShop
	/// </summary>
	public IntObjectMap<GCoinShopConfig> gCoinShopDic;

	/// <summary>
	/// gCoinShopProp
	/// </summary>
	public IntObjectMap<GCoinShopPropConfig> gCoinShopPropDic;

	/// <summary>
	/// gColoredEggs
	/// </summary>
	public IntObjectMap<GColoredEggsConfig> gColoredEggsDic;

	/// <summary>
	/// gColoredEggsPositionInfo
	/// </summary>
	public IntObjectMap<GColoredEggsPositionInfoConfig> gColoredEggsPositionInfoDic;

	/// <summary>
	/// gCommonColumn
	/// </summary>
	public IntObjectMap<GCommonColumnConfig> gCommonColumnDic;

	/// <summary>
	/// gCommunityActivation
	/// </summary>
	public IntObjectMap<GCommunityActivationConfig> gCommunityActivationDic;

	/// <summary>
	/// gCommunityBadgeBGColor
	/// </summary>
	public IntObjectMap<GCommunityBadgeBGColorConfig> gCommunityBadgeBGColorDic;

	/// <summary>
	/// gCommunityBadgeBorder
	/// </summary>
	public IntObjectMap<GCommunityBadgeBorderConfig> gCommunityBadgeBorderDic;

	/// <summary>
	/// gCommunityBadgeDecor
	/// </summary>
	public IntObjectMap<GCommunityBadgeDecorConfig> gCommunityBadgeDecorDic;

	/// <summary>
	/// gCommunityBadgeIcon
	/// </summary>
	public IntObjectMap<GCommunityBadgeIconConfig> gCommunityBadgeIconDic;

	/// <summary>
	/// gCommunity
	/// </summary>
	public IntObjectMap<GCommunityConfig> gCommunityDic;

	/// <summary>
	/// gCommunityMessage
	/// </summary>
	public IntObjectMap<GCommunityMessageConfig> gCommunityMessageDic;

	/// <summary>
	/// gCommunityTask
	/// </summary>
	public IntObjectMap<GCommunityTaskConfig> gCommunityTaskDic;

	/// <summary>
	/// gConstellChallenge
	/// </summary>
	public GConstellChallengeConfig[] gConstellChallengeDic;

	/// <summary>
	/// gConstellation
	/// </summary>
	public IntObjectMap<GConstellationConfig> gConstellationDic;

	/// <summary>
	/// gContinuousLevelMain
	/// </summary>
	public IntObjectMap<GContinuousLevelMainConfig> gContinuousLevelMainDic;

	/// <summary>
	/// gDanGradingFunctionInfo
	/// </summary>
	public LongObjectMap<GDanGradingFunctionInfoConfig> gDanGradingFunctionInfoDic;

	/// <summary>
	/// gDanGradingInfo
	/// </summary>
	public IntObjectMap<GDanGradingInfoConfig> gDanGradingInfoDic;

	/// <summary>
	/// gDebrisExchangeShop
	/// </summary>
	public IntObjectMap<GDebrisExchangeShopConfig> gDebrisExchangeShopDic;

	/// <summary>
	/// gDecorateArea
	/// </summary>
	public IntObjectMap<GDecorateAreaConfig> gDecorateAreaDic;

	/// <summary>
	/// gDecorateItem
	/// </summary>
	public IntObjectMap<GDecorateItemConfig> gDecorateItemDic;

	/// <summary>
	/// gDecorateQuality
	/// </summary>
	public IntObjectMap<GDecorateQualityConfig> gDecorateQualityDic;

	/// <summary>
	/// gDecorateTag
	/// </summary>
	public IntObjectMap<GDecorateTagConfig> gDecorateTagDic;

	/// <summary>
	/// gDecorateType
	/// </summary>
	public IntObjectMap<GDecorateTypeConfig> gDecorateTypeDic;

	/// <summary>
	/// gDegradedGiftPack
	/// </summary>
	public IntObjectMap<GDegradedGiftPackConfig> gDegradedGiftPackDic;

	/// <summary>
	/// gDialog
	/// </summary>
	public LongObjectMap<GDialogConfig> gDialogDic;

	/// <summary>
	/// gDiaryDailyTask
	/// </summary>
	public IntObjectMap<GDiaryDailyTaskConfig> gDiaryDailyTaskDic;

	/// <summary>
	/// gDicePkMain
	/// </summary>
	public IntObjectMap<GDicePkMainConfig> gDicePkMainDic;

	/// <summary>
	/// gDinnerPartyMain
	/// </summary>
	public IntObjectMap<GDinnerPartyMainConfig> gDinnerPartyMainDic;

	/// <summary>
	/// gDinnerPartyMergeItem
	/// </summary>
	public IntObjectMap<GDinnerPartyMergeItemConfig> gDinnerPartyMergeItemDic;

	/// <summary>
	/// gDinnerPartyMergeMain
	/// </summary>
	public IntObjectMap<GDinnerPartyMergeMainConfig> gDinnerPartyMergeMainDic;

	/// <summary>
	/// gDinnerPartyMergeSack
	/// </summary>
	public IntObjectMap<GDinnerPartyMergeSackConfig> gDinnerPartyMergeSackDic;

	/// <summary>
	/// gDinnerPartyMergeTask
	/// </summary>
	public IntObjectMap<GDinnerPartyMergeTaskConfig> gDinnerPartyMergeTaskDic;

	/// <summary>
	/// gDinnerPartyTask
	/// </summary>
	public IntObjectMap<GDinnerPartyTaskConfig> gDinnerPartyTaskDic;

	/// <summary>
	/// gDiyCollectionBox
	/// </summary>
	public IntObjectMap<GDiyCollectionBoxConfig> gDiyCollectionBoxDic;

	/// <summary>
	/// gDiyCollectionItem
	/// </summary>
	public IntObjectMap<GDiyCollectionItemConfig> gDiyCollectionItemDic;

	/// <summary>
	/// gDiyCollectionMain
	/// </summary>
	public IntObjectMap<GDiyCollectionMainConfig> gDiyCollectionMainDic;

	/// <summary>
	/// gDlcBuilding
	/// </summary>
	public IntObjectMap<GDlcBuildingConfig> gDlcBuildingDic;

	/// <summary>
	/// gDreamFloristFlower
	/// </summary>
	public LongObjectMap<GDreamFloristFlowerConfig> gDreamFloristFlowerDic;

	/// <summary>
	/// gDreamFloristMain
	/// </summary>
	public IntObjectMap<GDreamFloristMainConfig> gDreamFloristMainDic;

	/// <summary>
	/// gDreamFloristOrder
	/// </summary>
	public LongObjectMap<GDreamFloristOrderConfig> gDreamFloristOrderDic;

	/// <summary>
	/// gDreamFloristPot
	/// </summary>
	public IntObjectMap<GDreamFloristPotConfig> gDreamFloristPotDic;

	/// <summary>
	/// gDreamFloristShop
	/// </summary>
	public IntObjectMap<GDreamFloristShopConfig> gDreamFloristShopDic;

	/// <summary>
	/// gDriftingBottle
	/// </summary>
	public IntObjectMap<GDriftingBottleConfig> gDriftingBottleDic;

	/// <summary>
	/// gDynamicActivityTime
	/// </summary>
	public IntObjectMap<GDynamicActivityTimeConfig> gDynamicActivityTimeDic;

	/// <summary>
	/// gEatChickenDanGrading
	/// </summary>
	public LongObjectMap<GEatChickenDanGradingConfig> gEatChickenDanGradingDic;

	/// <summary>
	/// gEatChickenMain
	/// </summary>
	public IntObjectMap<GEatChickenMainConfig> gEatChickenMainDic;

	/// <summary>
	/// gEffect
	/// </summary>
	public IntObjectMap<GEffectConfig> gEffectDic;

	/// <summary>
	/// gEmigratedCompetitionGroup
	/// </summary>
	public LongObjectMap<GEmigratedCompetitionGroupConfig> gEmigratedCompetitionGroupDic;

	/// <summary>
	/// gEmigratedCompetitionMain
	/// </summary>
	public IntObjectMap<GEmigratedCompetitionMainConfig> gEmigratedCompetitionMainDic;

	/// <summary>
	/// gEscapeMain
	/// </summary>
	public IntObjectMap<GEscapeMainConfig> gEscapeMainDic;

	/// <summary>
	/// gEscapePlayerLayer
	/// </summary>
	public LongObjectMap<GEscapePlayerLayerConfig> gEscapePlayerLayerDic;

	/// <summary>
	/// gEscapeStage
	/// </summary>
	public LongObjectMap<GEscapeStageConfig> gEscapeStageDic;

	/// <summary>
	/// gEscapeStageReward
	/// </summary>
	public IntObjectMap<GEscapeStageRewardConfig> gEscapeStageRewardDic;

	/// <summary>
	/// gExcavateMapItem
	/// </summary>
	public IntObjectMap<GExcavateMapItemConfig> gExcavateMapItemDic;

	/// <summary>
	/// gExcavateMapLevel
	/// </summary>
	public LongObjectMap<GExcavateMapLevelConfig> gExcavateMapLevelDic;

	/// <summary>
	/// gExcavateMapMain
	/// </summary>
	public IntObjectMap<GExcavateMapMainConfig> gExcavateMapMainDic;

	/// <summary>
	/// gExcavateMazeBarrier
	/// </summary>
	public IntObjectMap<GExcavateMazeBarrierConfig> gExcavateMazeBarrierDic;

	/// <summary>
	/// gExcavateMazeItem
	/// </summary>
	public IntObjectMap<GExcavateMazeItemConfig> gExcavateMazeItemDic;

	/// <summary>
	/// gExcavateMazeMain
	/// </summary>
	public LongObjectMap<GExcavateMazeMainConfig> gExcavateMazeMainDic;

	/// <summary>
	/// gExcavateMazeProp
	/// </summary>
	public IntObjectMap<GExcavateMazePropConfig> gExcavateMazePropDic;

	/// <summary>
	/// gExcavateRewardMain
	/// </summary>
	public IntObjectMap<GExcavateRewardMainConfig> gExcavateRewardMainDic;

	/// <summary>
	/// gFavorType
	/// </summary>
	public SMap<string,GFavorTypeConfig> gFavorTypeDic;

	/// <summary>
	/// gFestivalPackMain
	/// </summary>
	public IntObjectMap<GFestivalPackMainConfig> gFestivalPackMainDic;

	/// <summary>
	/// gFishingCollect
	/// </summary>
	public LongObjectMap<GFishingCollectConfig> gFishingCollectDic;

	/// <summary>
	/// gFishingFish
	/// </summary>
	public LongObjectMap<GFishingFishConfig> gFishingFishDic;

	/// <summary>
	/// gFishingMain
	/// </summary>
	public IntObjectMap<GFishingMainConfig> gFishingMainDic;

	/// <summary>
	/// gFishingRate
	/// </summary>
	public IntObjectMap<GFishingRateConfig> gFishingRateDic;

	/// <summary>
	/// gFishingStage
	/// </summary>
	public LongObjectMap<GFishingStageConfig> gFishingStageDic;

	/// <summary>
	/// gFlopCardsLevel
	/// </summary>
	public IntObjectMap<GFlopCardsLevelConfig> gFlopCardsLevelDic;

	/// <summary>
	/// gFlopCardsMain
	/// </summary>
	public IntObjectMap<GFlopCardsMainConfig> gFlopCardsMainDic;

	/// <summary>
	/// gFlopCardsResources
	/// </summary>
	public IntObjectMap<GFlopCardsResourcesConfig> gFlopCardsResourcesDic;

	/// <summary>
	/// gForestAdventureLevel
	/// </summary>
	public IntObjectMap<GForestAdventureLevelConfig> gForestAdventureLevelDic;

	/// <summary>
	/// gForestAdventureMain
	/// </summary>
	public IntObjectMap<GForestAdventureMainConfig> gForestAdventureMainDic;

	/// <summary>
	/// gFriendMoments
	/// </summary>
	public IntObjectMap<GFriendMomentsConfig> gFriendMomentsDic;

	/// <summary>
	/// gFriendMomentsMessage
	/// </summary>
	public IntObjectMap<GFriendMomentsMessageConfig> gFriendMomentsMessageDic;

	/// <summary>
	/// gFruitSlotsInfo
	/// </summary>
	public IntObjectMap<GFruitSlotsInfoConfig> gFruitSlotsInfoDic;

	/// <summary>
	/// gFruitSlotsReward
	/// </summary>
	public LongObjectMap<GFruitSlotsRewardConfig> gFruitSlotsRewardDic;

	/// <summary>
	/// gFunEventItem
	/// </summary>
	public IntObjectMap<GFunEventItemConfig> gFunEventItemDic;

	/// <summary>
	/// gFunctionBuilding
	/// </summary>
	public LongObjectMap<GFunctionBuildingConfig> gFunctionBuildingDic;

	/// <summary>
	/// gFunctionBuildingGuide
	/// </summary>
	public IntObjectMap<GFunctionBuildingGuideConfig> gFunctionBuildingGuideDic;

	/// <summary>
	/// gFunctionBuildingLevelGuide
	/// </summary>
	public IntObjectMap<GFunctionBuildingLevelGuideConfig> gFunctionBuildingLevelGuideDic;

	/// <summary>
	/// gFunctionBuildingLevelUP
	/// </summary>
	public LongObjectMap<GFunctionBuildingLevelUPConfig> gFunctionBuildingLevelUPDic;

	/// <summary>
	/// gFunctionDressGroupInLte
	/// </summary>
	public IntObjectMap<GFunctionDressGroupInLteConfig> gFunctionDressGroupInLteDic;

	/// <summary>
	/// gFunctionDressInLte
	/// </summary>
	public LongObjectMap<GFunctionDressInLteConfig> gFunctionDressInLteDic;

	/// <summary>
	/// gGameBigTicketScript
	/// </summary>
	public IntObjectMap<GGameBigTicketScriptConfig> gGameBigTicketScriptDic;

	/// <summary>
	/// gGameHelp
	/// </summary>
	public LongObjectMap<GGameHelpConfig> gGameHelpDic;

	/// <summary>
	/// gGameItemSort
	/// </summary>
	public IntObjectMap<GGameItemSortConfig> gGameItemSortDic;

	/// <summary>
	/// gGameLevelAdd5
	/// </summary>
	public LongObjectMap<GGameLevelAdd5Config> gGameLevelAdd5Dic;

	/// <summary>
	/// gGameLevelAdd5Script
	/// </summary>
	public LongObjectMap<GGameLevelAdd5ScriptConfig> gGameLevelAdd5ScriptDic;

	/// <summary>
	/// gGameLevelDrop
	/// </summary>
	public IntObjectMap<GGameLevelDropConfig> gGameLevelDropDic;

	/// <summary>
	/// gGameLevelDynamic3Condition
	/// </summary>
	public LongObjectMap<GGameLevelDynamic3ConditionConfig> gGameLevelDynamic3ConditionDic;

	/// <summary>
	/// gGameLevelDynamic3
	/// </summary>
	public LongObjectMap<GGameLevelDynamic3Config> gGameLevelDynamic3Dic;

	/// <summary>
	/// gGameLevelDynamic3Dynamic
	/// </summary>
	public LongObjectMap<GGameLevelDynamic3DynamicConfig> gGameLevelDynamic3DynamicDic;

	/// <summary>
	/// gGameLevelDynamic3Random
	/// </summary>
	public LongObjectMap<GGameLevelDynamic3RandomConfig> gGameLevelDynamic3RandomDic;

	/// <summary>
	/// gGameLevelItem
	/// </summary>
	public IntObjectMap<GGameLevelItemConfig> gGameLevelItemDic;

	/// <summary>
	/// gGameLevelScript
	/// </summary>
	public LongObjectMap<GGameLevelScriptConfig> gGameLevelScriptDic;

	/// <summary>
	/// gGameLevelStreak
	/// </summary>
	public LongObjectMap<GGameLevelStreakConfig> gGameLevelStreakDic;

	/// <summary>
	/// gGameNPC
	/// </summary>
	public IntObjectMap<GGameNPCConfig> gGameNPCDic;

	/// <summary>
	/// gGameNightmareChooseQuestion
	/// </summary>
	public IntObjectMap<GGameNightmareChooseQuestionConfig> gGameNightmareChooseQuestionDic;

	/// <summary>
	/// gGameNightmare
	/// </summary>
	public IntObjectMap<GGameNightmareConfig> gGameNightmareDic;

	/// <summary>
	/// gGameNightmareScript
	/// </summary>
	public IntObjectMap<GGameNightmareScriptConfig> gGameNightmareScriptDic;

	/// <summary>
	/// gGamePersonalRank
	/// </summary>
	public LongObjectMap<GGamePersonalRankConfig> gGamePersonalRankDic;

	/// <summary>
	/// gGameSpineGuide
	/// </summary>
	public GGameSpineGuideConfig[] gGameSpineGuideDic;

	/// <summary>
	/// gGameStartAnimation
	/// </summary>
	public IntObjectMap<GGameStartAnimationConfig> gGameStartAnimationDic;

	/// <summary>
	/// gGashapon
	/// </summary>
	public LongObjectMap<GGashaponConfig> gGashaponDic;

	/// <summary>
	/// gGashaponInfo
	/// </summary>
	public IntObjectMap<GGashaponInfoConfig> gGashaponInfoDic;

	/// <summary>
	/// gGiftPackNewTemplateMain
	/// </summary>
	public IntObjectMap<GGiftPackNewTemplateMainConfig> gGiftPackNewTemplateMainDic;

	/// <summary>
	/// gGiftPackTrigger
	/// </summary>
	public IntObjectMap<GGiftPackTriggerConfig> gGiftPackTriggerDic;

	/// <summary>
	/// gGridTask
	/// </summary>
	public IntObjectMap<GGridTaskConfig> gGridTaskDic;

	/// <summary>
	/// gGridTaskMain
	/// </summary>
	public IntObjectMap<GGridTaskMainConfig> gGridTaskMainDic;

	/// <summary>
	/// gGrowthFound
	/// </summary>
	public IntObjectMap<GGrowthFoundConfig> gGrowthFoundDic;

	/// <summary>
	/// gInitCreate
	/// </summary>
	public IntObjectMap<GInitCreateConfig> gInitCreateDic;

	/// <summary>
	/// gInteractives
	/// </summary>
	public IntObjectMap<GInteractivesConfig> gInteractivesDic;

	/// <summary>
	/// gJamClearLevel
	/// </summary>
	public IntObjectMap<GJamClearLevelConfig> gJamClearLevelDic;

	/// <summary>
	/// gJewelMergeJewel
	/// </summary>
	public IntObjectMap<GJewelMergeJewelConfig> gJewelMergeJewelDic;

	/// <summary>
	/// gJewelMergeMain
	/// </summary>
	public IntObjectMap<GJewelMergeMainConfig> gJewelMergeMainDic;

	/// <summary>
	/// gJewelMergeOrnament
	/// </summary>
	public LongObjectMap<GJewelMergeOrnamentConfig> gJewelMergeOrnamentDic;

	/// <summary>
	/// gJewelMergeSack
	/// </summary>
	public IntObjectMap<GJewelMergeSackConfig> gJewelMergeSackDic;

	/// <summary>
	/// gLevelDropItem
	/// </summary>
	public IntObjectMap<GLevelDropItemConfig> gLevelDropItemDic;

	/// <summary>
	/// gLevelFailed
	/// </summary>
	public IntObjectMap<GLevelFailedConfig> gLevelFailedDic;

	/// <summary>
	/// gLevelFailedRate
	/// </summary>
	public IntObjectMap<GLevelFailedRateConfig> gLevelFailedRateDic;

	/// <summary>
	/// gLevelWinningActivityTips
	/// </summary>
	public IntObjectMap<GLevelWinningActivityTipsConfig> gLevelWinningActivityTipsDic;

	/// <summary>
	/// gLimitTimePassLevel
	/// </summary>
	public LongObjectMap<GLimitTimePassLevelConfig> gLimitTimePassLevelDic;

	/// <summary>
	/// gLoadSpine
	/// </summary>
	public IntObjectMap<GLoadSpineConfig> gLoadSpineDic;

	/// <summary>
	/// gLteResidentInfo
	/// </summary>
	public IntObjectMap<GLteResidentInfoConfig> gLteResidentInfoDic;

	/// <summary>
	/// gLteResidentTask
	/// </summary>
	public IntObjectMap<GLteResidentTaskConfig> gLteResidentTaskDic;

	/// <summary>
	/// gLuckSpin
	/// </summary>
	public IntObjectMap<GLuckSpinConfig> gLuckSpinDic;

	/// <summary>
	/// gLuckSpinMainLv
	/// </summary>
	public IntObjectMap<GLuckSpinMainLvConfig> gLuckSpinMainLvDic;

	/// <summary>
	/// gLuckSpinMainStar
	/// </summary>
	public IntObjectMap<GLuckSpinMainStarConfig> gLuckSpinMainStarDic;

	/// <summary>
	/// gMail
	/// </summary>
	public IntObjectMap<GMailConfig> gMailDic;

	/// <summary>
	/// gMainLevelCollectGroup
	/// </summary>
	public LongObjectMap<GMainLevelCollectGroupConfig> gMainLevelCollectGroupDic;

	/// <summary>
	/// gMainLevelCollectMain
	/// </summary>
	public IntObjectMap<GMainLevelCollectMainConfig> gMainLevelCollectMainDic;

	/// <summary>
	/// gMainLevelCollectReward
	/// </summary>
	public IntObjectMap<GMainLevelCollectRewardConfig> gMainLevelCollectRewardDic;

	/// <summary>
	/// gMakeupActions
	/// </summary>
	public IntObjectMap<GMakeupActionsConfig> gMakeupActionsDic;

	/// <summary>
	/// gMakeupItem
	/// </summary>
	public IntObjectMap<GMakeupItemConfig> gMakeupItemDic;

	/// <summary>
	/// gMakeupMain
	/// </summary>
	public IntObjectMap<GMakeupMainConfig> gMakeupMainDic;

	/// <summary>
	/// gMapActivityBackground
	/// </summary>
	public IntObjectMap<GMapActivityBackgroundConfig> gMapActivityBackgroundDic;

	/// <summary>
	/// gMapLevelBg
	/// </summary>
	public IntObjectMap<GMapLevelBgConfig> gMapLevelBgDic;

	/// <summary>
	/// gMapLevel
	/// </summary>
	public LongObjectMap<GMapLevelConfig> gMapLevelDic;

	/// <summary>
	/// gMapLevelCost
	/// </summary>
	public LongObjectMap<GMapLevelCostConfig> gMapLevelCostDic;

	/// <summary>
	/// gMapLevelGlobal
	/// </summary>
	public LongObjectMap<GMapLevelGlobalConfig> gMapLevelGlobalDic;

	/// <summary>
	/// gMemoryType
	/// </summary>
	public GMemoryTypeConfig[] gMemoryTypeDic;

	/// <summary>
	/// gMillionaireModel
	/// </summary>
	public IntObjectMap<GMillionaireModelConfig> gMillionaireModelDic;

	/// <summary>
	/// gMillionaireType
	/// </summary>
	public IntObjectMap<GMillionaireTypeConfig> gMillionaireTypeDic;

	/// <summary>
	/// gMiniGameKlondike
	/// </summary>
	public IntObjectMap<GMiniGameKlondikeConfig> gMiniGameKlondikeDic;

	/// <summary>
	/// gMiniGameKlondikeMap
	/// </summary>
	public IntObjectMap<GMiniGameKlondikeMapConfig> gMiniGameKlondikeMapDic;

	/// <summary>
	/// gMiniGameLevelGift
	/// </summary>
	public LongObjectMap<GMiniGameLevelGiftConfig> gMiniGameLevelGiftDic;

	/// <summary>
	/// gMiniGameMain
	/// </summary>
	public IntObjectMap<GMiniGameMainConfig> gMiniGameMainDic;

	/// <summary>
	/// gMiniGameRecharge
	/// </summary>
	public IntObjectMap<GMiniGameRechargeConfig> gMiniGameRechargeDic;

	/// <summary>
	/// gMiniGameRetry
	/// </summary>
	public LongObjectMap<GMiniGameRetryConfig> gMiniGameRetryDic;

	/// <summary>
	/// gMiniGameShop
	/// </summary>
	public IntObjectMap<GMiniGameShopConfig> gMiniGameShopDic;

	/// <summary>
	/// gMonoplyMap
	/// </summary>
	public IntObjectMap<GMonoplyMapConfig> gMonoplyMapDic;

	/// <summary>
	/// gMonoplyTask
	/// </summary>
	public IntObjectMap<GMonoplyTaskConfig> gMonoplyTaskDic;

	/// <summary>
	/// gMonopolyNewEvent
	/// </summary>
	public LongObjectMap<GMonopolyNewEventConfig> gMonopolyNewEventDic;

	/// <summary>
	/// gMonopolyNewExchangeShop
	/// </summary>
	public LongObjectMap<GMonopolyNewExchangeShopConfig> gMonopolyNewExchangeShopDic;

	/// <summary>
	/// gMonopolyNewGame1
	/// </summary>
	public IntObjectMap<GMonopolyNewGame1Config> gMonopolyNewGame1Dic;

	/// <summary>
	/// gMonopolyNewGame2
	/// </summary>
	public IntObjectMap<GMonopolyNewGame2Config> gMonopolyNewGame2Dic;

	/// <summary>
	/// gMonopolyNewMain
	/// </summary>
	public IntObjectMap<GMonopolyNewMainConfig> gMonopolyNewMainDic;

	/// <summary>
	/// gMonopolyNewMap
	/// </summary>
	public IntObjectMap<GMonopolyNewMapConfig> gMonopolyNewMapDic;

	/// <summary>
	/// gMonopolyNewType
	/// </summary>
	public IntObjectMap<GMonopolyNewTypeConfig> gMonopolyNewTypeDic;

	/// <summary>
	/// gMonopolyTokenInfo
	/// </summary>
	public IntObjectMap<GMonopolyTokenInfoConfig> gMonopolyTokenInfoDic;

	/// <summary>
	/// gMonthSign
	/// </summary>
	public IntObjectMap<GMonthSignConfig> gMonthSignDic;

	/// <summary>
	/// gMultiCoreLevel
	/// </summary>
	public LongObjectMap<GMultiCoreLevelConfig> gMultiCoreLevelDic;

	/// <summary>
	/// gMultiCoreMain
	/// </summary>
	public IntObjectMap<GMultiCoreMainConfig> gMultiCoreMainDic;

	/// <summary>
	/// gMyselfMemory
	/// </summary>
	public IntObjectMap<GMyselfMemoryConfig> gMyselfMemoryDic;

	/// <summary>
	/// gnpcBehavior
	/// </summary>
	public LongObjectMap<GNPCBehaviorConfig> gnpcBehaviorDic;

	/// <summary>
	/// gnpcBehaviorInteractive
	/// </summary>
	public IntObjectMap<GNPCBehaviorInteractiveConfig> gnpcBehaviorInteractiveDic;

	/// <summary>
	/// gnpcBranchChapter
	/// </summary>
	public IntObjectMap<GNPCBranchChapterConfig> gnpcBranchChapterDic;

	/// <summary>
	/// gnpcBranchDialog
	/// </summary>
	public LongObjectMap<GNPCBranchDialogConfig> gnpcBranchDialogDic;

	/// <summary>
	/// gnpcBranchOption
	/// </summary>
	public IntObjectMap<GNPCBranchOptionConfig> gnpcBranchOptionDic;

	/// <summary>
	/// gnpcBranchPackage
	/// </summary>
	public IntObjectMap<GNPCBranchPackageConfig> gnpcBranchPackageDic;

	/// <summary>
	/// gnpcBranchPlot
	/// </summary>
	public IntObjectMap<GNPCBranchPlotConfig> gnpcBranchPlotDic;

	/// <summary>
	/// gnpcBranchSummay
	/// </summary>
	public LongObjectMap<GNPCBranchSummayConfig> gnpcBranchSummayDic;

	/// <summary>
	/// gnpcBranchWeChat
	/// </summary>
	public LongObjectMap<GNPCBranchWeChatConfig> gnpcBranchWeChatDic;

	/// <summary>
	/// gnpcCharaterAnim
	/// </summary>
	public LongObjectMap<GNPCCharaterAnimConfig> gnpcCharaterAnimDic;

	/// <summary>
	/// gnpcCharater
	/// </summary>
	public IntObjectMap<GNPCCharaterConfig> gnpcCharaterDic;

	/// <summary>
	/// gnpcInteractive
	/// </summary>
	public IntObjectMap<GNPCInteractiveConfig> gnpcInteractiveDic;

	/// <summary>
	/// gnpcNodeItemAnim
	/// </summary>
	public IntObjectMap<GNPCNodeItemAnimConfig> gnpcNodeItemAnimDic;

	/// <summary>
	/// gnpcPhoto
	/// </summary>
	public IntObjectMap<GNPCPhotoConfig> gnpcPhotoDic;

	/// <summary>
	/// gNewPveCommitPropsHard
	/// </summary>
	public IntObjectMap<GNewPveCommitPropsHardConfig> gNewPveCommitPropsHardDic;

	/// <summary>
	/// gNewPveCommitPropsMain
	/// </summary>
	public IntObjectMap<GNewPveCommitPropsMainConfig> gNewPveCommitPropsMainDic;

	/// <summary>
	/// gNewPveCommitPropsNpc
	/// </summary>
	public LongObjectMap<GNewPveCommitPropsNpcConfig> gNewPveCommitPropsNpcDic;

	/// <summary>
	/// gNewTownMain
	/// </summary>
	public IntObjectMap<GNewTownMainConfig> gNewTownMainDic;

	/// <summary>
	/// gNewTownRoom
	/// </summary>
	public IntObjectMap<GNewTownRoomConfig> gNewTownRoomDic;

	/// <summary>
	/// gNodeBuff
	/// </summary>
	public IntObjectMap<GNodeBuffConfig> gNodeBuffDic;

	/// <summary>
	/// gNormalRankInfoReward
	/// </summary>
	public LongObjectMap<GNormalRankInfoRewardConfig> gNormalRankInfoRewardDic;

	/// <summary>
	/// gOlympicMain
	/// </summary>
	public IntObjectMap<GOlympicMainConfig> gOlympicMainDic;

	/// <summary>
	/// gOlympicPeriodic
	/// </summary>
	public LongObjectMap<GOlympicPeriodicConfig> gOlympicPeriodicDic;

	/// <summary>
	/// gOlympicStage
	/// </summary>
	public LongObjectMap<GOlympicStageConfig> gOlympicStageDic;

	/// <summary>
	/// gOperationsActivity1
	/// </summary>
	public IntObjectMap<GOperationsActivity1Config> gOperationsActivity1Dic;

	/// <summary>
	/// gOperationsActivity1DynamicCoin
	/// </summary>
	public IntObjectMap<GOperationsActivity1DynamicCoinConfig> gOperationsActivity1DynamicCoinDic;

	/// <summary>
	/// gPeriodicGiftMain
	/// </summary>
	public IntObjectMap<GPeriodicGiftMainConfig> gPeriodicGiftMainDic;

	/// <summary>
	/// gPeriodicGiftShop
	/// </summary>
	public LongObjectMap<GPeriodicGiftShopConfig> gPeriodicGiftShopDic;

	/// <summary>
	/// gPersonalAdventureFunction
	/// </summary>
	public IntObjectMap<GPersonalAdventureFunctionConfig> gPersonalAdventureFunctionDic;

	/// <summary>
	/// gPersonalAdventureFurniture
	/// </summary>
	public IntObjectMap<GPersonalAdventureFurnitureConfig> gPersonalAdventureFurnitureDic;

	/// <summary>
	/// gPersonalAdventureLevelUP
	/// </summary>
	public IntObjectMap<GPersonalAdventureLevelUPConfig> gPersonalAdventureLevelUPDic;

	/// <summary>
	/// gPersonalAdventureRoom
	/// </summary>
	public IntObjectMap<GPersonalAdventureRoomConfig> gPersonalAdventureRoomDic;

	/// <summary>
	/// gPhasedAward
	/// </summary>
	public IntObjectMap<GPhasedAwardConfig> gPhasedAwardDic;

	/// <summary>
	/// gPigFlyShop
	/// </summary>
	public IntObjectMap<GPigFlyShopConfig> gPigFlyShopDic;

	/// <summary>
	/// gPigSavingPot
	/// </summary>
	public IntObjectMap<GPigSavingPotConfig> gPigSavingPotDic;

	/// <summary>
	/// gPigSavingPotMain
	/// </summary>
	public IntObjectMap<GPigSavingPotMainConfig> gPigSavingPotMainDic;

	/// <summary>
	/// gPiggyBank
	/// </summary>
	public IntObjectMap<GPiggyBankConfig> gPiggyBankDic;

	/// <summary>
	/// gPkLevel
	/// </summary>
	public LongObjectMap<GPkLevelConfig> gPkLevelDic;

	/// <summary>
	/// gPkMain
	/// </summary>
	public IntObjectMap<GPkMainConfig> gPkMainDic;

	/// <summary>
	/// gPkRobot
	/// </summary>
	public IntObjectMap<GPkRobotConfig> gPkRobotDic;

	/// <summary>
	/// gPrerogativeGift
	/// </summary>
	public IntObjectMap<GPrerogativeGiftConfig> gPrerogativeGiftDic;

	/// <summary>
	/// gProductType
	/// </summary>
	public IntObjectMap<GProductTypeConfig> gProductTypeDic;

	/// <summary>
	/// gProsperity
	/// </summary>
	public LongObjectMap<GProsperityConfig> gProsperityDic;

	/// <summary>
	/// gProsperityWay
	/// </summary>
	public IntObjectMap<GProsperityWayConfig> gProsperityWayDic;

	/// <summary>
	/// gPuzzleGameDebris
	/// </summary>
	public LongObjectMap<GPuzzleGameDebrisConfig> gPuzzleGameDebrisDic;

	/// <summary>
	/// gPuzzleGameMain
	/// </summary>
	public IntObjectMap<GPuzzleGameMainConfig> gPuzzleGameMainDic;

	/// <summary>
	/// gPuzzleGamePicture
	/// </summary>
	public LongObjectMap<GPuzzleGamePictureConfig> gPuzzleGamePictureDic;

	/// <summary>
	/// gPveSubmitProp
	/// </summary>
	public IntObjectMap<GPveSubmitPropConfig> gPveSubmitPropDic;

	/// <summary>
	/// gPvpCollectExchangeDishes
	/// </summary>
	public IntObjectMap<GPvpCollectExchangeDishesConfig> gPvpCollectExchangeDishesDic;

	/// <summary>
	/// gPvpCollectExchangeMain
	/// </summary>
	public IntObjectMap<GPvpCollectExchangeMainConfig> gPvpCollectExchangeMainDic;

	/// <summary>
	/// gPvpCollectExchangeMaterial
	/// </summary>
	public IntObjectMap<GPvpCollectExchangeMaterialConfig> gPvpCollectExchangeMaterialDic;

	/// <summary>
	/// gPvpCollectExchangeMenus
	/// </summary>
	public IntObjectMap<GPvpCollectExchangeMenusConfig> gPvpCollectExchangeMenusDic;

	/// <summary>
	/// gPvpMultipleRank
	/// </summary>
	public LongObjectMap<GPvpMultipleRankConfig> gPvpMultipleRankDic;

	/// <summary>
	/// gResBaseInfo
	/// </summary>
	public IntObjectMap<GResBaseInfoConfig> gResBaseInfoDic;

	/// <summary>
	/// gRmbShop
	/// </summary>
	public IntObjectMap<GRmbShopConfig> gRmbShopDic;

	/// <summary>
	/// gRmbShopStore
	/// </summary>
	public IntObjectMap<GRmbShopStoreConfig> gRmbShopStoreDic;

	/// <summary>
	/// gRobotRank
	/// </summary>
	public IntObjectMap<GRobotRankConfig> gRobotRankDic;

	/// <summary>
	/// gRoleSkin
	/// </summary>
	public LongObjectMap<GRoleSkinConfig> gRoleSkinDic;

	/// <summary>
	/// gRoomCompleted
	/// </summary>
	public IntObjectMap<GRoomCompletedConfig> gRoomCompletedDic;

	/// <summary>
	/// gRoomLoad
	/// </summary>
	public IntObjectMap<GRoomLoadConfig> gRoomLoadDic;

	/// <summary>
	/// gSevenDayGift
	/// </summary>
	public IntObjectMap<GSevenDayGiftConfig> gSevenDayGiftDic;

	/// <summary>
	/// gShare
	/// </summary>
	public IntObjectMap<GShareConfig> gShareDic;

	/// <summary>
	/// gSignInMain
	/// </summary>
	public IntObjectMap<GSignInMainConfig> gSignInMainDic;

	/// <summary>
	/// gSmallAmountPackMain
	/// </summary>
	public IntObjectMap<GSmallAmountPackMainConfig> gSmallAmountPackMainDic;

	/// <summary>
	/// gSmashEgg
	/// </summary>
	public IntObjectMap<GSmashEggConfig> gSmashEggDic;

	/// <summary>
	/// gSmashEggInfo
	/// </summary>
	public IntObjectMap<GSmashEggInfoConfig> gSmashEggInfoDic;

	/// <summary>
	/// gSpecialTask
	/// </summary>
	public IntObjectMap<GSpecialTaskConfig> gSpecialTaskDic;

	/// <summary>
	/// gStarDetail
	/// </summary>
	public IntObjectMap<GStarDetailConfig> gStarDetailDic;

	/// <summary>
	/// gStoryInteractive
	/// </summary>
	public IntObjectMap<GStoryInteractiveConfig> gStoryInteractiveDic;

	/// <summary>
	/// gStreakBonus
	/// </summary>
	public IntObjectMap<GStreakBonusConfig> gStreakBonusDic;

	/// <summary>
	/// gStreakRewardType
	/// </summary>
	public IntObjectMap<GStreakRewardTypeConfig> gStreakRewardTypeDic;

	/// <summary>
	/// gSubGameKlondike
	/// </summary>
	public IntObjectMap<GSubGameKlondikeConfig> gSubGameKlondikeDic;

	/// <summary>
	/// gSubGameKlondikeMap
	/// </summary>
	public IntObjectMap<GSubGameKlondikeMapConfig> gSubGameKlondikeMapDic;

	/// <summary>
	/// gSubGameLevel
	/// </summary>
	public LongObjectMap<GSubGameLevelConfig> gSubGameLevelDic;

	/// <summary>
	/// gSubGameMain
	/// </summary>
	public IntObjectMap<GSubGameMainConfig> gSubGameMainDic;

	/// <summary>
	/// gSubsectionRankReward
	/// </summary>
	public LongObjectMap<GSubsectionRankRewardConfig> gSubsectionRankRewardDic;

	/// <summary>
	/// gTangramDebris
	/// </summary>
	public LongObjectMap<GTangramDebrisConfig> gTangramDebrisDic;

	/// <summary>
	/// gTangramGameMain
	/// </summary>
	public IntObjectMap<GTangramGameMainConfig> gTangramGameMainDic;

	/// <summary>
	/// gTangramRiddle
	/// </summary>
	public LongObjectMap<GTangramRiddleConfig> gTangramRiddleDic;

	/// <summary>
	/// gTaskArray
	/// </summary>
	public IntObjectMap<GTaskArrayConfig> gTaskArrayDic;

	/// <summary>
	/// gThreeClearItem
	/// </summary>
	public IntObjectMap<GThreeClearItemConfig> gThreeClearItemDic;

	/// <summary>
	/// gThreeClearLevel
	/// </summary>
	public IntObjectMap<GThreeClearLevelConfig> gThreeClearLevelDic;

	/// <summary>
	/// gTutorialCard
	/// </summary>
	public LongObjectMap<GTutorialCardConfig> gTutorialCardDic;

	/// <summary>
	/// gTutorial
	/// </summary>
	public IntObjectMap<GTutorialConfig> gTutorialDic;

	/// <summary>
	/// gTutorialLevel
	/// </summary>
	public IntObjectMap<GTutorialLevelConfig> gTutorialLevelDic;

	/// <summary>
	/// gUserType
	/// </summary>
	public IntObjectMap<GUserTypeConfig> gUserTypeDic;

	/// <summary>
	/// gVipLevel
	/// </summary>
	public GVipLevelConfig[] gVipLevelDic;

	/// <summary>
	/// gWardrobeItem
	/// </summary>
	public IntObjectMap<GWardrobeItemConfig> gWardrobeItemDic;

	/// <summary>
	/// gWardrobeKind
	/// </summary>
	public GWardrobeKindConfig[] gWardrobeKindDic;

	/// <summary>
	/// gWardrobeShop
	/// </summary>
	public IntObjectMap<GWardrobeShopConfig> gWardrobeShopDic;

	/// <summary>
	/// gWardrobeTheme
	/// </summary>
	public IntObjectMap<GWardrobeThemeConfig> gWardrobeThemeDic;

	/// <summary>
	/// gWelcomeBack
	/// </summary>
	public IntObjectMap<GWelcomeBackConfig> gWelcomeBackDic;

	/// <summary>
	/// gWhatisnew
	/// </summary>
	public IntObjectMap<GWhatisnewConfig> gWhatisnewDic;

	/// <summary>
	/// gWinAnimType
	/// </summary>
	public IntObjectMap<GWinAnimTypeConfig> gWinAnimTypeDic;

	/// <summary>
	/// gWinPop
	/// </summary>
	public IntObjectMap<GWinPopConfig> gWinPopDic;

	/// <summary>
	/// gWinningCardMain
	/// </summary>
	public IntObjectMap<GWinningCardMainConfig> gWinningCardMainDic;

	/// <summary>
	/// gWinningStreakMain
	/// </summary>
	public IntObjectMap<GWinningStreakMainConfig> gWinningStreakMainDic;


	/// <summary>
	/// 读取一个表
	/// </summary>
	protected override void readBytesOne(int type,BytesReadStream stream)
	{
		switch(type)
		{
			case ConfigType.Global:
			{
				readGlobal(stream);
			}
				break;
			case ConfigType.AchievementCareer:
			{
				readAchievementCareer(stream);
			}
				break;
			case ConfigType.AchievementGroup:
			{
				readAchievementGroup(stream);
			}
				break;
			case ConfigType.ActivityAddCardConnectNode:
			{
				readActivityAddCardConnectNode(stream);
			}
				break;
			case ConfigType.ActivityAddCardNumPortal:
			{
				readActivityAddCardNumPortal(stream);
			}
				break;
			case ConfigType.ActivityAnniversaryMain:
			{
				readActivityAnniversaryMain(stream);
			}
				break;
			case ConfigType.ActivityAnniversaryTask:
			{
				readActivityAnniversaryTask(stream);
			}
				break;
			case ConfigType.ActivityBattlePassMain:
			{
				readActivityBattlePassMain(stream);
			}
				break;
			case ConfigType.ActivityBattlePassStageReward:
			{
				readActivityBattlePassStageReward(stream);
			}
				break;
			case ConfigType.ActivityBlackJack:
			{
				readActivityBlackJack(stream);
			}
				break;
			case ConfigType.ActivityBoxDropScript:
			{
				readActivityBoxDropScript(stream);
			}
				break;
			case ConfigType.ActivityBoxItem:
			{
				readActivityBoxItem(stream);
			}
				break;
			case ConfigType.ActivityBoxKeyMerge:
			{
				readActivityBoxKeyMerge(stream);
			}
				break;
			case ConfigType.ActivityBoxMain:
			{
				readActivityBoxMain(stream);
			}
				break;
			case ConfigType.ActivityBuildingItemPreSale:
			{
				readActivityBuildingItemPreSale(stream);
			}
				break;
			case ConfigType.ActivityDailyChallenge:
			{
				readActivityDailyChallenge(stream);
			}
				break;
			case ConfigType.ActivityDailyChallengeShop:
			{
				readActivityDailyChallengeShop(stream);
			}
				break;
			case ConfigType.ActivityDotsBoxes:
			{
				readActivityDotsBoxes(stream);
			}
				break;
			case ConfigType.ActivityGiftShow:
			{
				readActivityGiftShow(stream);
			}
				break;
			case ConfigType.ActivityGolf:
			{
				readActivityGolf(stream);
			}
				break;
			case ConfigType.ActivityGrandReward:
			{
				readActivityGrandReward(stream);
			}
				break;
			case ConfigType.ActivityGuessColor:
			{
				readActivityGuessColor(stream);
			}
				break;
			case ConfigType.ActivityImageHelp:
			{
				readActivityImageHelp(stream);
			}
				break;
			case ConfigType.ActivityInfoList:
			{
				readActivityInfoList(stream);
			}
				break;
			case ConfigType.ActivityKite:
			{
				readActivityKite(stream);
			}
				break;
			case ConfigType.ActivityLastWin:
			{
				readActivityLastWin(stream);
			}
				break;
			case ConfigType.ActivityLimitTimePassLevel:
			{
				readActivityLimitTimePassLevel(stream);
			}
				break;
			case ConfigType.ActivityNewTower:
			{
				readActivityNewTower(stream);
			}
				break;
			case ConfigType.ActivityNotice:
			{
				readActivityNotice(stream);
			}
				break;
			case ConfigType.ActivityPVPCampInfo:
			{
				readActivityPVPCampInfo(stream);
			}
				break;
			case ConfigType.ActivityRadarExchange:
			{
				readActivityRadarExchange(stream);
			}
				break;
			case ConfigType.ActivityRadarIdentity:
			{
				readActivityRadarIdentity(stream);
			}
				break;
			case ConfigType.ActivityReturnEncore:
			{
				readActivityReturnEncore(stream);
			}
				break;
			case ConfigType.ActivityShake:
			{
				readActivityShake(stream);
			}
				break;
			case ConfigType.ActivityShop:
			{
				readActivityShop(stream);
			}
				break;
			case ConfigType.ActivityStreakFeed:
			{
				readActivityStreakFeed(stream);
			}
				break;
			case ConfigType.ActivityTaskItem:
			{
				readActivityTaskItem(stream);
			}
				break;
			case ConfigType.ActivityTaskMain:
			{
				readActivityTaskMain(stream);
			}
				break;
			case ConfigType.ActivityTaskSubItem:
			{
				readActivityTaskSubItem(stream);
			}
				break;
			case ConfigType.ActivityTiggerSlots:
			{
				readActivityTiggerSlots(stream);
			}
				break;
			case ConfigType.ActivityTower:
			{
				readActivityTower(stream);
			}
				break;
			case ConfigType.ActivityTreasureHunt:
			{
				readActivityTreasureHunt(stream);
			}
				break;
			case ConfigType.AdCampaignKeyword:
			{
				readAdCampaignKeyword(stream);
			}
				break;
			case ConfigType.AdventureCollectItem:
			{
				readAdventureCollectItem(stream);
			}
				break;
			case ConfigType.AdventureDailyTask:
			{
				readAdventureDailyTask(stream);
			}
				break;
			case ConfigType.AdventureEnergyShop:
			{
				readAdventureEnergyShop(stream);
			}
				break;
			case ConfigType.AdventureInitController:
			{
				readAdventureInitController(stream);
			}
				break;
			case ConfigType.AdventureItem:
			{
				readAdventureItem(stream);
			}
				break;
			case ConfigType.AdventureMain:
			{
				readAdventureMain(stream);
			}
				break;
			case ConfigType.AdventureTask:
			{
				readAdventureTask(stream);
			}
				break;
			case ConfigType.AirBalloonMain:
			{
				readAirBalloonMain(stream);
			}
				break;
			case ConfigType.AirBalloonStage:
			{
				readAirBalloonStage(stream);
			}
				break;
			case ConfigType.Audio:
			{
				readAudio(stream);
			}
				break;
			case ConfigType.AutoBundle:
			{
				readAutoBundle(stream);
			}
				break;
			case ConfigType.BattlePassMain:
			{
				readBattlePassMain(stream);
			}
				break;
			case ConfigType.BattlePassNewMain:
			{
				readBattlePassNewMain(stream);
			}
				break;
			case ConfigType.BattlePassNewStageReward:
			{
				readBattlePassNewStageReward(stream);
			}
				break;
			case ConfigType.BattlePassProLayer:
			{
				readBattlePassProLayer(stream);
			}
				break;
			case ConfigType.BattlePassProMain:
			{
				readBattlePassProMain(stream);
			}
				break;
			case ConfigType.BattlePassProStageReward:
			{
				readBattlePassProStageReward(stream);
			}
				break;
			case ConfigType.BattlePassStageReward:
			{
				readBattlePassStageReward(stream);
			}
				break;
			case ConfigType.BeatBoss:
			{
				readBeatBoss(stream);
			}
				break;
			case ConfigType.BeatBossMain:
			{
				readBeatBossMain(stream);
			}
				break;
			case ConfigType.BingoGold:
			{
				readBingoGold(stream);
			}
				break;
			case ConfigType.BingoMain:
			{
				readBingoMain(stream);
			}
				break;
			case ConfigType.BlockColor:
			{
				readBlockColor(stream);
			}
				break;
			case ConfigType.BlockLevel:
			{
				readBlockLevel(stream);
			}
				break;
			case ConfigType.BlockMain:
			{
				readBlockMain(stream);
			}
				break;
			case ConfigType.BlockMainSheet:
			{
				readBlockMainSheet(stream);
			}
				break;
			case ConfigType.BoardGame:
			{
				readBoardGame(stream);
			}
				break;
			case ConfigType.BoardGameReward:
			{
				readBoardGameReward(stream);
			}
				break;
			case ConfigType.BoxCollectBox:
			{
				readBoxCollectBox(stream);
			}
				break;
			case ConfigType.BoxCollectDropScript:
			{
				readBoxCollectDropScript(stream);
			}
				break;
			case ConfigType.BoxCollectMain:
			{
				readBoxCollectMain(stream);
			}
				break;
			case ConfigType.BuffActivityItem:
			{
				readBuffActivityItem(stream);
			}
				break;
			case ConfigType.BuffActivityMain:
			{
				readBuffActivityMain(stream);
			}
				break;
			case ConfigType.BuffDiscountConfig:
			{
				readBuffDiscountConfig(stream);
			}
				break;
			case ConfigType.BuildingAnim:
			{
				readBuildingAnim(stream);
			}
				break;
			case ConfigType.BuildingBlock:
			{
				readBuildingBlock(stream);
			}
				break;
			case ConfigType.BuildingBranchTask:
			{
				readBuildingBranchTask(stream);
			}
				break;
			case ConfigType.BuildingClearAnim:
			{
				readBuildingClearAnim(stream);
			}
				break;
			case ConfigType.BuildingCollectionItem:
			{
				readBuildingCollectionItem(stream);
			}
				break;
			case ConfigType.BuildingDlcInitController:
			{
				readBuildingDlcInitController(stream);
			}
				break;
			case ConfigType.BuildingDlcInitData:
			{
				readBuildingDlcInitData(stream);
			}
				break;
			case ConfigType.BuildingDlcTask:
			{
				readBuildingDlcTask(stream);
			}
				break;
			case ConfigType.BuildingGiftCameraPos:
			{
				readBuildingGiftCameraPos(stream);
			}
				break;
			case ConfigType.BuildingGroupSkin:
			{
				readBuildingGroupSkin(stream);
			}
				break;
			case ConfigType.BuildingGroupSkinMain:
			{
				readBuildingGroupSkinMain(stream);
			}
				break;
			case ConfigType.BuildingInitController:
			{
				readBuildingInitController(stream);
			}
				break;
			case ConfigType.BuildingInitData:
			{
				readBuildingInitData(stream);
			}
				break;
			case ConfigType.BuildingInitSubMapController:
			{
				readBuildingInitSubMapController(stream);
			}
				break;
			case ConfigType.BuildingItem:
			{
				readBuildingItem(stream);
			}
				break;
			case ConfigType.BuildingItemGroup:
			{
				readBuildingItemGroup(stream);
			}
				break;
			case ConfigType.BuildingItemSkin:
			{
				readBuildingItemSkin(stream);
			}
				break;
			case ConfigType.BuildingItemSuitIncome:
			{
				readBuildingItemSuitIncome(stream);
			}
				break;
			case ConfigType.BuildingMain:
			{
				readBuildingMain(stream);
			}
				break;
			case ConfigType.BuildingSpeak:
			{
				readBuildingSpeak(stream);
			}
				break;
			case ConfigType.BuildingSubMapMain:
			{
				readBuildingSubMapMain(stream);
			}
				break;
			case ConfigType.BuildingTaskAction:
			{
				readBuildingTaskAction(stream);
			}
				break;
			case ConfigType.BuildingTask:
			{
				readBuildingTask(stream);
			}
				break;
			case ConfigType.BuildingTaskStage:
			{
				readBuildingTaskStage(stream);
			}
				break;
			case ConfigType.Bundle:
			{
				readBundle(stream);
			}
				break;
			case ConfigType.BundleHotfixTrigger:
			{
				readBundleHotfixTrigger(stream);
			}
				break;
			case ConfigType.CardCollectCard:
			{
				readCardCollectCard(stream);
			}
				break;
			case ConfigType.CardCollectCardPack:
			{
				readCardCollectCardPack(stream);
			}
				break;
			case ConfigType.CardCollectMain:
			{
				readCardCollectMain(stream);
			}
				break;
			case ConfigType.CardCollectScript:
			{
				readCardCollectScript(stream);
			}
				break;
			case ConfigType.CardCollectTopic:
			{
				readCardCollectTopic(stream);
			}
				break;
			case ConfigType.CardRandomRewardNode:
			{
				readCardRandomRewardNode(stream);
			}
				break;
			case ConfigType.CardRandomRewardNodeEvent:
			{
				readCardRandomRewardNodeEvent(stream);
			}
				break;
			case ConfigType.CardSuit:
			{
				readCardSuit(stream);
			}
				break;
			case ConfigType.ChangeRoleNameCost:
			{
				readChangeRoleNameCost(stream);
			}
				break;
			case ConfigType.ChargeRemarkKey:
			{
				readChargeRemarkKey(stream);
			}
				break;
			case ConfigType.ClaspsRingLevel:
			{
				readClaspsRingLevel(stream);
			}
				break;
			case ConfigType.ClientLogInfo:
			{
				readClientLogInfo(stream);
			}
				break;
			case ConfigType.CoinShop:
			{
				readCoinShop(stream);
			}
				break;
			case ConfigType.CoinShopProp:
			{
				readCoinShopProp(stream);
			}
				break;
			case ConfigType.ColoredEggs:
			{
				readColoredEggs(stream);
			}
				break;
			case ConfigType.ColoredEggsPositionInfo:
			{
				readColoredEggsPositionInfo(stream);
			}
				break;
			case ConfigType.CommonColumn:
			{
				readCommonColumn(stream);
			}
				break;
			case ConfigType.CommunityActivation:
			{
				readCommunityActivation(stream);
			}
				break;
			case ConfigType.CommunityBadgeBGColor:
			{
				readCommunityBadgeBGColor(stream);
			}
				break;
			case ConfigType.CommunityBadgeBorder:
			{
				readCommunityBadgeBorder(stream);
			}
				break;
			case ConfigType.CommunityBadgeDecor:
			{
				readCommunityBadgeDecor(stream);
			}
				break;
			case ConfigType.CommunityBadgeIcon:
			{
				readCommunityBadgeIcon(stream);
			}
				break;
			case ConfigType.Community:
			{
				readCommunity(stream);
			}
				break;
			case ConfigType.CommunityMessage:
			{
				readCommunityMessage(stream);
			}
				break;
			case ConfigType.CommunityTask:
			{
				readCommunityTask(stream);
			}
				break;
			case ConfigType.ConstellChallenge:
			{
				readConstellChallenge(stream);
			}
				break;
			case ConfigType.Constellation:
			{
				readConstellation(stream);
			}
				break;
			case ConfigType.ContinuousLevelMain:
			{
				readContinuousLevelMain(stream);
			}
				break;
			case ConfigType.DanGradingFunctionInfo:
			{
				readDanGradingFunctionInfo(stream);
			}
				break;
			case ConfigType.DanGradingInfo:
			{
				readDanGradingInfo(stream);
			}
				break;
			case ConfigType.DebrisExchangeShop:
			{
				readDebrisExchangeShop(stream);
			}
				break;
			case ConfigType.DecorateArea:
			{
				readDecorateArea(stream);
			}
				break;
			case ConfigType.DecorateItem:
			{
				readDecorateItem(stream);
			}
				break;
			case ConfigType.DecorateQuality:
			{
				readDecorateQuality(stream);
			}
				break;
			case ConfigType.DecorateTag:
			{
				readDecorateTag(stream);
			}
				break;
			case ConfigType.DecorateType:
			{
				readDecorateType(stream);
			}
				break;
			case ConfigType.DegradedGiftPack:
			{
				readDegradedGiftPack(stream);
			}
				break;
			case ConfigType.Dialog:
			{
				readDialog(stream);
			}
				break;
			case ConfigType.DiaryDailyTask:
			{
				readDiaryDailyTask(stream);
			}
				break;
			case ConfigType.DicePkMain:
			{
				readDicePkMain(stream);
			}
				break;
			case ConfigType.DinnerPartyMain:
			{
				readDinnerPartyMain(stream);
			}
				break;
			case ConfigType.DinnerPartyMergeItem:
			{
				readDinnerPartyMergeItem(stream);
			}
				break;
			case ConfigType.DinnerPartyMergeMain:
			{
				readDinnerPartyMergeMain(stream);
			}
				break;
			case ConfigType.DinnerPartyMergeSack:
			{
				readDinnerPartyMergeSack(stream);
			}
				break;
			case ConfigType.DinnerPartyMergeTask:
			{
				readDinnerPartyMergeTask(stream);
			}
				break;
			case ConfigType.DinnerPartyTask:
			{
				readDinnerPartyTask(stream);
			}
				break;
			case ConfigType.DiyCollectionBox:
			{
				readDiyCollectionBox(stream);
			}
				break;
			case ConfigType.DiyCollectionItem:
			{
				readDiyCollectionItem(stream);
			}
				break;
			case ConfigType.DiyCollectionMain:
			{
				readDiyCollectionMain(stream);
			}
				break;
			case ConfigType.DlcBuilding:
			{
				readDlcBuilding(stream);
			}
				break;
			case ConfigType.DreamFloristFlower:
			{
				readDreamFloristFlower(stream);
			}
				break;
			case ConfigType.DreamFloristMain:
			{
				readDreamFloristMain(stream);
			}
				break;
			case ConfigType.DreamFloristOrder:
			{
				readDreamFloristOrder(stream);
			}
				break;
			case ConfigType.DreamFloristPot:
			{
				readDreamFloristPot(stream);
			}
				break;
			case ConfigType.DreamFloristShop:
			{
				readDreamFloristShop(stream);
			}
				break;
			case ConfigType.DriftingBottle:
			{
				readDriftingBottle(stream);
			}
				break;
			case ConfigType.DynamicActivityTime:
			{
				readDynamicActivityTime(stream);
			}
				break;
			case ConfigType.EatChickenDanGrading:
			{
				readEatChickenDanGrading(stream);
			}
				break;
			case ConfigType.EatChickenMain:
			{
				readEatChickenMain(stream);
			}
				break;
			case ConfigType.Effect:
			{
				readEffect(stream);
			}
				break;
			case ConfigType.EmigratedCompetitionGroup:
			{
				readEmigratedCompetitionGroup(stream);
			}
				break;
			case ConfigType.EmigratedCompetitionMain:
			{
				readEmigratedCompetitionMain(stream);
			}
				break;
			case ConfigType.EscapeMain:
			{
				readEscapeMain(stream);
			}
				break;
			case ConfigType.EscapePlayerLayer:
			{
				readEscapePlayerLayer(stream);
			}
				break;
			case ConfigType.EscapeStage:
			{
				readEscapeStage(stream);
			}
				break;
			case ConfigType.EscapeStageReward:
			{
				readEscapeStageReward(stream);
			}
				break;
			case ConfigType.ExcavateMapItem:
			{
				readExcavateMapItem(stream);
			}
				break;
			case ConfigType.ExcavateMapLevel:
			{
				readExcavateMapLevel(stream);
			}
				break;
			case ConfigType.ExcavateMapMain:
			{
				readExcavateMapMain(stream);
			}
				break;
			case ConfigType.ExcavateMazeBarrier:
			{
				readExcavateMazeBarrier(stream);
			}
				break;
			case ConfigType.ExcavateMazeItem:
			{
				readExcavateMazeItem(stream);
			}
				break;
			case ConfigType.ExcavateMazeMain:
			{
				readExcavateMazeMain(stream);
			}
				break;
			case ConfigType.ExcavateMazeProp:
			{
				readExcavateMazeProp(stream);
			}
				break;
			case ConfigType.ExcavateRewardMain:
			{
				readExcavateRewardMain(stream);
			}
				break;
			case ConfigType.FavorType:
			{
				readFavorType(stream);
			}
				break;
			case ConfigType.FestivalPackMain:
			{
				readFestivalPackMain(stream);
			}
				break;
			case ConfigType.FishingCollect:
			{
				readFishingCollect(stream);
			}
				break;
			case ConfigType.FishingFish:
			{
				readFishingFish(stream);
			}
				break;
			case ConfigType.FishingMain:
			{
				readFishingMain(stream);
			}
				break;
			case ConfigType.FishingRate:
			{
				readFishingRate(stream);
			}
				break;
			case ConfigType.FishingStage:
			{
				readFishingStage(stream);
			}
				break;
			case ConfigType.FlopCardsLevel:
			{
				readFlopCardsLevel(stream);
			}
				break;
			case ConfigType.FlopCardsMain:
			{
				readFlopCardsMain(stream);
			}
				break;
			case ConfigType.FlopCardsResources:
			{
				readFlopCardsResources(stream);
			}
				break;
			case ConfigType.ForestAdventureLevel:
			{
				readForestAdventureLevel(stream);
			}
				break;
			case ConfigType.ForestAdventureMain:
			{
				readForestAdventureMain(stream);
			}
				break;
			case ConfigType.FriendMoments:
			{
				readFriendMoments(stream);
			}
				break;
			case ConfigType.FriendMomentsMessage:
			{
				readFriendMomentsMessage(stream);
			}
				break;
			case ConfigType.FruitSlotsInfo:
			{
				readFruitSlotsInfo(stream);
			}
				break;
			case ConfigType.FruitSlotsReward:
			{
				readFruitSlotsReward(stream);
			}
				break;
			case ConfigType.FunEventItem:
			{
				readFunEventItem(stream);
			}
				break;
			case ConfigType.FunctionBuilding:
			{
				readFunctionBuilding(stream);
			}
				break;
			case ConfigType.FunctionBuildingGuide:
			{
				readFunctionBuildingGuide(stream);
			}
				break;
			case ConfigType.FunctionBuildingLevelGuide:
			{
				readFunctionBuildingLevelGuide(stream);
			}
				break;
			case ConfigType.FunctionBuildingLevelUP:
			{
				readFunctionBuildingLevelUP(stream);
			}
				break;
			case ConfigType.FunctionDressGroupInLte:
			{
				readFunctionDressGroupInLte(stream);
			}
				break;
			case ConfigType.FunctionDressInLte:
			{
				readFunctionDressInLte(stream);
			}
				break;
			case ConfigType.GameBigTicketScript:
			{
				readGameBigTicketScript(stream);
			}
				break;
			case ConfigType.GameHelp:
			{
				readGameHelp(stream);
			}
				break;
			case ConfigType.GameItemSort:
			{
				readGameItemSort(stream);
			}
				break;
			case ConfigType.GameLevelAdd5:
			{
				readGameLevelAdd5(stream);
			}
				break;
			case ConfigType.GameLevelAdd5Script:
			{
				readGameLevelAdd5Script(stream);
			}
				break;
			case ConfigType.GameLevelDrop:
			{
				readGameLevelDrop(stream);
			}
				break;
			case ConfigType.GameLevelDynamic3Condition:
			{
				readGameLevelDynamic3Condition(stream);
			}
				break;
			case ConfigType.GameLevelDynamic3:
			{
				readGameLevelDynamic3(stream);
			}
				break;
			case ConfigType.GameLevelDynamic3Dynamic:
			{
				readGameLevelDynamic3Dynamic(stream);
			}
				break;
			case ConfigType.GameLevelDynamic3Random:
			{
				readGameLevelDynamic3Random(stream);
			}
				break;
			case ConfigType.GameLevelItem:
			{
				readGameLevelItem(stream);
			}
				break;
			case ConfigType.GameLevelScript:
			{
				readGameLevelScript(stream);
			}
				break;
			case ConfigType.GameLevelStreak:
			{
				readGameLevelStreak(stream);
			}
				break;
			case ConfigType.GameNPC:
			{
				readGameNPC(stream);
			}
				break;
			case ConfigType.GameNightmareChooseQuestion:
			{
				readGameNightmareChooseQuestion(stream);
			}
				break;
			case ConfigType.GameNightmare:
			{
				readGameNightmare(stream);
			}
				break;
			case ConfigType.GameNightmareScript:
			{
				readGameNightmareScript(stream);
			}
				break;
			case ConfigType.GamePersonalRank:
			{
				readGamePersonalRank(stream);
			}
				break;
			case ConfigType.GameSpineGuide:
			{
				readGameSpineGuide(stream);
			}
				break;
			case ConfigType.GameStartAnimation:
			{
				readGameStartAnimation(stream);
			}
				break;
			case ConfigType.Gashapon:
			{
				readGashapon(stream);
			}
				break;
			case ConfigType.GashaponInfo:
			{
				readGashaponInfo(stream);
			}
				break;
			case ConfigType.GiftPackNewTemplateMain:
			{
				readGiftPackNewTemplateMain(stream);
			}
				break;
			case ConfigType.GiftPackTrigger:
			{
				readGiftPackTrigger(stream);
			}
				break;
			case ConfigType.GridTask:
			{
				readGridTask(stream);
			}
				break;
			case ConfigType.GridTaskMain:
			{
				readGridTaskMain(stream);
			}
				break;
			case ConfigType.GrowthFound:
			{
				readGrowthFound(stream);
			}
				break;
			case ConfigType.InitCreate:
			{
				readInitCreate(stream);
			}
				break;
			case ConfigType.Interactives:
			{
				readInteractives(stream);
			}
				break;
			case ConfigType.JamClearLevel:
			{
				readJamClearLevel(stream);
			}
				break;
			case ConfigType.JewelMergeJewel:
			{
				readJewelMergeJewel(stream);
			}
				break;
			case ConfigType.JewelMergeMain:
			{
				readJewelMergeMain(stream);
			}
				break;
			case ConfigType.JewelMergeOrnament:
			{
				readJewelMergeOrnament(stream);
			}
				break;
			case ConfigType.JewelMergeSack:
			{
				readJewelMergeSack(stream);
			}
				break;
			case ConfigType.LevelDropItem:
			{
				readLevelDropItem(stream);
			}
				break;
			case ConfigType.LevelFailed:
			{
				readLevelFailed(stream);
			}
				break;
			case ConfigType.LevelFailedRate:
			{
				readLevelFailedRate(stream);
			}
				break;
			case ConfigType.LevelWinningActivityTips:
			{
				readLevelWinningActivityTips(stream);
			}
				break;
			case ConfigType.LimitTimePassLevel:
			{
				readLimitTimePassLevel(stream);
			}
				break;
			case ConfigType.LoadSpine:
			{
				readLoadSpine(stream);
			}
				break;
			case ConfigType.LteResidentInfo:
			{
				readLteResidentInfo(stream);
			}
				break;
			case ConfigType.LteResidentTask:
			{
				readLteResidentTask(stream);
			}
				break;
			case ConfigType.LuckSpin:
			{
				readLuckSpin(stream);
			}
				break;
			case ConfigType.LuckSpinMainLv:
			{
				readLuckSpinMainLv(stream);
			}
				break;
			case ConfigType.LuckSpinMainStar:
			{
				readLuckSpinMainStar(stream);
			}
				break;
			case ConfigType.Mail:
			{
				readMail(stream);
			}
				break;
			case ConfigType.MainLevelCollectGroup:
			{
				readMainLevelCollectGroup(stream);
			}
				break;
			case ConfigType.MainLevelCollectMain:
			{
				readMainLevelCollectMain(stream);
			}
				break;
			case ConfigType.MainLevelCollectReward:
			{
				readMainLevelCollectReward(stream);
			}
				break;
			case ConfigType.MakeupActions:
			{
				readMakeupActions(stream);
			}
				break;
			case ConfigType.MakeupItem:
			{
				readMakeupItem(stream);
			}
				break;
			case ConfigType.MakeupMain:
			{
				readMakeupMain(stream);
			}
				break;
			case ConfigType.MapActivityBackground:
			{
				readMapActivityBackground(stream);
			}
				break;
			case ConfigType.MapLevelBg:
			{
				readMapLevelBg(stream);
			}
				break;
			case ConfigType.MapLevel:
			{
				readMapLevel(stream);
			}
				break;
			case ConfigType.MapLevelCost:
			{
				readMapLevelCost(stream);
			}
				break;
			case ConfigType.MapLevelGlobal:
			{
				readMapLevelGlobal(stream);
			}
				break;
			case ConfigType.MemoryType:
			{
				readMemoryType(stream);
			}
				break;
			case ConfigType.MillionaireModel:
			{
				readMillionaireModel(stream);
			}
				break;
			case ConfigType.MillionaireType:
			{
				readMillionaireType(stream);
			}
				break;
			case ConfigType.MiniGameKlondike:
			{
				readMiniGameKlondike(stream);
			}
				break;
			case ConfigType.MiniGameKlondikeMap:
			{
				readMiniGameKlondikeMap(stream);
			}
				break;
			case ConfigType.MiniGameLevelGift:
			{
				readMiniGameLevelGift(stream);
			}
				break;
			case ConfigType.MiniGameMain:
			{
				readMiniGameMain(stream);
			}
				break;
			case ConfigType.MiniGameRecharge:
			{
				readMiniGameRecharge(stream);
			}
				break;
			case ConfigType.MiniGameRetry:
			{
				readMiniGameRetry(stream);
			}
				break;
			case ConfigType.MiniGameShop:
			{
				readMiniGameShop(stream);
			}
				break;
			case ConfigType.MonoplyMap:
			{
				readMonoplyMap(stream);
			}
				break;
			case ConfigType.MonoplyTask:
			{
				readMonoplyTask(stream);
			}
				break;
			case ConfigType.MonopolyNewEvent:
			{
				readMonopolyNewEvent(stream);
			}
				break;
			case ConfigType.MonopolyNewExchangeShop:
			{
				readMonopolyNewExchangeShop(stream);
			}
				break;
			case ConfigType.MonopolyNewGame1:
			{
				readMonopolyNewGame1(stream);
			}
				break;
			case ConfigType.MonopolyNewGame2:
			{
				readMonopolyNewGame2(stream);
			}
				break;
			case ConfigType.MonopolyNewMain:
			{
				readMonopolyNewMain(stream);
			}
				break;
			case ConfigType.MonopolyNewMap:
			{
				readMonopolyNewMap(stream);
			}
				break;
			case ConfigType.MonopolyNewType:
			{
				readMonopolyNewType(stream);
			}
				break;
			case ConfigType.MonopolyTokenInfo:
			{
				readMonopolyTokenInfo(stream);
			}
				break;
			case ConfigType.MonthSign:
			{
				readMonthSign(stream);
			}
				break;
			case ConfigType.MultiCoreLevel:
			{
				readMultiCoreLevel(stream);
			}
				break;
			case ConfigType.MultiCoreMain:
			{
				readMultiCoreMain(stream);
			}
				break;
			case ConfigType.MyselfMemory:
			{
				readMyselfMemory(stream);
			}
				break;
			case ConfigType.NPCBehavior:
			{
				readNPCBehavior(stream);
			}
				break;
			case ConfigType.NPCBehaviorInteractive:
			{
				readNPCBehaviorInteractive(stream);
			}
				break;
			case ConfigType.NPCBranchChapter:
			{
				readNPCBranchChapter(stream);
			}
				break;
			case ConfigType.NPCBranchDialog:
			{
				readNPCBranchDialog(stream);
			}
				break;
			case ConfigType.NPCBranchOption:
			{
				readNPCBranchOption(stream);
			}
				break;
			case ConfigType.NPCBranchPackage:
			{
				readNPCBranchPackage(stream);
			}
				break;
			case ConfigType.NPCBranchPlot:
			{
				readNPCBranchPlot(stream);
			}
				break;
			case ConfigType.NPCBranchSummay:
			{
				readNPCBranchSummay(stream);
			}
				break;
			case ConfigType.NPCBranchWeChat:
			{
				readNPCBranchWeChat(stream);
			}
				break;
			case ConfigType.NPCCharaterAnim:
			{
				readNPCCharaterAnim(stream);
			}
				break;
			case ConfigType.NPCCharater:
			{
				readNPCCharater(stream);
			}
				break;
			case ConfigType.NPCInteractive:
			{
				readNPCInteractive(stream);
			}
				break;
			case ConfigType.NPCNodeItemAnim:
			{
				readNPCNodeItemAnim(stream);
			}
				break;
			case ConfigType.NPCPhoto:
			{
				readNPCPhoto(stream);
			}
				break;
			case ConfigType.NewPveCommitPropsHard:
			{
				readNewPveCommitPropsHard(stream);
			}
				break;
			case ConfigType.NewPveCommitPropsMain:
			{
				readNewPveCommitPropsMain(stream);
			}
				break;
			case ConfigType.NewPveCommitPropsNpc:
			{
				readNewPveCommitPropsNpc(stream);
			}
				break;
			case ConfigType.NewTownMain:
			{
				readNewTownMain(stream);
			}
				break;
			case ConfigType.NewTownRoom:
			{
				readNewTownRoom(stream);
			}
				break;
			case ConfigType.NodeBuff:
			{
				readNodeBuff(stream);
			}
				break;
			case ConfigType.NormalRankInfoReward:
			{
				readNormalRankInfoReward(stream);
			}
				break;
			case ConfigType.OlympicMain:
			{
				readOlympicMain(stream);
			}
				break;
			case ConfigType.OlympicPeriodic:
			{
				readOlympicPeriodic(stream);
			}
				break;
			case ConfigType.OlympicStage:
			{
				readOlympicStage(stream);
			}
				break;
			case ConfigType.OperationsActivity1:
			{
				readOperationsActivity1(stream);
			}
				break;
			case ConfigType.OperationsActivity1DynamicCoin:
			{
				readOperationsActivity1DynamicCoin(stream);
			}
				break;
			case ConfigType.PeriodicGiftMain:
			{
				readPeriodicGiftMain(stream);
			}
				break;
			case ConfigType.PeriodicGiftShop:
			{
				readPeriodicGiftShop(stream);
			}
				break;
			case ConfigType.PersonalAdventureFunction:
			{
				readPersonalAdventureFunction(stream);
			}
				break;
			case ConfigType.PersonalAdventureFurniture:
			{
				readPersonalAdventureFurniture(stream);
			}
				break;
			case ConfigType.PersonalAdventureLevelUP:
			{
				readPersonalAdventureLevelUP(stream);
			}
				break;
			case ConfigType.PersonalAdventureRoom:
			{
				readPersonalAdventureRoom(stream);
			}
				break;
			case ConfigType.PhasedAward:
			{
				readPhasedAward(stream);
			}
				break;
			case ConfigType.PigFlyShop:
			{
				readPigFlyShop(stream);
			}
				break;
			case ConfigType.PigSavingPot:
			{
				readPigSavingPot(stream);
			}
				break;
			case ConfigType.PigSavingPotMain:
			{
				readPigSavingPotMain(stream);
			}
				break;
			case ConfigType.PiggyBank:
			{
				readPiggyBank(stream);
			}
				break;
			case ConfigType.PkLevel:
			{
				readPkLevel(stream);
			}
				break;
			case ConfigType.PkMain:
			{
				readPkMain(stream);
			}
				break;
			case ConfigType.PkRobot:
			{
				readPkRobot(stream);
			}
				break;
			case ConfigType.PrerogativeGift:
			{
				readPrerogativeGift(stream);
			}
				break;
			case ConfigType.ProductType:
			{
				readProductType(stream);
			}
				break;
			case ConfigType.Prosperity:
			{
				readProsperity(stream);
			}
				break;
			case ConfigType.ProsperityWay:
			{
				readProsperityWay(stream);
			}
				break;
			case ConfigType.PuzzleGameDebris:
			{
				readPuzzleGameDebris(stream);
			}
				break;
			case ConfigType.PuzzleGameMain:
			{
				readPuzzleGameMain(stream);
			}
				break;
			case ConfigType.PuzzleGamePicture:
			{
				readPuzzleGamePicture(stream);
			}
				break;
			case ConfigType.PveSubmitProp:
			{
				readPveSubmitProp(stream);
			}
				break;
			case ConfigType.PvpCollectExchangeDishes:
			{
				readPvpCollectExchangeDishes(stream);
			}
				break;
			case ConfigType.PvpCollectExchangeMain:
			{
				readPvpCollectExchangeMain(stream);
			}
				break;
			case ConfigType.PvpCollectExchangeMaterial:
			{
				readPvpCollectExchangeMaterial(stream);
			}
				break;
			case ConfigType.PvpCollectExchangeMenus:
			{
				readPvpCollectExchangeMenus(stream);
			}
				break;
			case ConfigType.PvpMultipleRank:
			{
				readPvpMultipleRank(stream);
			}
				break;
			case ConfigType.ResBaseInfo:
			{
				readResBaseInfo(stream);
			}
				break;
			case ConfigType.RmbShop:
			{
				readRmbShop(stream);
			}
				break;
			case ConfigType.RmbShopStore:
			{
				readRmbShopStore(stream);
			}
				break;
			case ConfigType.RobotRank:
			{
				readRobotRank(stream);
			}
				break;
			case ConfigType.RoleSkin:
			{
				readRoleSkin(stream);
			}
				break;
			case ConfigType.RoomCompleted:
			{
				readRoomCompleted(stream);
			}
				break;
			case ConfigType.RoomLoad:
			{
				readRoomLoad(stream);
			}
				break;
			case ConfigType.SevenDayGift:
			{
				readSevenDayGift(stream);
			}
				break;
			case ConfigType.Share:
			{
				readShare(stream);
			}
				break;
			case ConfigType.SignInMain:
			{
				readSignInMain(stream);
			}
				break;
			case ConfigType.SmallAmountPackMain:
			{
				readSmallAmountPackMain(stream);
			}
				break;
			case ConfigType.SmashEgg:
			{
				readSmashEgg(stream);
			}
				break;
			case ConfigType.SmashEggInfo:
			{
				readSmashEggInfo(stream);
			}
				break;
			case ConfigType.SpecialTask:
			{
				readSpecialTask(stream);
			}
				break;
			case ConfigType.StarDetail:
			{
				readStarDetail(stream);
			}
				break;
			case ConfigType.StoryInteractive:
			{
				readStoryInteractive(stream);
			}
				break;
			case ConfigType.StreakBonus:
			{
				readStreakBonus(stream);
			}
				break;
			case ConfigType.StreakRewardType:
			{
				readStreakRewardType(stream);
			}
				break;
			case ConfigType.SubGameKlondike:
			{
				readSubGameKlondike(stream);
			}
				break;
			case ConfigType.SubGameKlondikeMap:
			{
				readSubGameKlondikeMap(stream);
			}
				break;
			case ConfigType.SubGameLevel:
			{
				readSubGameLevel(stream);
			}
				break;
			case ConfigType.SubGameMain:
			{
				readSubGameMain(stream);
			}
				break;
			case ConfigType.SubsectionRankReward:
			{
				readSubsectionRankReward(stream);
			}
				break;
			case ConfigType.TangramDebris:
			{
				readTangramDebris(stream);
			}
				break;
			case ConfigType.TangramGameMain:
			{
				readTangramGameMain(stream);
			}
				break;
			case ConfigType.TangramRiddle:
			{
				readTangramRiddle(stream);
			}
				break;
			case ConfigType.TaskArray:
			{
				readTaskArray(stream);
			}
				break;
			case ConfigType.ThreeClearItem:
			{
				readThreeClearItem(stream);
			}
				break;
			case ConfigType.ThreeClearLevel:
			{
				readThreeClearLevel(stream);
			}
				break;
			case ConfigType.TutorialCard:
			{
				readTutorialCard(stream);
			}
				break;
			case ConfigType.Tutorial:
			{
				readTutorial(stream);
			}
				break;
			case ConfigType.TutorialLevel:
			{
				readTutorialLevel(stream);
			}
				break;
			case ConfigType.UserType:
			{
				readUserType(stream);
			}
				break;
			case ConfigType.VipLevel:
			{
				readVipLevel(stream);
			}
				break;
			case ConfigType.WardrobeItem:
			{
				readWardrobeItem(stream);
			}
				break;
			case ConfigType.WardrobeKind:
			{
				readWardrobeKind(stream);
			}
				break;
			case ConfigType.WardrobeShop:
			{
				readWardrobeShop(stream);
			}
				break;
			case ConfigType.WardrobeTheme:
			{
				readWardrobeTheme(stream);
			}
				break;
			case ConfigType.WelcomeBack:
			{
				readWelcomeBack(stream);
			}
				break;
			case ConfigType.Whatisnew:
			{
				readWhatisnew(stream);
			}
				break;
			case ConfigType.WinAnimType:
			{
				readWinAnimType(stream);
			}
				break;
			case ConfigType.WinPop:
			{
				readWinPop(stream);
			}
				break;
			case ConfigType.WinningCardMain:
			{
				readWinningCardMain(stream);
			}
				break;
			case ConfigType.WinningStreakMain:
			{
				readWinningStreakMain(stream);
			}
				break;
			default:
			{
				base.readBytesOne(type,stream);
			}
				break;
		}
	}

	/// <summary>
	/// 读取全局配置
	/// </summary>
	protected virtual void readGlobal(BytesReadStream stream)
	{
		global=new GGlobalReadData();
		global.readBytesFull(stream);
	}

	/// <summary>
	/// 读取activity
	/// </summary>
	protected override void readActivity(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityDic=new IntObjectMap<GActivityConfig>(num);
		activityDic=new IntObjectMap<ActivityConfig>(num);

		GActivityConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityConfig();
			obj.readBytesFull(stream);
			gActivityDic.put(obj.id,obj);
			activityDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取currency
	/// </summary>
	protected override void readCurrency(BytesReadStream stream)
	{
		int num=stream.readLen();

		gCurrencyDic=new IntObjectMap<GCurrencyConfig>(num);
		currencyDic=new IntObjectMap<CurrencyConfig>(num);

		GCurrencyConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GCurrencyConfig();
			obj.readBytesFull(stream);
			gCurrencyDic.put(obj.id,obj);
			currencyDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取exchange
	/// </summary>
	protected override void readExchange(BytesReadStream stream)
	{
		int num=stream.readLen();

		gExchangeDic=new IntObjectMap<GExchangeConfig>(num);
		exchangeDic=new IntObjectMap<ExchangeConfig>(num);

		GExchangeConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GExchangeConfig();
			obj.readBytesFull(stream);
			gExchangeDic.put(obj.id,obj);
			exchangeDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取function
	/// </summary>
	protected override void readFunction(BytesReadStream stream)
	{
		int num=stream.readLen();

		gFunctionDic=new IntObjectMap<GFunctionConfig>(num);
		functionDic=new IntObjectMap<FunctionConfig>(num);

		GFunctionConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GFunctionConfig();
			obj.readBytesFull(stream);
			gFunctionDic.put(obj.id,obj);
			functionDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取item
	/// </summary>
	protected override void readItem(BytesReadStream stream)
	{
		int num=stream.readLen();

		gItemDic=new IntObjectMap<GItemConfig>(num);
		itemDic=new IntObjectMap<ItemConfig>(num);

		GItemConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GItemConfig();
			obj.readBytesFull(stream);
			gItemDic.put(obj.id,obj);
			itemDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取language
	/// </summary>
	protected override void readLanguage(BytesReadStream stream)
	{
		int num=stream.readLen();

		gLanguageDic=new SMap<string,GLanguageConfig>(num);
		languageDic=new SMap<string,LanguageConfig>(num);

		GLanguageConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GLanguageConfig();
			obj.readBytesFull(stream);
			gLanguageDic.put(obj.key,obj);
			languageDic.put(obj.key,obj);
		}
	}

	/// <summary>
	/// 读取languageType
	/// </summary>
	protected override void readLanguageType(BytesReadStream stream)
	{
		int num=stream.readLen();

		gLanguageTypeDic=new IntObjectMap<GLanguageTypeConfig>(num);
		languageTypeDic=new IntObjectMap<LanguageTypeConfig>(num);

		GLanguageTypeConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GLanguageTypeConfig();
			obj.readBytesFull(stream);
			gLanguageTypeDic.put(obj.id,obj);
			languageTypeDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取pushTopicType
	/// </summary>
	protected override void readPushTopicType(BytesReadStream stream)
	{
		int num=stream.readLen();

		gPushTopicTypeDic=new IntObjectMap<GPushTopicTypeConfig>(num);
		pushTopicTypeDic=new IntObjectMap<PushTopicTypeConfig>(num);

		GPushTopicTypeConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GPushTopicTypeConfig();
			obj.readBytesFull(stream);
			gPushTopicTypeDic.put(obj.id,obj);
			pushTopicTypeDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取subsectionRank
	/// </summary>
	protected override void readSubsectionRank(BytesReadStream stream)
	{
		int num=stream.readLen();

		gSubsectionRankDic=new IntObjectMap<GSubsectionRankConfig>(num);
		subsectionRankDic=new IntObjectMap<SubsectionRankConfig>(num);

		GSubsectionRankConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GSubsectionRankConfig();
			obj.readBytesFull(stream);
			gSubsectionRankDic.put(obj.id,obj);
			subsectionRankDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取task
	/// </summary>
	protected override void readTask(BytesReadStream stream)
	{
		int num=stream.readLen();

		gTaskDic=new IntObjectMap<GTaskConfig>(num);
		taskDic=new IntObjectMap<TaskConfig>(num);

		GTaskConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GTaskConfig();
			obj.readBytesFull(stream);
			gTaskDic.put(obj.id,obj);
			taskDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取text
	/// </summary>
	protected override void readText(BytesReadStream stream)
	{
		int num=stream.readLen();

		gTextDic=new SMap<string,GTextConfig>(num);
		textDic=new SMap<string,TextConfig>(num);

		GTextConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GTextConfig();
			obj.readBytesFull(stream);
			gTextDic.put(obj.key,obj);
			textDic.put(obj.key,obj);
		}
	}

	/// <summary>
	/// 读取ui
	/// </summary>
	protected override void readUI(BytesReadStream stream)
	{
		int num=stream.readLen();

		guiDic=new IntObjectMap<GUIConfig>(num);
		uiDic=new IntObjectMap<UIConfig>(num);

		GUIConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GUIConfig();
			obj.readBytesFull(stream);
			guiDic.put(obj.id,obj);
			uiDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取uiLogic
	/// </summary>
	protected override void readUILogic(BytesReadStream stream)
	{
		int num=stream.readLen();
		int len=stream.readLen();

		guiLogicDic=new GUILogicConfig[len];
		uiLogicDic=new UILogicConfig[len];

		GUILogicConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GUILogicConfig();
			obj.readBytesFull(stream);
			guiLogicDic[obj.id]=obj;
			uiLogicDic[obj.id]=obj;
		}
	}

	/// <summary>
	/// 读取gAchievementCareer
	/// </summary>
	protected virtual void readAchievementCareer(BytesReadStream stream)
	{
		int num=stream.readLen();

		gAchievementCareerDic=new IntObjectMap<GAchievementCareerConfig>(num);

		GAchievementCareerConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GAchievementCareerConfig();
			obj.readBytesFull(stream);
			gAchievementCareerDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gAchievementGroup
	/// </summary>
	protected virtual void readAchievementGroup(BytesReadStream stream)
	{
		int num=stream.readLen();

		gAchievementGroupDic=new IntObjectMap<GAchievementGroupConfig>(num);

		GAchievementGroupConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GAchievementGroupConfig();
			obj.readBytesFull(stream);
			gAchievementGroupDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityAddCardConnectNode
	/// </summary>
	protected virtual void readActivityAddCardConnectNode(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityAddCardConnectNodeDic=new IntObjectMap<GActivityAddCardConnectNodeConfig>(num);

		GActivityAddCardConnectNodeConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityAddCardConnectNodeConfig();
			obj.readBytesFull(stream);
			gActivityAddCardConnectNodeDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityAddCardNumPortal
	/// </summary>
	protected virtual void readActivityAddCardNumPortal(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityAddCardNumPortalDic=new IntObjectMap<GActivityAddCardNumPortalConfig>(num);

		GActivityAddCardNumPortalConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityAddCardNumPortalConfig();
			obj.readBytesFull(stream);
			gActivityAddCardNumPortalDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityAnniversaryMain
	/// </summary>
	protected virtual void readActivityAnniversaryMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityAnniversaryMainDic=new IntObjectMap<GActivityAnniversaryMainConfig>(num);

		GActivityAnniversaryMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityAnniversaryMainConfig();
			obj.readBytesFull(stream);
			gActivityAnniversaryMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityAnniversaryTask
	/// </summary>
	protected virtual void readActivityAnniversaryTask(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityAnniversaryTaskDic=new IntObjectMap<GActivityAnniversaryTaskConfig>(num);

		GActivityAnniversaryTaskConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityAnniversaryTaskConfig();
			obj.readBytesFull(stream);
			gActivityAnniversaryTaskDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityBattlePassMain
	/// </summary>
	protected virtual void readActivityBattlePassMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityBattlePassMainDic=new IntObjectMap<GActivityBattlePassMainConfig>(num);

		GActivityBattlePassMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityBattlePassMainConfig();
			obj.readBytesFull(stream);
			gActivityBattlePassMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityBattlePassStageReward
	/// </summary>
	protected virtual void readActivityBattlePassStageReward(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityBattlePassStageRewardDic=new IntObjectMap<GActivityBattlePassStageRewardConfig>(num);

		GActivityBattlePassStageRewardConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityBattlePassStageRewardConfig();
			obj.readBytesFull(stream);
			gActivityBattlePassStageRewardDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityBlackJack
	/// </summary>
	protected virtual void readActivityBlackJack(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityBlackJackDic=new IntObjectMap<GActivityBlackJackConfig>(num);

		GActivityBlackJackConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityBlackJackConfig();
			obj.readBytesFull(stream);
			gActivityBlackJackDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityBoxDropScript
	/// </summary>
	protected virtual void readActivityBoxDropScript(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityBoxDropScriptDic=new IntObjectMap<GActivityBoxDropScriptConfig>(num);

		GActivityBoxDropScriptConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityBoxDropScriptConfig();
			obj.readBytesFull(stream);
			gActivityBoxDropScriptDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityBoxItem
	/// </summary>
	protected virtual void readActivityBoxItem(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityBoxItemDic=new LongObjectMap<GActivityBoxItemConfig>(num);

		GActivityBoxItemConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityBoxItemConfig();
			obj.readBytesFull(stream);
			gActivityBoxItemDic.put((long)obj.funcId<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityBoxKeyMerge
	/// </summary>
	protected virtual void readActivityBoxKeyMerge(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityBoxKeyMergeDic=new IntObjectMap<GActivityBoxKeyMergeConfig>(num);

		GActivityBoxKeyMergeConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityBoxKeyMergeConfig();
			obj.readBytesFull(stream);
			gActivityBoxKeyMergeDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityBoxMain
	/// </summary>
	protected virtual void readActivityBoxMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityBoxMainDic=new IntObjectMap<GActivityBoxMainConfig>(num);

		GActivityBoxMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityBoxMainConfig();
			obj.readBytesFull(stream);
			gActivityBoxMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityBuildingItemPreSale
	/// </summary>
	protected virtual void readActivityBuildingItemPreSale(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityBuildingItemPreSaleDic=new IntObjectMap<GActivityBuildingItemPreSaleConfig>(num);

		GActivityBuildingItemPreSaleConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityBuildingItemPreSaleConfig();
			obj.readBytesFull(stream);
			gActivityBuildingItemPreSaleDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityDailyChallenge
	/// </summary>
	protected virtual void readActivityDailyChallenge(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityDailyChallengeDic=new IntObjectMap<GActivityDailyChallengeConfig>(num);

		GActivityDailyChallengeConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityDailyChallengeConfig();
			obj.readBytesFull(stream);
			gActivityDailyChallengeDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityDailyChallengeShop
	/// </summary>
	protected virtual void readActivityDailyChallengeShop(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityDailyChallengeShopDic=new IntObjectMap<GActivityDailyChallengeShopConfig>(num);

		GActivityDailyChallengeShopConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityDailyChallengeShopConfig();
			obj.readBytesFull(stream);
			gActivityDailyChallengeShopDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityDotsBoxes
	/// </summary>
	protected virtual void readActivityDotsBoxes(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityDotsBoxesDic=new IntObjectMap<GActivityDotsBoxesConfig>(num);

		GActivityDotsBoxesConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityDotsBoxesConfig();
			obj.readBytesFull(stream);
			gActivityDotsBoxesDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityGiftShow
	/// </summary>
	protected virtual void readActivityGiftShow(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityGiftShowDic=new IntObjectMap<GActivityGiftShowConfig>(num);

		GActivityGiftShowConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityGiftShowConfig();
			obj.readBytesFull(stream);
			gActivityGiftShowDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityGolf
	/// </summary>
	protected virtual void readActivityGolf(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityGolfDic=new LongObjectMap<GActivityGolfConfig>(num);

		GActivityGolfConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityGolfConfig();
			obj.readBytesFull(stream);
			gActivityGolfDic.put((long)obj.index<<32 | (uint)obj.step,obj);
		}
	}

	/// <summary>
	/// 读取gActivityGrandReward
	/// </summary>
	protected virtual void readActivityGrandReward(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityGrandRewardDic=new IntObjectMap<GActivityGrandRewardConfig>(num);

		GActivityGrandRewardConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityGrandRewardConfig();
			obj.readBytesFull(stream);
			gActivityGrandRewardDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityGuessColor
	/// </summary>
	protected virtual void readActivityGuessColor(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityGuessColorDic=new IntObjectMap<GActivityGuessColorConfig>(num);

		GActivityGuessColorConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityGuessColorConfig();
			obj.readBytesFull(stream);
			gActivityGuessColorDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityImageHelp
	/// </summary>
	protected virtual void readActivityImageHelp(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityImageHelpDic=new IntObjectMap<GActivityImageHelpConfig>(num);

		GActivityImageHelpConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityImageHelpConfig();
			obj.readBytesFull(stream);
			gActivityImageHelpDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityInfoList
	/// </summary>
	protected virtual void readActivityInfoList(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityInfoListDic=new IntObjectMap<GActivityInfoListConfig>(num);

		GActivityInfoListConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityInfoListConfig();
			obj.readBytesFull(stream);
			gActivityInfoListDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityKite
	/// </summary>
	protected virtual void readActivityKite(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityKiteDic=new IntObjectMap<GActivityKiteConfig>(num);

		GActivityKiteConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityKiteConfig();
			obj.readBytesFull(stream);
			gActivityKiteDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityLastWin
	/// </summary>
	protected virtual void readActivityLastWin(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityLastWinDic=new IntObjectMap<GActivityLastWinConfig>(num);

		GActivityLastWinConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityLastWinConfig();
			obj.readBytesFull(stream);
			gActivityLastWinDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityLimitTimePassLevel
	/// </summary>
	protected virtual void readActivityLimitTimePassLevel(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityLimitTimePassLevelDic=new LongObjectMap<GActivityLimitTimePassLevelConfig>(num);

		GActivityLimitTimePassLevelConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityLimitTimePassLevelConfig();
			obj.readBytesFull(stream);
			gActivityLimitTimePassLevelDic.put((long)obj.index<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityNewTower
	/// </summary>
	protected virtual void readActivityNewTower(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityNewTowerDic=new IntObjectMap<GActivityNewTowerConfig>(num);

		GActivityNewTowerConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityNewTowerConfig();
			obj.readBytesFull(stream);
			gActivityNewTowerDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityNotice
	/// </summary>
	protected virtual void readActivityNotice(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityNoticeDic=new IntObjectMap<GActivityNoticeConfig>(num);

		GActivityNoticeConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityNoticeConfig();
			obj.readBytesFull(stream);
			gActivityNoticeDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityPVPCampInfo
	/// </summary>
	protected virtual void readActivityPVPCampInfo(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityPVPCampInfoDic=new IntObjectMap<GActivityPVPCampInfoConfig>(num);

		GActivityPVPCampInfoConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityPVPCampInfoConfig();
			obj.readBytesFull(stream);
			gActivityPVPCampInfoDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityRadarExchange
	/// </summary>
	protected virtual void readActivityRadarExchange(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityRadarExchangeDic=new IntObjectMap<GActivityRadarExchangeConfig>(num);

		GActivityRadarExchangeConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityRadarExchangeConfig();
			obj.readBytesFull(stream);
			gActivityRadarExchangeDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityRadarIdentity
	/// </summary>
	protected virtual void readActivityRadarIdentity(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityRadarIdentityDic=new IntObjectMap<GActivityRadarIdentityConfig>(num);

		GActivityRadarIdentityConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityRadarIdentityConfig();
			obj.readBytesFull(stream);
			gActivityRadarIdentityDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityReturnEncore
	/// </summary>
	protected virtual void readActivityReturnEncore(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityReturnEncoreDic=new IntObjectMap<GActivityReturnEncoreConfig>(num);

		GActivityReturnEncoreConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityReturnEncoreConfig();
			obj.readBytesFull(stream);
			gActivityReturnEncoreDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityShake
	/// </summary>
	protected virtual void readActivityShake(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityShakeDic=new IntObjectMap<GActivityShakeConfig>(num);

		GActivityShakeConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityShakeConfig();
			obj.readBytesFull(stream);
			gActivityShakeDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityShop
	/// </summary>
	protected virtual void readActivityShop(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityShopDic=new IntObjectMap<GActivityShopConfig>(num);

		GActivityShopConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityShopConfig();
			obj.readBytesFull(stream);
			gActivityShopDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityStreakFeed
	/// </summary>
	protected virtual void readActivityStreakFeed(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityStreakFeedDic=new IntObjectMap<GActivityStreakFeedConfig>(num);

		GActivityStreakFeedConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityStreakFeedConfig();
			obj.readBytesFull(stream);
			gActivityStreakFeedDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityTaskItem
	/// </summary>
	protected virtual void readActivityTaskItem(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityTaskItemDic=new LongObjectMap<GActivityTaskItemConfig>(num);

		GActivityTaskItemConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityTaskItemConfig();
			obj.readBytesFull(stream);
			gActivityTaskItemDic.put((long)obj.functionId<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityTaskMain
	/// </summary>
	protected virtual void readActivityTaskMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityTaskMainDic=new IntObjectMap<GActivityTaskMainConfig>(num);

		GActivityTaskMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityTaskMainConfig();
			obj.readBytesFull(stream);
			gActivityTaskMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityTaskSubItem
	/// </summary>
	protected virtual void readActivityTaskSubItem(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityTaskSubItemDic=new LongObjectMap<GActivityTaskSubItemConfig>(num);

		GActivityTaskSubItemConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityTaskSubItemConfig();
			obj.readBytesFull(stream);
			gActivityTaskSubItemDic.put((long)obj.parentId<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityTiggerSlots
	/// </summary>
	protected virtual void readActivityTiggerSlots(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityTiggerSlotsDic=new IntObjectMap<GActivityTiggerSlotsConfig>(num);

		GActivityTiggerSlotsConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityTiggerSlotsConfig();
			obj.readBytesFull(stream);
			gActivityTiggerSlotsDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityTower
	/// </summary>
	protected virtual void readActivityTower(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityTowerDic=new IntObjectMap<GActivityTowerConfig>(num);

		GActivityTowerConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityTowerConfig();
			obj.readBytesFull(stream);
			gActivityTowerDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gActivityTreasureHunt
	/// </summary>
	protected virtual void readActivityTreasureHunt(BytesReadStream stream)
	{
		int num=stream.readLen();

		gActivityTreasureHuntDic=new IntObjectMap<GActivityTreasureHuntConfig>(num);

		GActivityTreasureHuntConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GActivityTreasureHuntConfig();
			obj.readBytesFull(stream);
			gActivityTreasureHuntDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gAdCampaignKeyword
	/// </summary>
	protected virtual void readAdCampaignKeyword(BytesReadStream stream)
	{
		int num=stream.readLen();
		int len=stream.readLen();

		gAdCampaignKeywordDic=new GAdCampaignKeywordConfig[len];

		GAdCampaignKeywordConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GAdCampaignKeywordConfig();
			obj.readBytesFull(stream);
			gAdCampaignKeywordDic[obj.id]=obj;
		}
	}

	/// <summary>
	/// 读取gAdventureCollectItem
	/// </summary>
	protected virtual void readAdventureCollectItem(BytesReadStream stream)
	{
		int num=stream.readLen();

		gAdventureCollectItemDic=new IntObjectMap<GAdventureCollectItemConfig>(num);

		GAdventureCollectItemConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GAdventureCollectItemConfig();
			obj.readBytesFull(stream);
			gAdventureCollectItemDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gAdventureDailyTask
	/// </summary>
	protected virtual void readAdventureDailyTask(BytesReadStream stream)
	{
		int num=stream.readLen();

		gAdventureDailyTaskDic=new IntObjectMap<GAdventureDailyTaskConfig>(num);

		GAdventureDailyTaskConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GAdventureDailyTaskConfig();
			obj.readBytesFull(stream);
			gAdventureDailyTaskDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gAdventureEnergyShop
	/// </summary>
	protected virtual void readAdventureEnergyShop(BytesReadStream stream)
	{
		int num=stream.readLen();

		gAdventureEnergyShopDic=new IntObjectMap<GAdventureEnergyShopConfig>(num);

		GAdventureEnergyShopConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GAdventureEnergyShopConfig();
			obj.readBytesFull(stream);
			gAdventureEnergyShopDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gAdventureInitController
	/// </summary>
	protected virtual void readAdventureInitController(BytesReadStream stream)
	{
		int num=stream.readLen();

		gAdventureInitControllerDic=new IntObjectMap<GAdventureInitControllerConfig>(num);

		GAdventureInitControllerConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GAdventureInitControllerConfig();
			obj.readBytesFull(stream);
			gAdventureInitControllerDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gAdventureItem
	/// </summary>
	protected virtual void readAdventureItem(BytesReadStream stream)
	{
		int num=stream.readLen();

		gAdventureItemDic=new IntObjectMap<GAdventureItemConfig>(num);

		GAdventureItemConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GAdventureItemConfig();
			obj.readBytesFull(stream);
			gAdventureItemDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gAdventureMain
	/// </summary>
	protected virtual void readAdventureMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gAdventureMainDic=new IntObjectMap<GAdventureMainConfig>(num);

		GAdventureMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GAdventureMainConfig();
			obj.readBytesFull(stream);
			gAdventureMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gAdventureTask
	/// </summary>
	protected virtual void readAdventureTask(BytesReadStream stream)
	{
		int num=stream.readLen();

		gAdventureTaskDic=new IntObjectMap<GAdventureTaskConfig>(num);

		GAdventureTaskConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GAdventureTaskConfig();
			obj.readBytesFull(stream);
			gAdventureTaskDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gAirBalloonMain
	/// </summary>
	protected virtual void readAirBalloonMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gAirBalloonMainDic=new IntObjectMap<GAirBalloonMainConfig>(num);

		GAirBalloonMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GAirBalloonMainConfig();
			obj.readBytesFull(stream);
			gAirBalloonMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gAirBalloonStage
	/// </summary>
	protected virtual void readAirBalloonStage(BytesReadStream stream)
	{
		int num=stream.readLen();

		gAirBalloonStageDic=new LongObjectMap<GAirBalloonStageConfig>(num);

		GAirBalloonStageConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GAirBalloonStageConfig();
			obj.readBytesFull(stream);
			gAirBalloonStageDic.put((long)obj.functionId<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gAudio
	/// </summary>
	protected virtual void readAudio(BytesReadStream stream)
	{
		int num=stream.readLen();

		gAudioDic=new SMap<string,GAudioConfig>(num);

		GAudioConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GAudioConfig();
			obj.readBytesFull(stream);
			gAudioDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gAutoBundle
	/// </summary>
	protected virtual void readAutoBundle(BytesReadStream stream)
	{
		int num=stream.readLen();

		gAutoBundleDic=new IntObjectMap<GAutoBundleConfig>(num);

		GAutoBundleConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GAutoBundleConfig();
			obj.readBytesFull(stream);
			gAutoBundleDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBattlePassMain
	/// </summary>
	protected virtual void readBattlePassMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBattlePassMainDic=new IntObjectMap<GBattlePassMainConfig>(num);

		GBattlePassMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBattlePassMainConfig();
			obj.readBytesFull(stream);
			gBattlePassMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBattlePassNewMain
	/// </summary>
	protected virtual void readBattlePassNewMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBattlePassNewMainDic=new IntObjectMap<GBattlePassNewMainConfig>(num);

		GBattlePassNewMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBattlePassNewMainConfig();
			obj.readBytesFull(stream);
			gBattlePassNewMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBattlePassNewStageReward
	/// </summary>
	protected virtual void readBattlePassNewStageReward(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBattlePassNewStageRewardDic=new IntObjectMap<GBattlePassNewStageRewardConfig>(num);

		GBattlePassNewStageRewardConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBattlePassNewStageRewardConfig();
			obj.readBytesFull(stream);
			gBattlePassNewStageRewardDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBattlePassProLayer
	/// </summary>
	protected virtual void readBattlePassProLayer(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBattlePassProLayerDic=new LongObjectMap<GBattlePassProLayerConfig>(num);

		GBattlePassProLayerConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBattlePassProLayerConfig();
			obj.readBytesFull(stream);
			gBattlePassProLayerDic.put((long)obj.functionId<<32 | (uint)obj.layer,obj);
		}
	}

	/// <summary>
	/// 读取gBattlePassProMain
	/// </summary>
	protected virtual void readBattlePassProMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBattlePassProMainDic=new IntObjectMap<GBattlePassProMainConfig>(num);

		GBattlePassProMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBattlePassProMainConfig();
			obj.readBytesFull(stream);
			gBattlePassProMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBattlePassProStageReward
	/// </summary>
	protected virtual void readBattlePassProStageReward(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBattlePassProStageRewardDic=new IntObjectMap<GBattlePassProStageRewardConfig>(num);

		GBattlePassProStageRewardConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBattlePassProStageRewardConfig();
			obj.readBytesFull(stream);
			gBattlePassProStageRewardDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBattlePassStageReward
	/// </summary>
	protected virtual void readBattlePassStageReward(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBattlePassStageRewardDic=new IntObjectMap<GBattlePassStageRewardConfig>(num);

		GBattlePassStageRewardConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBattlePassStageRewardConfig();
			obj.readBytesFull(stream);
			gBattlePassStageRewardDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBeatBoss
	/// </summary>
	protected virtual void readBeatBoss(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBeatBossDic=new LongObjectMap<GBeatBossConfig>(num);

		GBeatBossConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBeatBossConfig();
			obj.readBytesFull(stream);
			gBeatBossDic.put((long)obj.id<<32 | (uint)obj.bloodLv,obj);
		}
	}

	/// <summary>
	/// 读取gBeatBossMain
	/// </summary>
	protected virtual void readBeatBossMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBeatBossMainDic=new IntObjectMap<GBeatBossMainConfig>(num);

		GBeatBossMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBeatBossMainConfig();
			obj.readBytesFull(stream);
			gBeatBossMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBingoGold
	/// </summary>
	protected virtual void readBingoGold(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBingoGoldDic=new IntObjectMap<GBingoGoldConfig>(num);

		GBingoGoldConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBingoGoldConfig();
			obj.readBytesFull(stream);
			gBingoGoldDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBingoMain
	/// </summary>
	protected virtual void readBingoMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBingoMainDic=new IntObjectMap<GBingoMainConfig>(num);

		GBingoMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBingoMainConfig();
			obj.readBytesFull(stream);
			gBingoMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBlockColor
	/// </summary>
	protected virtual void readBlockColor(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBlockColorDic=new IntObjectMap<GBlockColorConfig>(num);

		GBlockColorConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBlockColorConfig();
			obj.readBytesFull(stream);
			gBlockColorDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBlockLevel
	/// </summary>
	protected virtual void readBlockLevel(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBlockLevelDic=new LongObjectMap<GBlockLevelConfig>(num);

		GBlockLevelConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBlockLevelConfig();
			obj.readBytesFull(stream);
			gBlockLevelDic.put((long)obj.functionId<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBlockMain
	/// </summary>
	protected virtual void readBlockMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBlockMainDic=new IntObjectMap<GBlockMainConfig>(num);

		GBlockMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBlockMainConfig();
			obj.readBytesFull(stream);
			gBlockMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBlockMainSheet
	/// </summary>
	protected virtual void readBlockMainSheet(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBlockMainSheetDic=new IntObjectMap<GBlockMainSheetConfig>(num);

		GBlockMainSheetConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBlockMainSheetConfig();
			obj.readBytesFull(stream);
			gBlockMainSheetDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBoardGame
	/// </summary>
	protected virtual void readBoardGame(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBoardGameDic=new IntObjectMap<GBoardGameConfig>(num);

		GBoardGameConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBoardGameConfig();
			obj.readBytesFull(stream);
			gBoardGameDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBoardGameReward
	/// </summary>
	protected virtual void readBoardGameReward(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBoardGameRewardDic=new LongObjectMap<GBoardGameRewardConfig>(num);

		GBoardGameRewardConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBoardGameRewardConfig();
			obj.readBytesFull(stream);
			gBoardGameRewardDic.put((long)obj.functionID<<32 | (long)(ushort)obj.level<<16 | (ushort)obj.type,obj);
		}
	}

	/// <summary>
	/// 读取gBoxCollectBox
	/// </summary>
	protected virtual void readBoxCollectBox(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBoxCollectBoxDic=new LongObjectMap<GBoxCollectBoxConfig>(num);

		GBoxCollectBoxConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBoxCollectBoxConfig();
			obj.readBytesFull(stream);
			gBoxCollectBoxDic.put((long)obj.functionId<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBoxCollectDropScript
	/// </summary>
	protected virtual void readBoxCollectDropScript(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBoxCollectDropScriptDic=new IntObjectMap<GBoxCollectDropScriptConfig>(num);

		GBoxCollectDropScriptConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBoxCollectDropScriptConfig();
			obj.readBytesFull(stream);
			gBoxCollectDropScriptDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBoxCollectMain
	/// </summary>
	protected virtual void readBoxCollectMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBoxCollectMainDic=new IntObjectMap<GBoxCollectMainConfig>(num);

		GBoxCollectMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBoxCollectMainConfig();
			obj.readBytesFull(stream);
			gBoxCollectMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBuffActivityItem
	/// </summary>
	protected virtual void readBuffActivityItem(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBuffActivityItemDic=new IntObjectMap<GBuffActivityItemConfig>(num);

		GBuffActivityItemConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBuffActivityItemConfig();
			obj.readBytesFull(stream);
			gBuffActivityItemDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBuffActivityMain
	/// </summary>
	protected virtual void readBuffActivityMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBuffActivityMainDic=new IntObjectMap<GBuffActivityMainConfig>(num);

		GBuffActivityMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBuffActivityMainConfig();
			obj.readBytesFull(stream);
			gBuffActivityMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBuffDiscountConfig
	/// </summary>
	protected virtual void readBuffDiscountConfig(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBuffDiscountConfigDic=new IntObjectMap<GBuffDiscountConfigConfig>(num);

		GBuffDiscountConfigConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBuffDiscountConfigConfig();
			obj.readBytesFull(stream);
			gBuffDiscountConfigDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBuildingAnim
	/// </summary>
	protected virtual void readBuildingAnim(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBuildingAnimDic=new IntObjectMap<GBuildingAnimConfig>(num);

		GBuildingAnimConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBuildingAnimConfig();
			obj.readBytesFull(stream);
			gBuildingAnimDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBuildingBlock
	/// </summary>
	protected virtual void readBuildingBlock(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBuildingBlockDic=new IntObjectMap<GBuildingBlockConfig>(num);

		GBuildingBlockConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBuildingBlockConfig();
			obj.readBytesFull(stream);
			gBuildingBlockDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBuildingBranchTask
	/// </summary>
	protected virtual void readBuildingBranchTask(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBuildingBranchTaskDic=new LongObjectMap<GBuildingBranchTaskConfig>(num);

		GBuildingBranchTaskConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBuildingBranchTaskConfig();
			obj.readBytesFull(stream);
			gBuildingBranchTaskDic.put((long)obj.id<<32 | (uint)obj.index,obj);
		}
	}

	/// <summary>
	/// 读取gBuildingClearAnim
	/// </summary>
	protected virtual void readBuildingClearAnim(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBuildingClearAnimDic=new IntObjectMap<GBuildingClearAnimConfig>(num);

		GBuildingClearAnimConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBuildingClearAnimConfig();
			obj.readBytesFull(stream);
			gBuildingClearAnimDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBuildingCollectionItem
	/// </summary>
	protected virtual void readBuildingCollectionItem(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBuildingCollectionItemDic=new IntObjectMap<GBuildingCollectionItemConfig>(num);

		GBuildingCollectionItemConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBuildingCollectionItemConfig();
			obj.readBytesFull(stream);
			gBuildingCollectionItemDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBuildingDlcInitController
	/// </summary>
	protected virtual void readBuildingDlcInitController(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBuildingDlcInitControllerDic=new LongObjectMap<GBuildingDlcInitControllerConfig>(num);

		GBuildingDlcInitControllerConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBuildingDlcInitControllerConfig();
			obj.readBytesFull(stream);
			gBuildingDlcInitControllerDic.put((long)obj.id<<32 | (uint)obj.progress,obj);
		}
	}

	/// <summary>
	/// 读取gBuildingDlcInitData
	/// </summary>
	protected virtual void readBuildingDlcInitData(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBuildingDlcInitDataDic=new IntObjectMap<GBuildingDlcInitDataConfig>(num);

		GBuildingDlcInitDataConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBuildingDlcInitDataConfig();
			obj.readBytesFull(stream);
			gBuildingDlcInitDataDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBuildingDlcTask
	/// </summary>
	protected virtual void readBuildingDlcTask(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBuildingDlcTaskDic=new IntObjectMap<GBuildingDlcTaskConfig>(num);

		GBuildingDlcTaskConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBuildingDlcTaskConfig();
			obj.readBytesFull(stream);
			gBuildingDlcTaskDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBuildingGiftCameraPos
	/// </summary>
	protected virtual void readBuildingGiftCameraPos(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBuildingGiftCameraPosDic=new IntObjectMap<GBuildingGiftCameraPosConfig>(num);

		GBuildingGiftCameraPosConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBuildingGiftCameraPosConfig();
			obj.readBytesFull(stream);
			gBuildingGiftCameraPosDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBuildingGroupSkin
	/// </summary>
	protected virtual void readBuildingGroupSkin(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBuildingGroupSkinDic=new IntObjectMap<GBuildingGroupSkinConfig>(num);

		GBuildingGroupSkinConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBuildingGroupSkinConfig();
			obj.readBytesFull(stream);
			gBuildingGroupSkinDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBuildingGroupSkinMain
	/// </summary>
	protected virtual void readBuildingGroupSkinMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBuildingGroupSkinMainDic=new IntObjectMap<GBuildingGroupSkinMainConfig>(num);

		GBuildingGroupSkinMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBuildingGroupSkinMainConfig();
			obj.readBytesFull(stream);
			gBuildingGroupSkinMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBuildingInitController
	/// </summary>
	protected virtual void readBuildingInitController(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBuildingInitControllerDic=new LongObjectMap<GBuildingInitControllerConfig>(num);

		GBuildingInitControllerConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBuildingInitControllerConfig();
			obj.readBytesFull(stream);
			gBuildingInitControllerDic.put((long)obj.id<<32 | (uint)obj.progress,obj);
		}
	}

	/// <summary>
	/// 读取gBuildingInitData
	/// </summary>
	protected virtual void readBuildingInitData(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBuildingInitDataDic=new IntObjectMap<GBuildingInitDataConfig>(num);

		GBuildingInitDataConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBuildingInitDataConfig();
			obj.readBytesFull(stream);
			gBuildingInitDataDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBuildingInitSubMapController
	/// </summary>
	protected virtual void readBuildingInitSubMapController(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBuildingInitSubMapControllerDic=new LongObjectMap<GBuildingInitSubMapControllerConfig>(num);

		GBuildingInitSubMapControllerConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBuildingInitSubMapControllerConfig();
			obj.readBytesFull(stream);
			gBuildingInitSubMapControllerDic.put((long)obj.id<<32 | (uint)obj.progress,obj);
		}
	}

	/// <summary>
	/// 读取gBuildingItem
	/// </summary>
	protected virtual void readBuildingItem(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBuildingItemDic=new IntObjectMap<GBuildingItemConfig>(num);

		GBuildingItemConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBuildingItemConfig();
			obj.readBytesFull(stream);
			gBuildingItemDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBuildingItemGroup
	/// </summary>
	protected virtual void readBuildingItemGroup(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBuildingItemGroupDic=new LongObjectMap<GBuildingItemGroupConfig>(num);

		GBuildingItemGroupConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBuildingItemGroupConfig();
			obj.readBytesFull(stream);
			gBuildingItemGroupDic.put((long)obj.buildingID<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBuildingItemSkin
	/// </summary>
	protected virtual void readBuildingItemSkin(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBuildingItemSkinDic=new IntObjectMap<GBuildingItemSkinConfig>(num);

		GBuildingItemSkinConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBuildingItemSkinConfig();
			obj.readBytesFull(stream);
			gBuildingItemSkinDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBuildingItemSuitIncome
	/// </summary>
	protected virtual void readBuildingItemSuitIncome(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBuildingItemSuitIncomeDic=new LongObjectMap<GBuildingItemSuitIncomeConfig>(num);

		GBuildingItemSuitIncomeConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBuildingItemSuitIncomeConfig();
			obj.readBytesFull(stream);
			gBuildingItemSuitIncomeDic.put((long)obj.buildID<<32 | (uint)obj.index,obj);
		}
	}

	/// <summary>
	/// 读取gBuildingMain
	/// </summary>
	protected virtual void readBuildingMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBuildingMainDic=new IntObjectMap<GBuildingMainConfig>(num);

		GBuildingMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBuildingMainConfig();
			obj.readBytesFull(stream);
			gBuildingMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBuildingSpeak
	/// </summary>
	protected virtual void readBuildingSpeak(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBuildingSpeakDic=new IntObjectMap<GBuildingSpeakConfig>(num);

		GBuildingSpeakConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBuildingSpeakConfig();
			obj.readBytesFull(stream);
			gBuildingSpeakDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBuildingSubMapMain
	/// </summary>
	protected virtual void readBuildingSubMapMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBuildingSubMapMainDic=new IntObjectMap<GBuildingSubMapMainConfig>(num);

		GBuildingSubMapMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBuildingSubMapMainConfig();
			obj.readBytesFull(stream);
			gBuildingSubMapMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBuildingTaskAction
	/// </summary>
	protected virtual void readBuildingTaskAction(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBuildingTaskActionDic=new LongObjectMap<GBuildingTaskActionConfig>(num);

		GBuildingTaskActionConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBuildingTaskActionConfig();
			obj.readBytesFull(stream);
			gBuildingTaskActionDic.put((long)obj.id<<32 | (uint)obj.index,obj);
		}
	}

	/// <summary>
	/// 读取gBuildingTask
	/// </summary>
	protected virtual void readBuildingTask(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBuildingTaskDic=new IntObjectMap<GBuildingTaskConfig>(num);

		GBuildingTaskConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBuildingTaskConfig();
			obj.readBytesFull(stream);
			gBuildingTaskDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBuildingTaskStage
	/// </summary>
	protected virtual void readBuildingTaskStage(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBuildingTaskStageDic=new IntObjectMap<GBuildingTaskStageConfig>(num);

		GBuildingTaskStageConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBuildingTaskStageConfig();
			obj.readBytesFull(stream);
			gBuildingTaskStageDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBundle
	/// </summary>
	protected virtual void readBundle(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBundleDic=new IntObjectMap<GBundleConfig>(num);

		GBundleConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBundleConfig();
			obj.readBytesFull(stream);
			gBundleDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gBundleHotfixTrigger
	/// </summary>
	protected virtual void readBundleHotfixTrigger(BytesReadStream stream)
	{
		int num=stream.readLen();

		gBundleHotfixTriggerDic=new IntObjectMap<GBundleHotfixTriggerConfig>(num);

		GBundleHotfixTriggerConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GBundleHotfixTriggerConfig();
			obj.readBytesFull(stream);
			gBundleHotfixTriggerDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gCardCollectCard
	/// </summary>
	protected virtual void readCardCollectCard(BytesReadStream stream)
	{
		int num=stream.readLen();

		gCardCollectCardDic=new LongObjectMap<GCardCollectCardConfig>(num);

		GCardCollectCardConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GCardCollectCardConfig();
			obj.readBytesFull(stream);
			gCardCollectCardDic.put((long)obj.topicId<<32 | (uint)obj.cardId,obj);
		}
	}

	/// <summary>
	/// 读取gCardCollectCardPack
	/// </summary>
	protected virtual void readCardCollectCardPack(BytesReadStream stream)
	{
		int num=stream.readLen();

		gCardCollectCardPackDic=new IntObjectMap<GCardCollectCardPackConfig>(num);

		GCardCollectCardPackConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GCardCollectCardPackConfig();
			obj.readBytesFull(stream);
			gCardCollectCardPackDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gCardCollectMain
	/// </summary>
	protected virtual void readCardCollectMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gCardCollectMainDic=new IntObjectMap<GCardCollectMainConfig>(num);

		GCardCollectMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GCardCollectMainConfig();
			obj.readBytesFull(stream);
			gCardCollectMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gCardCollectScript
	/// </summary>
	protected virtual void readCardCollectScript(BytesReadStream stream)
	{
		int num=stream.readLen();

		gCardCollectScriptDic=new IntObjectMap<GCardCollectScriptConfig>(num);

		GCardCollectScriptConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GCardCollectScriptConfig();
			obj.readBytesFull(stream);
			gCardCollectScriptDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gCardCollectTopic
	/// </summary>
	protected virtual void readCardCollectTopic(BytesReadStream stream)
	{
		int num=stream.readLen();

		gCardCollectTopicDic=new IntObjectMap<GCardCollectTopicConfig>(num);

		GCardCollectTopicConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GCardCollectTopicConfig();
			obj.readBytesFull(stream);
			gCardCollectTopicDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gCardRandomRewardNode
	/// </summary>
	protected virtual void readCardRandomRewardNode(BytesReadStream stream)
	{
		int num=stream.readLen();

		gCardRandomRewardNodeDic=new IntObjectMap<GCardRandomRewardNodeConfig>(num);

		GCardRandomRewardNodeConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GCardRandomRewardNodeConfig();
			obj.readBytesFull(stream);
			gCardRandomRewardNodeDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gCardRandomRewardNodeEvent
	/// </summary>
	protected virtual void readCardRandomRewardNodeEvent(BytesReadStream stream)
	{
		int num=stream.readLen();

		gCardRandomRewardNodeEventDic=new IntObjectMap<GCardRandomRewardNodeEventConfig>(num);

		GCardRandomRewardNodeEventConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GCardRandomRewardNodeEventConfig();
			obj.readBytesFull(stream);
			gCardRandomRewardNodeEventDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gCardSuit
	/// </summary>
	protected virtual void readCardSuit(BytesReadStream stream)
	{
		int num=stream.readLen();

		gCardSuitDic=new IntObjectMap<GCardSuitConfig>(num);

		GCardSuitConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GCardSuitConfig();
			obj.readBytesFull(stream);
			gCardSuitDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gChangeRoleNameCost
	/// </summary>
	protected virtual void readChangeRoleNameCost(BytesReadStream stream)
	{
		int num=stream.readLen();

		gChangeRoleNameCostDic=new IntObjectMap<GChangeRoleNameCostConfig>(num);

		GChangeRoleNameCostConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GChangeRoleNameCostConfig();
			obj.readBytesFull(stream);
			gChangeRoleNameCostDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gChargeRemarkKey
	/// </summary>
	protected virtual void readChargeRemarkKey(BytesReadStream stream)
	{
		int num=stream.readLen();

		gChargeRemarkKeyDic=new IntObjectMap<GChargeRemarkKeyConfig>(num);

		GChargeRemarkKeyConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GChargeRemarkKeyConfig();
			obj.readBytesFull(stream);
			gChargeRemarkKeyDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gClaspsRingLevel
	/// </summary>
	protected virtual void readClaspsRingLevel(BytesReadStream stream)
	{
		int num=stream.readLen();

		gClaspsRingLevelDic=new IntObjectMap<GClaspsRingLevelConfig>(num);

		GClaspsRingLevelConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GClaspsRingLevelConfig();
			obj.readBytesFull(stream);
			gClaspsRingLevelDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gClientLogInfo
	/// </summary>
	protected virtual void readClientLogInfo(BytesReadStream stream)
	{
		int num=stream.readLen();

		gClientLogInfoDic=new IntObjectMap<GClientLogInfoConfig>(num);

		GClientLogInfoConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GClientLogInfoConfig();
			obj.readBytesFull(stream);
			gClientLogInfoDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gCoinShop
	/// </summary>
	protected virtual void readCoinShop(BytesReadStream stream)
	{
		int num=stream.readLen();

		gCoinShopDic=new IntObjectMap<GCoinShopConfig>(num);

		GCoinShopConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GCoinShopConfig();
			obj.readBytesFull(stream);
			gCoinShopDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gCoinShopProp
	/// </summary>
	protected virtual void readCoinShopProp(BytesReadStream stream)
	{
		int num=stream.readLen();

		gCoinShopPropDic=new IntObjectMap<GCoinShopPropConfig>(num);

		GCoinShopPropConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GCoinShopPropConfig();
			obj.readBytesFull(stream);
			gCoinShopPropDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gColoredEggs
	/// </summary>
	protected virtual void readColoredEggs(BytesReadStream stream)
	{
		int num=stream.readLen();

		gColoredEggsDic=new IntObjectMap<GColoredEggsConfig>(num);

		GColoredEggsConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GColoredEggsConfig();
			obj.readBytesFull(stream);
			gColoredEggsDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gColoredEggsPositionInfo
	/// </summary>
	protected virtual void readColoredEggsPositionInfo(BytesReadStream stream)
	{
		int num=stream.readLen();

		gColoredEggsPositionInfoDic=new IntObjectMap<GColoredEggsPositionInfoConfig>(num);

		GColoredEggsPositionInfoConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GColoredEggsPositionInfoConfig();
			obj.readBytesFull(stream);
			gColoredEggsPositionInfoDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gCommonColumn
	/// </summary>
	protected virtual void readCommonColumn(BytesReadStream stream)
	{
		int num=stream.readLen();

		gCommonColumnDic=new IntObjectMap<GCommonColumnConfig>(num);

		GCommonColumnConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GCommonColumnConfig();
			obj.readBytesFull(stream);
			gCommonColumnDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gCommunityActivation
	/// </summary>
	protected virtual void readCommunityActivation(BytesReadStream stream)
	{
		int num=stream.readLen();

		gCommunityActivationDic=new IntObjectMap<GCommunityActivationConfig>(num);

		GCommunityActivationConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GCommunityActivationConfig();
			obj.readBytesFull(stream);
			gCommunityActivationDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gCommunityBadgeBGColor
	/// </summary>
	protected virtual void readCommunityBadgeBGColor(BytesReadStream stream)
	{
		int num=stream.readLen();

		gCommunityBadgeBGColorDic=new IntObjectMap<GCommunityBadgeBGColorConfig>(num);

		GCommunityBadgeBGColorConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GCommunityBadgeBGColorConfig();
			obj.readBytesFull(stream);
			gCommunityBadgeBGColorDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gCommunityBadgeBorder
	/// </summary>
	protected virtual void readCommunityBadgeBorder(BytesReadStream stream)
	{
		int num=stream.readLen();

		gCommunityBadgeBorderDic=new IntObjectMap<GCommunityBadgeBorderConfig>(num);

		GCommunityBadgeBorderConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GCommunityBadgeBorderConfig();
			obj.readBytesFull(stream);
			gCommunityBadgeBorderDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gCommunityBadgeDecor
	/// </summary>
	protected virtual void readCommunityBadgeDecor(BytesReadStream stream)
	{
		int num=stream.readLen();

		gCommunityBadgeDecorDic=new IntObjectMap<GCommunityBadgeDecorConfig>(num);

		GCommunityBadgeDecorConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GCommunityBadgeDecorConfig();
			obj.readBytesFull(stream);
			gCommunityBadgeDecorDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gCommunityBadgeIcon
	/// </summary>
	protected virtual void readCommunityBadgeIcon(BytesReadStream stream)
	{
		int num=stream.readLen();

		gCommunityBadgeIconDic=new IntObjectMap<GCommunityBadgeIconConfig>(num);

		GCommunityBadgeIconConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GCommunityBadgeIconConfig();
			obj.readBytesFull(stream);
			gCommunityBadgeIconDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gCommunity
	/// </summary>
	protected virtual void readCommunity(BytesReadStream stream)
	{
		int num=stream.readLen();

		gCommunityDic=new IntObjectMap<GCommunityConfig>(num);

		GCommunityConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GCommunityConfig();
			obj.readBytesFull(stream);
			gCommunityDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gCommunityMessage
	/// </summary>
	protected virtual void readCommunityMessage(BytesReadStream stream)
	{
		int num=stream.readLen();

		gCommunityMessageDic=new IntObjectMap<GCommunityMessageConfig>(num);

		GCommunityMessageConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GCommunityMessageConfig();
			obj.readBytesFull(stream);
			gCommunityMessageDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gCommunityTask
	/// </summary>
	protected virtual void readCommunityTask(BytesReadStream stream)
	{
		int num=stream.readLen();

		gCommunityTaskDic=new IntObjectMap<GCommunityTaskConfig>(num);

		GCommunityTaskConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GCommunityTaskConfig();
			obj.readBytesFull(stream);
			gCommunityTaskDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gConstellChallenge
	/// </summary>
	protected virtual void readConstellChallenge(BytesReadStream stream)
	{
		int num=stream.readLen();
		int len=stream.readLen();

		gConstellChallengeDic=new GConstellChallengeConfig[len];

		GConstellChallengeConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GConstellChallengeConfig();
			obj.readBytesFull(stream);
			gConstellChallengeDic[obj.id]=obj;
		}
	}

	/// <summary>
	/// 读取gConstellation
	/// </summary>
	protected virtual void readConstellation(BytesReadStream stream)
	{
		int num=stream.readLen();

		gConstellationDic=new IntObjectMap<GConstellationConfig>(num);

		GConstellationConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GConstellationConfig();
			obj.readBytesFull(stream);
			gConstellationDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gContinuousLevelMain
	/// </summary>
	protected virtual void readContinuousLevelMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gContinuousLevelMainDic=new IntObjectMap<GContinuousLevelMainConfig>(num);

		GContinuousLevelMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GContinuousLevelMainConfig();
			obj.readBytesFull(stream);
			gContinuousLevelMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gDanGradingFunctionInfo
	/// </summary>
	protected virtual void readDanGradingFunctionInfo(BytesReadStream stream)
	{
		int num=stream.readLen();

		gDanGradingFunctionInfoDic=new LongObjectMap<GDanGradingFunctionInfoConfig>(num);

		GDanGradingFunctionInfoConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GDanGradingFunctionInfoConfig();
			obj.readBytesFull(stream);
			gDanGradingFunctionInfoDic.put((long)obj.functionId<<32 | (uint)obj.level,obj);
		}
	}

	/// <summary>
	/// 读取gDanGradingInfo
	/// </summary>
	protected virtual void readDanGradingInfo(BytesReadStream stream)
	{
		int num=stream.readLen();

		gDanGradingInfoDic=new IntObjectMap<GDanGradingInfoConfig>(num);

		GDanGradingInfoConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GDanGradingInfoConfig();
			obj.readBytesFull(stream);
			gDanGradingInfoDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gDebrisExchangeShop
	/// </summary>
	protected virtual void readDebrisExchangeShop(BytesReadStream stream)
	{
		int num=stream.readLen();

		gDebrisExchangeShopDic=new IntObjectMap<GDebrisExchangeShopConfig>(num);

		GDebrisExchangeShopConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GDebrisExchangeShopConfig();
			obj.readBytesFull(stream);
			gDebrisExchangeShopDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gDecorateArea
	/// </summary>
	protected virtual void readDecorateArea(BytesReadStream stream)
	{
		int num=stream.readLen();

		gDecorateAreaDic=new IntObjectMap<GDecorateAreaConfig>(num);

		GDecorateAreaConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GDecorateAreaConfig();
			obj.readBytesFull(stream);
			gDecorateAreaDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gDecorateItem
	/// </summary>
	protected virtual void readDecorateItem(BytesReadStream stream)
	{
		int num=stream.readLen();

		gDecorateItemDic=new IntObjectMap<GDecorateItemConfig>(num);

		GDecorateItemConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GDecorateItemConfig();
			obj.readBytesFull(stream);
			gDecorateItemDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gDecorateQuality
	/// </summary>
	protected virtual void readDecorateQuality(BytesReadStream stream)
	{
		int num=stream.readLen();

		gDecorateQualityDic=new IntObjectMap<GDecorateQualityConfig>(num);

		GDecorateQualityConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GDecorateQualityConfig();
			obj.readBytesFull(stream);
			gDecorateQualityDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gDecorateTag
	/// </summary>
	protected virtual void readDecorateTag(BytesReadStream stream)
	{
		int num=stream.readLen();

		gDecorateTagDic=new IntObjectMap<GDecorateTagConfig>(num);

		GDecorateTagConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GDecorateTagConfig();
			obj.readBytesFull(stream);
			gDecorateTagDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gDecorateType
	/// </summary>
	protected virtual void readDecorateType(BytesReadStream stream)
	{
		int num=stream.readLen();

		gDecorateTypeDic=new IntObjectMap<GDecorateTypeConfig>(num);

		GDecorateTypeConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GDecorateTypeConfig();
			obj.readBytesFull(stream);
			gDecorateTypeDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gDegradedGiftPack
	/// </summary>
	protected virtual void readDegradedGiftPack(BytesReadStream stream)
	{
		int num=stream.readLen();

		gDegradedGiftPackDic=new IntObjectMap<GDegradedGiftPackConfig>(num);

		GDegradedGiftPackConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GDegradedGiftPackConfig();
			obj.readBytesFull(stream);
			gDegradedGiftPackDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gDialog
	/// </summary>
	protected virtual void readDialog(BytesReadStream stream)
	{
		int num=stream.readLen();

		gDialogDic=new LongObjectMap<GDialogConfig>(num);

		GDialogConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GDialogConfig();
			obj.readBytesFull(stream);
			gDialogDic.put((long)obj.id<<32 | (uint)obj.index,obj);
		}
	}

	/// <summary>
	/// 读取gDiaryDailyTask
	/// </summary>
	protected virtual void readDiaryDailyTask(BytesReadStream stream)
	{
		int num=stream.readLen();

		gDiaryDailyTaskDic=new IntObjectMap<GDiaryDailyTaskConfig>(num);

		GDiaryDailyTaskConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GDiaryDailyTaskConfig();
			obj.readBytesFull(stream);
			gDiaryDailyTaskDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gDicePkMain
	/// </summary>
	protected virtual void readDicePkMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gDicePkMainDic=new IntObjectMap<GDicePkMainConfig>(num);

		GDicePkMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GDicePkMainConfig();
			obj.readBytesFull(stream);
			gDicePkMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gDinnerPartyMain
	/// </summary>
	protected virtual void readDinnerPartyMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gDinnerPartyMainDic=new IntObjectMap<GDinnerPartyMainConfig>(num);

		GDinnerPartyMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GDinnerPartyMainConfig();
			obj.readBytesFull(stream);
			gDinnerPartyMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gDinnerPartyMergeItem
	/// </summary>
	protected virtual void readDinnerPartyMergeItem(BytesReadStream stream)
	{
		int num=stream.readLen();

		gDinnerPartyMergeItemDic=new IntObjectMap<GDinnerPartyMergeItemConfig>(num);

		GDinnerPartyMergeItemConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GDinnerPartyMergeItemConfig();
			obj.readBytesFull(stream);
			gDinnerPartyMergeItemDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gDinnerPartyMergeMain
	/// </summary>
	protected virtual void readDinnerPartyMergeMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gDinnerPartyMergeMainDic=new IntObjectMap<GDinnerPartyMergeMainConfig>(num);

		GDinnerPartyMergeMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GDinnerPartyMergeMainConfig();
			obj.readBytesFull(stream);
			gDinnerPartyMergeMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gDinnerPartyMergeSack
	/// </summary>
	protected virtual void readDinnerPartyMergeSack(BytesReadStream stream)
	{
		int num=stream.readLen();

		gDinnerPartyMergeSackDic=new IntObjectMap<GDinnerPartyMergeSackConfig>(num);

		GDinnerPartyMergeSackConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GDinnerPartyMergeSackConfig();
			obj.readBytesFull(stream);
			gDinnerPartyMergeSackDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gDinnerPartyMergeTask
	/// </summary>
	protected virtual void readDinnerPartyMergeTask(BytesReadStream stream)
	{
		int num=stream.readLen();

		gDinnerPartyMergeTaskDic=new IntObjectMap<GDinnerPartyMergeTaskConfig>(num);

		GDinnerPartyMergeTaskConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GDinnerPartyMergeTaskConfig();
			obj.readBytesFull(stream);
			gDinnerPartyMergeTaskDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gDinnerPartyTask
	/// </summary>
	protected virtual void readDinnerPartyTask(BytesReadStream stream)
	{
		int num=stream.readLen();

		gDinnerPartyTaskDic=new IntObjectMap<GDinnerPartyTaskConfig>(num);

		GDinnerPartyTaskConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GDinnerPartyTaskConfig();
			obj.readBytesFull(stream);
			gDinnerPartyTaskDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gDiyCollectionBox
	/// </summary>
	protected virtual void readDiyCollectionBox(BytesReadStream stream)
	{
		int num=stream.readLen();

		gDiyCollectionBoxDic=new IntObjectMap<GDiyCollectionBoxConfig>(num);

		GDiyCollectionBoxConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GDiyCollectionBoxConfig();
			obj.readBytesFull(stream);
			gDiyCollectionBoxDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gDiyCollectionItem
	/// </summary>
	protected virtual void readDiyCollectionItem(BytesReadStream stream)
	{
		int num=stream.readLen();

		gDiyCollectionItemDic=new IntObjectMap<GDiyCollectionItemConfig>(num);

		GDiyCollectionItemConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GDiyCollectionItemConfig();
			obj.readBytesFull(stream);
			gDiyCollectionItemDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gDiyCollectionMain
	/// </summary>
	protected virtual void readDiyCollectionMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gDiyCollectionMainDic=new IntObjectMap<GDiyCollectionMainConfig>(num);

		GDiyCollectionMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GDiyCollectionMainConfig();
			obj.readBytesFull(stream);
			gDiyCollectionMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gDlcBuilding
	/// </summary>
	protected virtual void readDlcBuilding(BytesReadStream stream)
	{
		int num=stream.readLen();

		gDlcBuildingDic=new IntObjectMap<GDlcBuildingConfig>(num);

		GDlcBuildingConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GDlcBuildingConfig();
			obj.readBytesFull(stream);
			gDlcBuildingDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gDreamFloristFlower
	/// </summary>
	protected virtual void readDreamFloristFlower(BytesReadStream stream)
	{
		int num=stream.readLen();

		gDreamFloristFlowerDic=new LongObjectMap<GDreamFloristFlowerConfig>(num);

		GDreamFloristFlowerConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GDreamFloristFlowerConfig();
			obj.readBytesFull(stream);
			gDreamFloristFlowerDic.put((long)obj.functionId<<32 | (uint)obj.seedId,obj);
		}
	}

	/// <summary>
	/// 读取gDreamFloristMain
	/// </summary>
	protected virtual void readDreamFloristMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gDreamFloristMainDic=new IntObjectMap<GDreamFloristMainConfig>(num);

		GDreamFloristMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GDreamFloristMainConfig();
			obj.readBytesFull(stream);
			gDreamFloristMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gDreamFloristOrder
	/// </summary>
	protected virtual void readDreamFloristOrder(BytesReadStream stream)
	{
		int num=stream.readLen();

		gDreamFloristOrderDic=new LongObjectMap<GDreamFloristOrderConfig>(num);

		GDreamFloristOrderConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GDreamFloristOrderConfig();
			obj.readBytesFull(stream);
			gDreamFloristOrderDic.put((long)obj.functionId<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gDreamFloristPot
	/// </summary>
	protected virtual void readDreamFloristPot(BytesReadStream stream)
	{
		int num=stream.readLen();

		gDreamFloristPotDic=new IntObjectMap<GDreamFloristPotConfig>(num);

		GDreamFloristPotConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GDreamFloristPotConfig();
			obj.readBytesFull(stream);
			gDreamFloristPotDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gDreamFloristShop
	/// </summary>
	protected virtual void readDreamFloristShop(BytesReadStream stream)
	{
		int num=stream.readLen();

		gDreamFloristShopDic=new IntObjectMap<GDreamFloristShopConfig>(num);

		GDreamFloristShopConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GDreamFloristShopConfig();
			obj.readBytesFull(stream);
			gDreamFloristShopDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gDriftingBottle
	/// </summary>
	protected virtual void readDriftingBottle(BytesReadStream stream)
	{
		int num=stream.readLen();

		gDriftingBottleDic=new IntObjectMap<GDriftingBottleConfig>(num);

		GDriftingBottleConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GDriftingBottleConfig();
			obj.readBytesFull(stream);
			gDriftingBottleDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gDynamicActivityTime
	/// </summary>
	protected virtual void readDynamicActivityTime(BytesReadStream stream)
	{
		int num=stream.readLen();

		gDynamicActivityTimeDic=new IntObjectMap<GDynamicActivityTimeConfig>(num);

		GDynamicActivityTimeConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GDynamicActivityTimeConfig();
			obj.readBytesFull(stream);
			gDynamicActivityTimeDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gEatChickenDanGrading
	/// </summary>
	protected virtual void readEatChickenDanGrading(BytesReadStream stream)
	{
		int num=stream.readLen();

		gEatChickenDanGradingDic=new LongObjectMap<GEatChickenDanGradingConfig>(num);

		GEatChickenDanGradingConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GEatChickenDanGradingConfig();
			obj.readBytesFull(stream);
			gEatChickenDanGradingDic.put((long)obj.functionId<<32 | (uint)obj.danGradingId,obj);
		}
	}

	/// <summary>
	/// 读取gEatChickenMain
	/// </summary>
	protected virtual void readEatChickenMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gEatChickenMainDic=new IntObjectMap<GEatChickenMainConfig>(num);

		GEatChickenMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GEatChickenMainConfig();
			obj.readBytesFull(stream);
			gEatChickenMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gEffect
	/// </summary>
	protected virtual void readEffect(BytesReadStream stream)
	{
		int num=stream.readLen();

		gEffectDic=new IntObjectMap<GEffectConfig>(num);

		GEffectConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GEffectConfig();
			obj.readBytesFull(stream);
			gEffectDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gEmigratedCompetitionGroup
	/// </summary>
	protected virtual void readEmigratedCompetitionGroup(BytesReadStream stream)
	{
		int num=stream.readLen();

		gEmigratedCompetitionGroupDic=new LongObjectMap<GEmigratedCompetitionGroupConfig>(num);

		GEmigratedCompetitionGroupConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GEmigratedCompetitionGroupConfig();
			obj.readBytesFull(stream);
			gEmigratedCompetitionGroupDic.put((long)obj.functionId<<32 | (uint)obj.groupLv,obj);
		}
	}

	/// <summary>
	/// 读取gEmigratedCompetitionMain
	/// </summary>
	protected virtual void readEmigratedCompetitionMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gEmigratedCompetitionMainDic=new IntObjectMap<GEmigratedCompetitionMainConfig>(num);

		GEmigratedCompetitionMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GEmigratedCompetitionMainConfig();
			obj.readBytesFull(stream);
			gEmigratedCompetitionMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gEscapeMain
	/// </summary>
	protected virtual void readEscapeMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gEscapeMainDic=new IntObjectMap<GEscapeMainConfig>(num);

		GEscapeMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GEscapeMainConfig();
			obj.readBytesFull(stream);
			gEscapeMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gEscapePlayerLayer
	/// </summary>
	protected virtual void readEscapePlayerLayer(BytesReadStream stream)
	{
		int num=stream.readLen();

		gEscapePlayerLayerDic=new LongObjectMap<GEscapePlayerLayerConfig>(num);

		GEscapePlayerLayerConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GEscapePlayerLayerConfig();
			obj.readBytesFull(stream);
			gEscapePlayerLayerDic.put((long)obj.funId<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gEscapeStage
	/// </summary>
	protected virtual void readEscapeStage(BytesReadStream stream)
	{
		int num=stream.readLen();

		gEscapeStageDic=new LongObjectMap<GEscapeStageConfig>(num);

		GEscapeStageConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GEscapeStageConfig();
			obj.readBytesFull(stream);
			gEscapeStageDic.put((long)obj.functionId<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gEscapeStageReward
	/// </summary>
	protected virtual void readEscapeStageReward(BytesReadStream stream)
	{
		int num=stream.readLen();

		gEscapeStageRewardDic=new IntObjectMap<GEscapeStageRewardConfig>(num);

		GEscapeStageRewardConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GEscapeStageRewardConfig();
			obj.readBytesFull(stream);
			gEscapeStageRewardDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gExcavateMapItem
	/// </summary>
	protected virtual void readExcavateMapItem(BytesReadStream stream)
	{
		int num=stream.readLen();

		gExcavateMapItemDic=new IntObjectMap<GExcavateMapItemConfig>(num);

		GExcavateMapItemConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GExcavateMapItemConfig();
			obj.readBytesFull(stream);
			gExcavateMapItemDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gExcavateMapLevel
	/// </summary>
	protected virtual void readExcavateMapLevel(BytesReadStream stream)
	{
		int num=stream.readLen();

		gExcavateMapLevelDic=new LongObjectMap<GExcavateMapLevelConfig>(num);

		GExcavateMapLevelConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GExcavateMapLevelConfig();
			obj.readBytesFull(stream);
			gExcavateMapLevelDic.put((long)obj.functionID<<32 | (uint)obj.round,obj);
		}
	}

	/// <summary>
	/// 读取gExcavateMapMain
	/// </summary>
	protected virtual void readExcavateMapMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gExcavateMapMainDic=new IntObjectMap<GExcavateMapMainConfig>(num);

		GExcavateMapMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GExcavateMapMainConfig();
			obj.readBytesFull(stream);
			gExcavateMapMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gExcavateMazeBarrier
	/// </summary>
	protected virtual void readExcavateMazeBarrier(BytesReadStream stream)
	{
		int num=stream.readLen();

		gExcavateMazeBarrierDic=new IntObjectMap<GExcavateMazeBarrierConfig>(num);

		GExcavateMazeBarrierConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GExcavateMazeBarrierConfig();
			obj.readBytesFull(stream);
			gExcavateMazeBarrierDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gExcavateMazeItem
	/// </summary>
	protected virtual void readExcavateMazeItem(BytesReadStream stream)
	{
		int num=stream.readLen();

		gExcavateMazeItemDic=new IntObjectMap<GExcavateMazeItemConfig>(num);

		GExcavateMazeItemConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GExcavateMazeItemConfig();
			obj.readBytesFull(stream);
			gExcavateMazeItemDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gExcavateMazeMain
	/// </summary>
	protected virtual void readExcavateMazeMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gExcavateMazeMainDic=new LongObjectMap<GExcavateMazeMainConfig>(num);

		GExcavateMazeMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GExcavateMazeMainConfig();
			obj.readBytesFull(stream);
			gExcavateMazeMainDic.put((long)obj.abnType<<32 | (uint)obj.functionId,obj);
		}
	}

	/// <summary>
	/// 读取gExcavateMazeProp
	/// </summary>
	protected virtual void readExcavateMazeProp(BytesReadStream stream)
	{
		int num=stream.readLen();

		gExcavateMazePropDic=new IntObjectMap<GExcavateMazePropConfig>(num);

		GExcavateMazePropConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GExcavateMazePropConfig();
			obj.readBytesFull(stream);
			gExcavateMazePropDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gExcavateRewardMain
	/// </summary>
	protected virtual void readExcavateRewardMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gExcavateRewardMainDic=new IntObjectMap<GExcavateRewardMainConfig>(num);

		GExcavateRewardMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GExcavateRewardMainConfig();
			obj.readBytesFull(stream);
			gExcavateRewardMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gFavorType
	/// </summary>
	protected virtual void readFavorType(BytesReadStream stream)
	{
		int num=stream.readLen();

		gFavorTypeDic=new SMap<string,GFavorTypeConfig>(num);

		GFavorTypeConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GFavorTypeConfig();
			obj.readBytesFull(stream);
			gFavorTypeDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gFestivalPackMain
	/// </summary>
	protected virtual void readFestivalPackMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gFestivalPackMainDic=new IntObjectMap<GFestivalPackMainConfig>(num);

		GFestivalPackMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GFestivalPackMainConfig();
			obj.readBytesFull(stream);
			gFestivalPackMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gFishingCollect
	/// </summary>
	protected virtual void readFishingCollect(BytesReadStream stream)
	{
		int num=stream.readLen();

		gFishingCollectDic=new LongObjectMap<GFishingCollectConfig>(num);

		GFishingCollectConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GFishingCollectConfig();
			obj.readBytesFull(stream);
			gFishingCollectDic.put((long)obj.functionId<<32 | (uint)obj.groupId,obj);
		}
	}

	/// <summary>
	/// 读取gFishingFish
	/// </summary>
	protected virtual void readFishingFish(BytesReadStream stream)
	{
		int num=stream.readLen();

		gFishingFishDic=new LongObjectMap<GFishingFishConfig>(num);

		GFishingFishConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GFishingFishConfig();
			obj.readBytesFull(stream);
			gFishingFishDic.put((long)obj.functionId<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gFishingMain
	/// </summary>
	protected virtual void readFishingMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gFishingMainDic=new IntObjectMap<GFishingMainConfig>(num);

		GFishingMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GFishingMainConfig();
			obj.readBytesFull(stream);
			gFishingMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gFishingRate
	/// </summary>
	protected virtual void readFishingRate(BytesReadStream stream)
	{
		int num=stream.readLen();

		gFishingRateDic=new IntObjectMap<GFishingRateConfig>(num);

		GFishingRateConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GFishingRateConfig();
			obj.readBytesFull(stream);
			gFishingRateDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gFishingStage
	/// </summary>
	protected virtual void readFishingStage(BytesReadStream stream)
	{
		int num=stream.readLen();

		gFishingStageDic=new LongObjectMap<GFishingStageConfig>(num);

		GFishingStageConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GFishingStageConfig();
			obj.readBytesFull(stream);
			gFishingStageDic.put((long)obj.functionId<<32 | (uint)obj.stage,obj);
		}
	}

	/// <summary>
	/// 读取gFlopCardsLevel
	/// </summary>
	protected virtual void readFlopCardsLevel(BytesReadStream stream)
	{
		int num=stream.readLen();

		gFlopCardsLevelDic=new IntObjectMap<GFlopCardsLevelConfig>(num);

		GFlopCardsLevelConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GFlopCardsLevelConfig();
			obj.readBytesFull(stream);
			gFlopCardsLevelDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gFlopCardsMain
	/// </summary>
	protected virtual void readFlopCardsMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gFlopCardsMainDic=new IntObjectMap<GFlopCardsMainConfig>(num);

		GFlopCardsMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GFlopCardsMainConfig();
			obj.readBytesFull(stream);
			gFlopCardsMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gFlopCardsResources
	/// </summary>
	protected virtual void readFlopCardsResources(BytesReadStream stream)
	{
		int num=stream.readLen();

		gFlopCardsResourcesDic=new IntObjectMap<GFlopCardsResourcesConfig>(num);

		GFlopCardsResourcesConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GFlopCardsResourcesConfig();
			obj.readBytesFull(stream);
			gFlopCardsResourcesDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gForestAdventureLevel
	/// </summary>
	protected virtual void readForestAdventureLevel(BytesReadStream stream)
	{
		int num=stream.readLen();

		gForestAdventureLevelDic=new IntObjectMap<GForestAdventureLevelConfig>(num);

		GForestAdventureLevelConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GForestAdventureLevelConfig();
			obj.readBytesFull(stream);
			gForestAdventureLevelDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gForestAdventureMain
	/// </summary>
	protected virtual void readForestAdventureMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gForestAdventureMainDic=new IntObjectMap<GForestAdventureMainConfig>(num);

		GForestAdventureMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GForestAdventureMainConfig();
			obj.readBytesFull(stream);
			gForestAdventureMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gFriendMoments
	/// </summary>
	protected virtual void readFriendMoments(BytesReadStream stream)
	{
		int num=stream.readLen();

		gFriendMomentsDic=new IntObjectMap<GFriendMomentsConfig>(num);

		GFriendMomentsConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GFriendMomentsConfig();
			obj.readBytesFull(stream);
			gFriendMomentsDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gFriendMomentsMessage
	/// </summary>
	protected virtual void readFriendMomentsMessage(BytesReadStream stream)
	{
		int num=stream.readLen();

		gFriendMomentsMessageDic=new IntObjectMap<GFriendMomentsMessageConfig>(num);

		GFriendMomentsMessageConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GFriendMomentsMessageConfig();
			obj.readBytesFull(stream);
			gFriendMomentsMessageDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gFruitSlotsInfo
	/// </summary>
	protected virtual void readFruitSlotsInfo(BytesReadStream stream)
	{
		int num=stream.readLen();

		gFruitSlotsInfoDic=new IntObjectMap<GFruitSlotsInfoConfig>(num);

		GFruitSlotsInfoConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GFruitSlotsInfoConfig();
			obj.readBytesFull(stream);
			gFruitSlotsInfoDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gFruitSlotsReward
	/// </summary>
	protected virtual void readFruitSlotsReward(BytesReadStream stream)
	{
		int num=stream.readLen();

		gFruitSlotsRewardDic=new LongObjectMap<GFruitSlotsRewardConfig>(num);

		GFruitSlotsRewardConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GFruitSlotsRewardConfig();
			obj.readBytesFull(stream);
			gFruitSlotsRewardDic.put((long)obj.functionID<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gFunEventItem
	/// </summary>
	protected virtual void readFunEventItem(BytesReadStream stream)
	{
		int num=stream.readLen();

		gFunEventItemDic=new IntObjectMap<GFunEventItemConfig>(num);

		GFunEventItemConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GFunEventItemConfig();
			obj.readBytesFull(stream);
			gFunEventItemDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gFunctionBuilding
	/// </summary>
	protected virtual void readFunctionBuilding(BytesReadStream stream)
	{
		int num=stream.readLen();

		gFunctionBuildingDic=new LongObjectMap<GFunctionBuildingConfig>(num);

		GFunctionBuildingConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GFunctionBuildingConfig();
			obj.readBytesFull(stream);
			gFunctionBuildingDic.put((long)obj.functionId<<32 | (uint)obj.type,obj);
		}
	}

	/// <summary>
	/// 读取gFunctionBuildingGuide
	/// </summary>
	protected virtual void readFunctionBuildingGuide(BytesReadStream stream)
	{
		int num=stream.readLen();

		gFunctionBuildingGuideDic=new IntObjectMap<GFunctionBuildingGuideConfig>(num);

		GFunctionBuildingGuideConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GFunctionBuildingGuideConfig();
			obj.readBytesFull(stream);
			gFunctionBuildingGuideDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gFunctionBuildingLevelGuide
	/// </summary>
	protected virtual void readFunctionBuildingLevelGuide(BytesReadStream stream)
	{
		int num=stream.readLen();

		gFunctionBuildingLevelGuideDic=new IntObjectMap<GFunctionBuildingLevelGuideConfig>(num);

		GFunctionBuildingLevelGuideConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GFunctionBuildingLevelGuideConfig();
			obj.readBytesFull(stream);
			gFunctionBuildingLevelGuideDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gFunctionBuildingLevelUP
	/// </summary>
	protected virtual void readFunctionBuildingLevelUP(BytesReadStream stream)
	{
		int num=stream.readLen();

		gFunctionBuildingLevelUPDic=new LongObjectMap<GFunctionBuildingLevelUPConfig>(num);

		GFunctionBuildingLevelUPConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GFunctionBuildingLevelUPConfig();
			obj.readBytesFull(stream);
			gFunctionBuildingLevelUPDic.put((long)obj.id<<32 | (uint)obj.level,obj);
		}
	}

	/// <summary>
	/// 读取gFunctionDressGroupInLte
	/// </summary>
	protected virtual void readFunctionDressGroupInLte(BytesReadStream stream)
	{
		int num=stream.readLen();

		gFunctionDressGroupInLteDic=new IntObjectMap<GFunctionDressGroupInLteConfig>(num);

		GFunctionDressGroupInLteConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GFunctionDressGroupInLteConfig();
			obj.readBytesFull(stream);
			gFunctionDressGroupInLteDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gFunctionDressInLte
	/// </summary>
	protected virtual void readFunctionDressInLte(BytesReadStream stream)
	{
		int num=stream.readLen();

		gFunctionDressInLteDic=new LongObjectMap<GFunctionDressInLteConfig>(num);

		GFunctionDressInLteConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GFunctionDressInLteConfig();
			obj.readBytesFull(stream);
			gFunctionDressInLteDic.put((long)obj.id<<32 | (uint)obj.level,obj);
		}
	}

	/// <summary>
	/// 读取gGameBigTicketScript
	/// </summary>
	protected virtual void readGameBigTicketScript(BytesReadStream stream)
	{
		int num=stream.readLen();

		gGameBigTicketScriptDic=new IntObjectMap<GGameBigTicketScriptConfig>(num);

		GGameBigTicketScriptConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GGameBigTicketScriptConfig();
			obj.readBytesFull(stream);
			gGameBigTicketScriptDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gGameHelp
	/// </summary>
	protected virtual void readGameHelp(BytesReadStream stream)
	{
		int num=stream.readLen();

		gGameHelpDic=new LongObjectMap<GGameHelpConfig>(num);

		GGameHelpConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GGameHelpConfig();
			obj.readBytesFull(stream);
			gGameHelpDic.put((long)obj.tab<<32 | (uint)obj.index,obj);
		}
	}

	/// <summary>
	/// 读取gGameItemSort
	/// </summary>
	protected virtual void readGameItemSort(BytesReadStream stream)
	{
		int num=stream.readLen();

		gGameItemSortDic=new IntObjectMap<GGameItemSortConfig>(num);

		GGameItemSortConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GGameItemSortConfig();
			obj.readBytesFull(stream);
			gGameItemSortDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gGameLevelAdd5
	/// </summary>
	protected virtual void readGameLevelAdd5(BytesReadStream stream)
	{
		int num=stream.readLen();

		gGameLevelAdd5Dic=new LongObjectMap<GGameLevelAdd5Config>(num);

		GGameLevelAdd5Config obj;

		for(int i=0;i<num;i++)
		{
			obj=new GGameLevelAdd5Config();
			obj.readBytesFull(stream);
			gGameLevelAdd5Dic.put((long)obj.abnType<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gGameLevelAdd5Script
	/// </summary>
	protected virtual void readGameLevelAdd5Script(BytesReadStream stream)
	{
		int num=stream.readLen();

		gGameLevelAdd5ScriptDic=new LongObjectMap<GGameLevelAdd5ScriptConfig>(num);

		GGameLevelAdd5ScriptConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GGameLevelAdd5ScriptConfig();
			obj.readBytesFull(stream);
			gGameLevelAdd5ScriptDic.put((long)obj.abnType<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gGameLevelDrop
	/// </summary>
	protected virtual void readGameLevelDrop(BytesReadStream stream)
	{
		int num=stream.readLen();

		gGameLevelDropDic=new IntObjectMap<GGameLevelDropConfig>(num);

		GGameLevelDropConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GGameLevelDropConfig();
			obj.readBytesFull(stream);
			gGameLevelDropDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gGameLevelDynamic3Condition
	/// </summary>
	protected virtual void readGameLevelDynamic3Condition(BytesReadStream stream)
	{
		int num=stream.readLen();

		gGameLevelDynamic3ConditionDic=new LongObjectMap<GGameLevelDynamic3ConditionConfig>(num);

		GGameLevelDynamic3ConditionConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GGameLevelDynamic3ConditionConfig();
			obj.readBytesFull(stream);
			gGameLevelDynamic3ConditionDic.put((long)obj.abnType<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gGameLevelDynamic3
	/// </summary>
	protected virtual void readGameLevelDynamic3(BytesReadStream stream)
	{
		int num=stream.readLen();

		gGameLevelDynamic3Dic=new LongObjectMap<GGameLevelDynamic3Config>(num);

		GGameLevelDynamic3Config obj;

		for(int i=0;i<num;i++)
		{
			obj=new GGameLevelDynamic3Config();
			obj.readBytesFull(stream);
			gGameLevelDynamic3Dic.put((long)obj.abnType<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gGameLevelDynamic3Dynamic
	/// </summary>
	protected virtual void readGameLevelDynamic3Dynamic(BytesReadStream stream)
	{
		int num=stream.readLen();

		gGameLevelDynamic3DynamicDic=new LongObjectMap<GGameLevelDynamic3DynamicConfig>(num);

		GGameLevelDynamic3DynamicConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GGameLevelDynamic3DynamicConfig();
			obj.readBytesFull(stream);
			gGameLevelDynamic3DynamicDic.put((long)obj.abnType<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gGameLevelDynamic3Random
	/// </summary>
	protected virtual void readGameLevelDynamic3Random(BytesReadStream stream)
	{
		int num=stream.readLen();

		gGameLevelDynamic3RandomDic=new LongObjectMap<GGameLevelDynamic3RandomConfig>(num);

		GGameLevelDynamic3RandomConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GGameLevelDynamic3RandomConfig();
			obj.readBytesFull(stream);
			gGameLevelDynamic3RandomDic.put((long)obj.abnType<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gGameLevelItem
	/// </summary>
	protected virtual void readGameLevelItem(BytesReadStream stream)
	{
		int num=stream.readLen();

		gGameLevelItemDic=new IntObjectMap<GGameLevelItemConfig>(num);

		GGameLevelItemConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GGameLevelItemConfig();
			obj.readBytesFull(stream);
			gGameLevelItemDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gGameLevelScript
	/// </summary>
	protected virtual void readGameLevelScript(BytesReadStream stream)
	{
		int num=stream.readLen();

		gGameLevelScriptDic=new LongObjectMap<GGameLevelScriptConfig>(num);

		GGameLevelScriptConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GGameLevelScriptConfig();
			obj.readBytesFull(stream);
			gGameLevelScriptDic.put((long)obj.abnType<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gGameLevelStreak
	/// </summary>
	protected virtual void readGameLevelStreak(BytesReadStream stream)
	{
		int num=stream.readLen();

		gGameLevelStreakDic=new LongObjectMap<GGameLevelStreakConfig>(num);

		GGameLevelStreakConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GGameLevelStreakConfig();
			obj.readBytesFull(stream);
			gGameLevelStreakDic.put((long)obj.abnType<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gGameNPC
	/// </summary>
	protected virtual void readGameNPC(BytesReadStream stream)
	{
		int num=stream.readLen();

		gGameNPCDic=new IntObjectMap<GGameNPCConfig>(num);

		GGameNPCConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GGameNPCConfig();
			obj.readBytesFull(stream);
			gGameNPCDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gGameNightmareChooseQuestion
	/// </summary>
	protected virtual void readGameNightmareChooseQuestion(BytesReadStream stream)
	{
		int num=stream.readLen();

		gGameNightmareChooseQuestionDic=new IntObjectMap<GGameNightmareChooseQuestionConfig>(num);

		GGameNightmareChooseQuestionConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GGameNightmareChooseQuestionConfig();
			obj.readBytesFull(stream);
			gGameNightmareChooseQuestionDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gGameNightmare
	/// </summary>
	protected virtual void readGameNightmare(BytesReadStream stream)
	{
		int num=stream.readLen();

		gGameNightmareDic=new IntObjectMap<GGameNightmareConfig>(num);

		GGameNightmareConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GGameNightmareConfig();
			obj.readBytesFull(stream);
			gGameNightmareDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gGameNightmareScript
	/// </summary>
	protected virtual void readGameNightmareScript(BytesReadStream stream)
	{
		int num=stream.readLen();

		gGameNightmareScriptDic=new IntObjectMap<GGameNightmareScriptConfig>(num);

		GGameNightmareScriptConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GGameNightmareScriptConfig();
			obj.readBytesFull(stream);
			gGameNightmareScriptDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gGamePersonalRank
	/// </summary>
	protected virtual void readGamePersonalRank(BytesReadStream stream)
	{
		int num=stream.readLen();

		gGamePersonalRankDic=new LongObjectMap<GGamePersonalRankConfig>(num);

		GGamePersonalRankConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GGamePersonalRankConfig();
			obj.readBytesFull(stream);
			gGamePersonalRankDic.put((long)obj.abnType<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gGameSpineGuide
	/// </summary>
	protected virtual void readGameSpineGuide(BytesReadStream stream)
	{
		int num=stream.readLen();
		int len=stream.readLen();

		gGameSpineGuideDic=new GGameSpineGuideConfig[len];

		GGameSpineGuideConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GGameSpineGuideConfig();
			obj.readBytesFull(stream);
			gGameSpineGuideDic[obj.id]=obj;
		}
	}

	/// <summary>
	/// 读取gGameStartAnimation
	/// </summary>
	protected virtual void readGameStartAnimation(BytesReadStream stream)
	{
		int num=stream.readLen();

		gGameStartAnimationDic=new IntObjectMap<GGameStartAnimationConfig>(num);

		GGameStartAnimationConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GGameStartAnimationConfig();
			obj.readBytesFull(stream);
			gGameStartAnimationDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gGashapon
	/// </summary>
	protected virtual void readGashapon(BytesReadStream stream)
	{
		int num=stream.readLen();

		gGashaponDic=new LongObjectMap<GGashaponConfig>(num);

		GGashaponConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GGashaponConfig();
			obj.readBytesFull(stream);
			gGashaponDic.put((long)obj.functionID<<32 | (uint)obj.index,obj);
		}
	}

	/// <summary>
	/// 读取gGashaponInfo
	/// </summary>
	protected virtual void readGashaponInfo(BytesReadStream stream)
	{
		int num=stream.readLen();

		gGashaponInfoDic=new IntObjectMap<GGashaponInfoConfig>(num);

		GGashaponInfoConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GGashaponInfoConfig();
			obj.readBytesFull(stream);
			gGashaponInfoDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gGiftPackNewTemplateMain
	/// </summary>
	protected virtual void readGiftPackNewTemplateMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gGiftPackNewTemplateMainDic=new IntObjectMap<GGiftPackNewTemplateMainConfig>(num);

		GGiftPackNewTemplateMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GGiftPackNewTemplateMainConfig();
			obj.readBytesFull(stream);
			gGiftPackNewTemplateMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gGiftPackTrigger
	/// </summary>
	protected virtual void readGiftPackTrigger(BytesReadStream stream)
	{
		int num=stream.readLen();

		gGiftPackTriggerDic=new IntObjectMap<GGiftPackTriggerConfig>(num);

		GGiftPackTriggerConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GGiftPackTriggerConfig();
			obj.readBytesFull(stream);
			gGiftPackTriggerDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gGridTask
	/// </summary>
	protected virtual void readGridTask(BytesReadStream stream)
	{
		int num=stream.readLen();

		gGridTaskDic=new IntObjectMap<GGridTaskConfig>(num);

		GGridTaskConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GGridTaskConfig();
			obj.readBytesFull(stream);
			gGridTaskDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gGridTaskMain
	/// </summary>
	protected virtual void readGridTaskMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gGridTaskMainDic=new IntObjectMap<GGridTaskMainConfig>(num);

		GGridTaskMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GGridTaskMainConfig();
			obj.readBytesFull(stream);
			gGridTaskMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gGrowthFound
	/// </summary>
	protected virtual void readGrowthFound(BytesReadStream stream)
	{
		int num=stream.readLen();

		gGrowthFoundDic=new IntObjectMap<GGrowthFoundConfig>(num);

		GGrowthFoundConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GGrowthFoundConfig();
			obj.readBytesFull(stream);
			gGrowthFoundDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gInitCreate
	/// </summary>
	protected virtual void readInitCreate(BytesReadStream stream)
	{
		int num=stream.readLen();

		gInitCreateDic=new IntObjectMap<GInitCreateConfig>(num);

		GInitCreateConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GInitCreateConfig();
			obj.readBytesFull(stream);
			gInitCreateDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gInteractives
	/// </summary>
	protected virtual void readInteractives(BytesReadStream stream)
	{
		int num=stream.readLen();

		gInteractivesDic=new IntObjectMap<GInteractivesConfig>(num);

		GInteractivesConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GInteractivesConfig();
			obj.readBytesFull(stream);
			gInteractivesDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gJamClearLevel
	/// </summary>
	protected virtual void readJamClearLevel(BytesReadStream stream)
	{
		int num=stream.readLen();

		gJamClearLevelDic=new IntObjectMap<GJamClearLevelConfig>(num);

		GJamClearLevelConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GJamClearLevelConfig();
			obj.readBytesFull(stream);
			gJamClearLevelDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gJewelMergeJewel
	/// </summary>
	protected virtual void readJewelMergeJewel(BytesReadStream stream)
	{
		int num=stream.readLen();

		gJewelMergeJewelDic=new IntObjectMap<GJewelMergeJewelConfig>(num);

		GJewelMergeJewelConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GJewelMergeJewelConfig();
			obj.readBytesFull(stream);
			gJewelMergeJewelDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gJewelMergeMain
	/// </summary>
	protected virtual void readJewelMergeMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gJewelMergeMainDic=new IntObjectMap<GJewelMergeMainConfig>(num);

		GJewelMergeMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GJewelMergeMainConfig();
			obj.readBytesFull(stream);
			gJewelMergeMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gJewelMergeOrnament
	/// </summary>
	protected virtual void readJewelMergeOrnament(BytesReadStream stream)
	{
		int num=stream.readLen();

		gJewelMergeOrnamentDic=new LongObjectMap<GJewelMergeOrnamentConfig>(num);

		GJewelMergeOrnamentConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GJewelMergeOrnamentConfig();
			obj.readBytesFull(stream);
			gJewelMergeOrnamentDic.put((long)obj.functionId<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gJewelMergeSack
	/// </summary>
	protected virtual void readJewelMergeSack(BytesReadStream stream)
	{
		int num=stream.readLen();

		gJewelMergeSackDic=new IntObjectMap<GJewelMergeSackConfig>(num);

		GJewelMergeSackConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GJewelMergeSackConfig();
			obj.readBytesFull(stream);
			gJewelMergeSackDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gLevelDropItem
	/// </summary>
	protected virtual void readLevelDropItem(BytesReadStream stream)
	{
		int num=stream.readLen();

		gLevelDropItemDic=new IntObjectMap<GLevelDropItemConfig>(num);

		GLevelDropItemConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GLevelDropItemConfig();
			obj.readBytesFull(stream);
			gLevelDropItemDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gLevelFailed
	/// </summary>
	protected virtual void readLevelFailed(BytesReadStream stream)
	{
		int num=stream.readLen();

		gLevelFailedDic=new IntObjectMap<GLevelFailedConfig>(num);

		GLevelFailedConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GLevelFailedConfig();
			obj.readBytesFull(stream);
			gLevelFailedDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gLevelFailedRate
	/// </summary>
	protected virtual void readLevelFailedRate(BytesReadStream stream)
	{
		int num=stream.readLen();

		gLevelFailedRateDic=new IntObjectMap<GLevelFailedRateConfig>(num);

		GLevelFailedRateConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GLevelFailedRateConfig();
			obj.readBytesFull(stream);
			gLevelFailedRateDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gLevelWinningActivityTips
	/// </summary>
	protected virtual void readLevelWinningActivityTips(BytesReadStream stream)
	{
		int num=stream.readLen();

		gLevelWinningActivityTipsDic=new IntObjectMap<GLevelWinningActivityTipsConfig>(num);

		GLevelWinningActivityTipsConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GLevelWinningActivityTipsConfig();
			obj.readBytesFull(stream);
			gLevelWinningActivityTipsDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gLimitTimePassLevel
	/// </summary>
	protected virtual void readLimitTimePassLevel(BytesReadStream stream)
	{
		int num=stream.readLen();

		gLimitTimePassLevelDic=new LongObjectMap<GLimitTimePassLevelConfig>(num);

		GLimitTimePassLevelConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GLimitTimePassLevelConfig();
			obj.readBytesFull(stream);
			gLimitTimePassLevelDic.put((long)obj.group<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gLoadSpine
	/// </summary>
	protected virtual void readLoadSpine(BytesReadStream stream)
	{
		int num=stream.readLen();

		gLoadSpineDic=new IntObjectMap<GLoadSpineConfig>(num);

		GLoadSpineConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GLoadSpineConfig();
			obj.readBytesFull(stream);
			gLoadSpineDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gLteResidentInfo
	/// </summary>
	protected virtual void readLteResidentInfo(BytesReadStream stream)
	{
		int num=stream.readLen();

		gLteResidentInfoDic=new IntObjectMap<GLteResidentInfoConfig>(num);

		GLteResidentInfoConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GLteResidentInfoConfig();
			obj.readBytesFull(stream);
			gLteResidentInfoDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gLteResidentTask
	/// </summary>
	protected virtual void readLteResidentTask(BytesReadStream stream)
	{
		int num=stream.readLen();

		gLteResidentTaskDic=new IntObjectMap<GLteResidentTaskConfig>(num);

		GLteResidentTaskConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GLteResidentTaskConfig();
			obj.readBytesFull(stream);
			gLteResidentTaskDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gLuckSpin
	/// </summary>
	protected virtual void readLuckSpin(BytesReadStream stream)
	{
		int num=stream.readLen();

		gLuckSpinDic=new IntObjectMap<GLuckSpinConfig>(num);

		GLuckSpinConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GLuckSpinConfig();
			obj.readBytesFull(stream);
			gLuckSpinDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gLuckSpinMainLv
	/// </summary>
	protected virtual void readLuckSpinMainLv(BytesReadStream stream)
	{
		int num=stream.readLen();

		gLuckSpinMainLvDic=new IntObjectMap<GLuckSpinMainLvConfig>(num);

		GLuckSpinMainLvConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GLuckSpinMainLvConfig();
			obj.readBytesFull(stream);
			gLuckSpinMainLvDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gLuckSpinMainStar
	/// </summary>
	protected virtual void readLuckSpinMainStar(BytesReadStream stream)
	{
		int num=stream.readLen();

		gLuckSpinMainStarDic=new IntObjectMap<GLuckSpinMainStarConfig>(num);

		GLuckSpinMainStarConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GLuckSpinMainStarConfig();
			obj.readBytesFull(stream);
			gLuckSpinMainStarDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gMail
	/// </summary>
	protected virtual void readMail(BytesReadStream stream)
	{
		int num=stream.readLen();

		gMailDic=new IntObjectMap<GMailConfig>(num);

		GMailConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMailConfig();
			obj.readBytesFull(stream);
			gMailDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gMainLevelCollectGroup
	/// </summary>
	protected virtual void readMainLevelCollectGroup(BytesReadStream stream)
	{
		int num=stream.readLen();

		gMainLevelCollectGroupDic=new LongObjectMap<GMainLevelCollectGroupConfig>(num);

		GMainLevelCollectGroupConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMainLevelCollectGroupConfig();
			obj.readBytesFull(stream);
			gMainLevelCollectGroupDic.put((long)obj.funcId<<32 | (uint)obj.groupId,obj);
		}
	}

	/// <summary>
	/// 读取gMainLevelCollectMain
	/// </summary>
	protected virtual void readMainLevelCollectMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gMainLevelCollectMainDic=new IntObjectMap<GMainLevelCollectMainConfig>(num);

		GMainLevelCollectMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMainLevelCollectMainConfig();
			obj.readBytesFull(stream);
			gMainLevelCollectMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gMainLevelCollectReward
	/// </summary>
	protected virtual void readMainLevelCollectReward(BytesReadStream stream)
	{
		int num=stream.readLen();

		gMainLevelCollectRewardDic=new IntObjectMap<GMainLevelCollectRewardConfig>(num);

		GMainLevelCollectRewardConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMainLevelCollectRewardConfig();
			obj.readBytesFull(stream);
			gMainLevelCollectRewardDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gMakeupActions
	/// </summary>
	protected virtual void readMakeupActions(BytesReadStream stream)
	{
		int num=stream.readLen();

		gMakeupActionsDic=new IntObjectMap<GMakeupActionsConfig>(num);

		GMakeupActionsConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMakeupActionsConfig();
			obj.readBytesFull(stream);
			gMakeupActionsDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gMakeupItem
	/// </summary>
	protected virtual void readMakeupItem(BytesReadStream stream)
	{
		int num=stream.readLen();

		gMakeupItemDic=new IntObjectMap<GMakeupItemConfig>(num);

		GMakeupItemConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMakeupItemConfig();
			obj.readBytesFull(stream);
			gMakeupItemDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gMakeupMain
	/// </summary>
	protected virtual void readMakeupMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gMakeupMainDic=new IntObjectMap<GMakeupMainConfig>(num);

		GMakeupMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMakeupMainConfig();
			obj.readBytesFull(stream);
			gMakeupMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gMapActivityBackground
	/// </summary>
	protected virtual void readMapActivityBackground(BytesReadStream stream)
	{
		int num=stream.readLen();

		gMapActivityBackgroundDic=new IntObjectMap<GMapActivityBackgroundConfig>(num);

		GMapActivityBackgroundConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMapActivityBackgroundConfig();
			obj.readBytesFull(stream);
			gMapActivityBackgroundDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gMapLevelBg
	/// </summary>
	protected virtual void readMapLevelBg(BytesReadStream stream)
	{
		int num=stream.readLen();

		gMapLevelBgDic=new IntObjectMap<GMapLevelBgConfig>(num);

		GMapLevelBgConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMapLevelBgConfig();
			obj.readBytesFull(stream);
			gMapLevelBgDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gMapLevel
	/// </summary>
	protected virtual void readMapLevel(BytesReadStream stream)
	{
		int num=stream.readLen();

		gMapLevelDic=new LongObjectMap<GMapLevelConfig>(num);

		GMapLevelConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMapLevelConfig();
			obj.readBytesFull(stream);
			gMapLevelDic.put((long)obj.abnType<<32 | (uint)obj.level,obj);
		}
	}

	/// <summary>
	/// 读取gMapLevelCost
	/// </summary>
	protected virtual void readMapLevelCost(BytesReadStream stream)
	{
		int num=stream.readLen();

		gMapLevelCostDic=new LongObjectMap<GMapLevelCostConfig>(num);

		GMapLevelCostConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMapLevelCostConfig();
			obj.readBytesFull(stream);
			gMapLevelCostDic.put((long)obj.abnType<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gMapLevelGlobal
	/// </summary>
	protected virtual void readMapLevelGlobal(BytesReadStream stream)
	{
		int num=stream.readLen();

		gMapLevelGlobalDic=new LongObjectMap<GMapLevelGlobalConfig>(num);

		GMapLevelGlobalConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMapLevelGlobalConfig();
			obj.readBytesFull(stream);
			gMapLevelGlobalDic.put((long)obj.abnType<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gMemoryType
	/// </summary>
	protected virtual void readMemoryType(BytesReadStream stream)
	{
		int num=stream.readLen();
		int len=stream.readLen();

		gMemoryTypeDic=new GMemoryTypeConfig[len];

		GMemoryTypeConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMemoryTypeConfig();
			obj.readBytesFull(stream);
			gMemoryTypeDic[obj.id]=obj;
		}
	}

	/// <summary>
	/// 读取gMillionaireModel
	/// </summary>
	protected virtual void readMillionaireModel(BytesReadStream stream)
	{
		int num=stream.readLen();

		gMillionaireModelDic=new IntObjectMap<GMillionaireModelConfig>(num);

		GMillionaireModelConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMillionaireModelConfig();
			obj.readBytesFull(stream);
			gMillionaireModelDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gMillionaireType
	/// </summary>
	protected virtual void readMillionaireType(BytesReadStream stream)
	{
		int num=stream.readLen();

		gMillionaireTypeDic=new IntObjectMap<GMillionaireTypeConfig>(num);

		GMillionaireTypeConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMillionaireTypeConfig();
			obj.readBytesFull(stream);
			gMillionaireTypeDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gMiniGameKlondike
	/// </summary>
	protected virtual void readMiniGameKlondike(BytesReadStream stream)
	{
		int num=stream.readLen();

		gMiniGameKlondikeDic=new IntObjectMap<GMiniGameKlondikeConfig>(num);

		GMiniGameKlondikeConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMiniGameKlondikeConfig();
			obj.readBytesFull(stream);
			gMiniGameKlondikeDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gMiniGameKlondikeMap
	/// </summary>
	protected virtual void readMiniGameKlondikeMap(BytesReadStream stream)
	{
		int num=stream.readLen();

		gMiniGameKlondikeMapDic=new IntObjectMap<GMiniGameKlondikeMapConfig>(num);

		GMiniGameKlondikeMapConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMiniGameKlondikeMapConfig();
			obj.readBytesFull(stream);
			gMiniGameKlondikeMapDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gMiniGameLevelGift
	/// </summary>
	protected virtual void readMiniGameLevelGift(BytesReadStream stream)
	{
		int num=stream.readLen();

		gMiniGameLevelGiftDic=new LongObjectMap<GMiniGameLevelGiftConfig>(num);

		GMiniGameLevelGiftConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMiniGameLevelGiftConfig();
			obj.readBytesFull(stream);
			gMiniGameLevelGiftDic.put((long)obj.functionId<<32 | (uint)obj.level,obj);
		}
	}

	/// <summary>
	/// 读取gMiniGameMain
	/// </summary>
	protected virtual void readMiniGameMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gMiniGameMainDic=new IntObjectMap<GMiniGameMainConfig>(num);

		GMiniGameMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMiniGameMainConfig();
			obj.readBytesFull(stream);
			gMiniGameMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gMiniGameRecharge
	/// </summary>
	protected virtual void readMiniGameRecharge(BytesReadStream stream)
	{
		int num=stream.readLen();

		gMiniGameRechargeDic=new IntObjectMap<GMiniGameRechargeConfig>(num);

		GMiniGameRechargeConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMiniGameRechargeConfig();
			obj.readBytesFull(stream);
			gMiniGameRechargeDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gMiniGameRetry
	/// </summary>
	protected virtual void readMiniGameRetry(BytesReadStream stream)
	{
		int num=stream.readLen();

		gMiniGameRetryDic=new LongObjectMap<GMiniGameRetryConfig>(num);

		GMiniGameRetryConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMiniGameRetryConfig();
			obj.readBytesFull(stream);
			gMiniGameRetryDic.put((long)obj.funcId<<32 | (uint)obj.defeatType,obj);
		}
	}

	/// <summary>
	/// 读取gMiniGameShop
	/// </summary>
	protected virtual void readMiniGameShop(BytesReadStream stream)
	{
		int num=stream.readLen();

		gMiniGameShopDic=new IntObjectMap<GMiniGameShopConfig>(num);

		GMiniGameShopConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMiniGameShopConfig();
			obj.readBytesFull(stream);
			gMiniGameShopDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gMonoplyMap
	/// </summary>
	protected virtual void readMonoplyMap(BytesReadStream stream)
	{
		int num=stream.readLen();

		gMonoplyMapDic=new IntObjectMap<GMonoplyMapConfig>(num);

		GMonoplyMapConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMonoplyMapConfig();
			obj.readBytesFull(stream);
			gMonoplyMapDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gMonoplyTask
	/// </summary>
	protected virtual void readMonoplyTask(BytesReadStream stream)
	{
		int num=stream.readLen();

		gMonoplyTaskDic=new IntObjectMap<GMonoplyTaskConfig>(num);

		GMonoplyTaskConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMonoplyTaskConfig();
			obj.readBytesFull(stream);
			gMonoplyTaskDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gMonopolyNewEvent
	/// </summary>
	protected virtual void readMonopolyNewEvent(BytesReadStream stream)
	{
		int num=stream.readLen();

		gMonopolyNewEventDic=new LongObjectMap<GMonopolyNewEventConfig>(num);

		GMonopolyNewEventConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMonopolyNewEventConfig();
			obj.readBytesFull(stream);
			gMonopolyNewEventDic.put((long)obj.functionId<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gMonopolyNewExchangeShop
	/// </summary>
	protected virtual void readMonopolyNewExchangeShop(BytesReadStream stream)
	{
		int num=stream.readLen();

		gMonopolyNewExchangeShopDic=new LongObjectMap<GMonopolyNewExchangeShopConfig>(num);

		GMonopolyNewExchangeShopConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMonopolyNewExchangeShopConfig();
			obj.readBytesFull(stream);
			gMonopolyNewExchangeShopDic.put((long)obj.funcId<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gMonopolyNewGame1
	/// </summary>
	protected virtual void readMonopolyNewGame1(BytesReadStream stream)
	{
		int num=stream.readLen();

		gMonopolyNewGame1Dic=new IntObjectMap<GMonopolyNewGame1Config>(num);

		GMonopolyNewGame1Config obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMonopolyNewGame1Config();
			obj.readBytesFull(stream);
			gMonopolyNewGame1Dic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gMonopolyNewGame2
	/// </summary>
	protected virtual void readMonopolyNewGame2(BytesReadStream stream)
	{
		int num=stream.readLen();

		gMonopolyNewGame2Dic=new IntObjectMap<GMonopolyNewGame2Config>(num);

		GMonopolyNewGame2Config obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMonopolyNewGame2Config();
			obj.readBytesFull(stream);
			gMonopolyNewGame2Dic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gMonopolyNewMain
	/// </summary>
	protected virtual void readMonopolyNewMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gMonopolyNewMainDic=new IntObjectMap<GMonopolyNewMainConfig>(num);

		GMonopolyNewMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMonopolyNewMainConfig();
			obj.readBytesFull(stream);
			gMonopolyNewMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gMonopolyNewMap
	/// </summary>
	protected virtual void readMonopolyNewMap(BytesReadStream stream)
	{
		int num=stream.readLen();

		gMonopolyNewMapDic=new IntObjectMap<GMonopolyNewMapConfig>(num);

		GMonopolyNewMapConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMonopolyNewMapConfig();
			obj.readBytesFull(stream);
			gMonopolyNewMapDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gMonopolyNewType
	/// </summary>
	protected virtual void readMonopolyNewType(BytesReadStream stream)
	{
		int num=stream.readLen();

		gMonopolyNewTypeDic=new IntObjectMap<GMonopolyNewTypeConfig>(num);

		GMonopolyNewTypeConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMonopolyNewTypeConfig();
			obj.readBytesFull(stream);
			gMonopolyNewTypeDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gMonopolyTokenInfo
	/// </summary>
	protected virtual void readMonopolyTokenInfo(BytesReadStream stream)
	{
		int num=stream.readLen();

		gMonopolyTokenInfoDic=new IntObjectMap<GMonopolyTokenInfoConfig>(num);

		GMonopolyTokenInfoConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMonopolyTokenInfoConfig();
			obj.readBytesFull(stream);
			gMonopolyTokenInfoDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gMonthSign
	/// </summary>
	protected virtual void readMonthSign(BytesReadStream stream)
	{
		int num=stream.readLen();

		gMonthSignDic=new IntObjectMap<GMonthSignConfig>(num);

		GMonthSignConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMonthSignConfig();
			obj.readBytesFull(stream);
			gMonthSignDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gMultiCoreLevel
	/// </summary>
	protected virtual void readMultiCoreLevel(BytesReadStream stream)
	{
		int num=stream.readLen();

		gMultiCoreLevelDic=new LongObjectMap<GMultiCoreLevelConfig>(num);

		GMultiCoreLevelConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMultiCoreLevelConfig();
			obj.readBytesFull(stream);
			gMultiCoreLevelDic.put((long)obj.functionId<<32 | (uint)obj.level,obj);
		}
	}

	/// <summary>
	/// 读取gMultiCoreMain
	/// </summary>
	protected virtual void readMultiCoreMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gMultiCoreMainDic=new IntObjectMap<GMultiCoreMainConfig>(num);

		GMultiCoreMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMultiCoreMainConfig();
			obj.readBytesFull(stream);
			gMultiCoreMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gMyselfMemory
	/// </summary>
	protected virtual void readMyselfMemory(BytesReadStream stream)
	{
		int num=stream.readLen();

		gMyselfMemoryDic=new IntObjectMap<GMyselfMemoryConfig>(num);

		GMyselfMemoryConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GMyselfMemoryConfig();
			obj.readBytesFull(stream);
			gMyselfMemoryDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gnpcBehavior
	/// </summary>
	protected virtual void readNPCBehavior(BytesReadStream stream)
	{
		int num=stream.readLen();

		gnpcBehaviorDic=new LongObjectMap<GNPCBehaviorConfig>(num);

		GNPCBehaviorConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GNPCBehaviorConfig();
			obj.readBytesFull(stream);
			gnpcBehaviorDic.put((long)obj.id<<32 | (uint)obj.index,obj);
		}
	}

	/// <summary>
	/// 读取gnpcBehaviorInteractive
	/// </summary>
	protected virtual void readNPCBehaviorInteractive(BytesReadStream stream)
	{
		int num=stream.readLen();

		gnpcBehaviorInteractiveDic=new IntObjectMap<GNPCBehaviorInteractiveConfig>(num);

		GNPCBehaviorInteractiveConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GNPCBehaviorInteractiveConfig();
			obj.readBytesFull(stream);
			gnpcBehaviorInteractiveDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gnpcBranchChapter
	/// </summary>
	protected virtual void readNPCBranchChapter(BytesReadStream stream)
	{
		int num=stream.readLen();

		gnpcBranchChapterDic=new IntObjectMap<GNPCBranchChapterConfig>(num);

		GNPCBranchChapterConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GNPCBranchChapterConfig();
			obj.readBytesFull(stream);
			gnpcBranchChapterDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gnpcBranchDialog
	/// </summary>
	protected virtual void readNPCBranchDialog(BytesReadStream stream)
	{
		int num=stream.readLen();

		gnpcBranchDialogDic=new LongObjectMap<GNPCBranchDialogConfig>(num);

		GNPCBranchDialogConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GNPCBranchDialogConfig();
			obj.readBytesFull(stream);
			gnpcBranchDialogDic.put((long)obj.id<<32 | (uint)obj.index,obj);
		}
	}

	/// <summary>
	/// 读取gnpcBranchOption
	/// </summary>
	protected virtual void readNPCBranchOption(BytesReadStream stream)
	{
		int num=stream.readLen();

		gnpcBranchOptionDic=new IntObjectMap<GNPCBranchOptionConfig>(num);

		GNPCBranchOptionConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new hotfix.GNPCBranchOptionConfig();
			obj.readBytesFull(stream);
			gnpcBranchOptionDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gnpcBranchPackage
	/// </summary>
	protected virtual void readNPCBranchPackage(BytesReadStream stream)
	{
		int num=stream.readLen();

		gnpcBranchPackageDic=new IntObjectMap<GNPCBranchPackageConfig>(num);

		GNPCBranchPackageConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GNPCBranchPackageConfig();
			obj.readBytesFull(stream);
			gnpcBranchPackageDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gnpcBranchPlot
	/// </summary>
	protected virtual void readNPCBranchPlot(BytesReadStream stream)
	{
		int num=stream.readLen();

		gnpcBranchPlotDic=new IntObjectMap<GNPCBranchPlotConfig>(num);

		GNPCBranchPlotConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GNPCBranchPlotConfig();
			obj.readBytesFull(stream);
			gnpcBranchPlotDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gnpcBranchSummay
	/// </summary>
	protected virtual void readNPCBranchSummay(BytesReadStream stream)
	{
		int num=stream.readLen();

		gnpcBranchSummayDic=new LongObjectMap<GNPCBranchSummayConfig>(num);

		GNPCBranchSummayConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GNPCBranchSummayConfig();
			obj.readBytesFull(stream);
			gnpcBranchSummayDic.put((long)obj.id<<32 | (uint)obj.index,obj);
		}
	}

	/// <summary>
	/// 读取gnpcBranchWeChat
	/// </summary>
	protected virtual void readNPCBranchWeChat(BytesReadStream stream)
	{
		int num=stream.readLen();

		gnpcBranchWeChatDic=new LongObjectMap<GNPCBranchWeChatConfig>(num);

		GNPCBranchWeChatConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GNPCBranchWeChatConfig();
			obj.readBytesFull(stream);
			gnpcBranchWeChatDic.put((long)obj.id<<32 | (uint)obj.index,obj);
		}
	}

	/// <summary>
	/// 读取gnpcCharaterAnim
	/// </summary>
	protected virtual void readNPCCharaterAnim(BytesReadStream stream)
	{
		int num=stream.readLen();

		gnpcCharaterAnimDic=new LongObjectMap<GNPCCharaterAnimConfig>(num);

		GNPCCharaterAnimConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GNPCCharaterAnimConfig();
			obj.readBytesFull(stream);
			gnpcCharaterAnimDic.put((long)obj.id<<32 | (uint)obj.roleType,obj);
		}
	}

	/// <summary>
	/// 读取gnpcCharater
	/// </summary>
	protected virtual void readNPCCharater(BytesReadStream stream)
	{
		int num=stream.readLen();

		gnpcCharaterDic=new IntObjectMap<GNPCCharaterConfig>(num);

		GNPCCharaterConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GNPCCharaterConfig();
			obj.readBytesFull(stream);
			gnpcCharaterDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gnpcInteractive
	/// </summary>
	protected virtual void readNPCInteractive(BytesReadStream stream)
	{
		int num=stream.readLen();

		gnpcInteractiveDic=new IntObjectMap<GNPCInteractiveConfig>(num);

		GNPCInteractiveConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GNPCInteractiveConfig();
			obj.readBytesFull(stream);
			gnpcInteractiveDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gnpcNodeItemAnim
	/// </summary>
	protected virtual void readNPCNodeItemAnim(BytesReadStream stream)
	{
		int num=stream.readLen();

		gnpcNodeItemAnimDic=new IntObjectMap<GNPCNodeItemAnimConfig>(num);

		GNPCNodeItemAnimConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GNPCNodeItemAnimConfig();
			obj.readBytesFull(stream);
			gnpcNodeItemAnimDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gnpcPhoto
	/// </summary>
	protected virtual void readNPCPhoto(BytesReadStream stream)
	{
		int num=stream.readLen();

		gnpcPhotoDic=new IntObjectMap<GNPCPhotoConfig>(num);

		GNPCPhotoConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GNPCPhotoConfig();
			obj.readBytesFull(stream);
			gnpcPhotoDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gNewPveCommitPropsHard
	/// </summary>
	protected virtual void readNewPveCommitPropsHard(BytesReadStream stream)
	{
		int num=stream.readLen();

		gNewPveCommitPropsHardDic=new IntObjectMap<GNewPveCommitPropsHardConfig>(num);

		GNewPveCommitPropsHardConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GNewPveCommitPropsHardConfig();
			obj.readBytesFull(stream);
			gNewPveCommitPropsHardDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gNewPveCommitPropsMain
	/// </summary>
	protected virtual void readNewPveCommitPropsMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gNewPveCommitPropsMainDic=new IntObjectMap<GNewPveCommitPropsMainConfig>(num);

		GNewPveCommitPropsMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GNewPveCommitPropsMainConfig();
			obj.readBytesFull(stream);
			gNewPveCommitPropsMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gNewPveCommitPropsNpc
	/// </summary>
	protected virtual void readNewPveCommitPropsNpc(BytesReadStream stream)
	{
		int num=stream.readLen();

		gNewPveCommitPropsNpcDic=new LongObjectMap<GNewPveCommitPropsNpcConfig>(num);

		GNewPveCommitPropsNpcConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GNewPveCommitPropsNpcConfig();
			obj.readBytesFull(stream);
			gNewPveCommitPropsNpcDic.put((long)obj.functionId<<32 | (uint)obj.npcId,obj);
		}
	}

	/// <summary>
	/// 读取gNewTownMain
	/// </summary>
	protected virtual void readNewTownMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gNewTownMainDic=new IntObjectMap<GNewTownMainConfig>(num);

		GNewTownMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GNewTownMainConfig();
			obj.readBytesFull(stream);
			gNewTownMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gNewTownRoom
	/// </summary>
	protected virtual void readNewTownRoom(BytesReadStream stream)
	{
		int num=stream.readLen();

		gNewTownRoomDic=new IntObjectMap<GNewTownRoomConfig>(num);

		GNewTownRoomConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GNewTownRoomConfig();
			obj.readBytesFull(stream);
			gNewTownRoomDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gNodeBuff
	/// </summary>
	protected virtual void readNodeBuff(BytesReadStream stream)
	{
		int num=stream.readLen();

		gNodeBuffDic=new IntObjectMap<GNodeBuffConfig>(num);

		GNodeBuffConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GNodeBuffConfig();
			obj.readBytesFull(stream);
			gNodeBuffDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gNormalRankInfoReward
	/// </summary>
	protected virtual void readNormalRankInfoReward(BytesReadStream stream)
	{
		int num=stream.readLen();

		gNormalRankInfoRewardDic=new LongObjectMap<GNormalRankInfoRewardConfig>(num);

		GNormalRankInfoRewardConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GNormalRankInfoRewardConfig();
			obj.readBytesFull(stream);
			gNormalRankInfoRewardDic.put((long)obj.functionID<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gOlympicMain
	/// </summary>
	protected virtual void readOlympicMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gOlympicMainDic=new IntObjectMap<GOlympicMainConfig>(num);

		GOlympicMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GOlympicMainConfig();
			obj.readBytesFull(stream);
			gOlympicMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gOlympicPeriodic
	/// </summary>
	protected virtual void readOlympicPeriodic(BytesReadStream stream)
	{
		int num=stream.readLen();

		gOlympicPeriodicDic=new LongObjectMap<GOlympicPeriodicConfig>(num);

		GOlympicPeriodicConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GOlympicPeriodicConfig();
			obj.readBytesFull(stream);
			gOlympicPeriodicDic.put((long)obj.functionId<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gOlympicStage
	/// </summary>
	protected virtual void readOlympicStage(BytesReadStream stream)
	{
		int num=stream.readLen();

		gOlympicStageDic=new LongObjectMap<GOlympicStageConfig>(num);

		GOlympicStageConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GOlympicStageConfig();
			obj.readBytesFull(stream);
			gOlympicStageDic.put((long)obj.functionId<<32 | (uint)obj.stage,obj);
		}
	}

	/// <summary>
	/// 读取gOperationsActivity1
	/// </summary>
	protected virtual void readOperationsActivity1(BytesReadStream stream)
	{
		int num=stream.readLen();

		gOperationsActivity1Dic=new IntObjectMap<GOperationsActivity1Config>(num);

		GOperationsActivity1Config obj;

		for(int i=0;i<num;i++)
		{
			obj=new GOperationsActivity1Config();
			obj.readBytesFull(stream);
			gOperationsActivity1Dic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gOperationsActivity1DynamicCoin
	/// </summary>
	protected virtual void readOperationsActivity1DynamicCoin(BytesReadStream stream)
	{
		int num=stream.readLen();

		gOperationsActivity1DynamicCoinDic=new IntObjectMap<GOperationsActivity1DynamicCoinConfig>(num);

		GOperationsActivity1DynamicCoinConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GOperationsActivity1DynamicCoinConfig();
			obj.readBytesFull(stream);
			gOperationsActivity1DynamicCoinDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gPeriodicGiftMain
	/// </summary>
	protected virtual void readPeriodicGiftMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gPeriodicGiftMainDic=new IntObjectMap<GPeriodicGiftMainConfig>(num);

		GPeriodicGiftMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GPeriodicGiftMainConfig();
			obj.readBytesFull(stream);
			gPeriodicGiftMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gPeriodicGiftShop
	/// </summary>
	protected virtual void readPeriodicGiftShop(BytesReadStream stream)
	{
		int num=stream.readLen();

		gPeriodicGiftShopDic=new LongObjectMap<GPeriodicGiftShopConfig>(num);

		GPeriodicGiftShopConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GPeriodicGiftShopConfig();
			obj.readBytesFull(stream);
			gPeriodicGiftShopDic.put((long)obj.funcId<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gPersonalAdventureFunction
	/// </summary>
	protected virtual void readPersonalAdventureFunction(BytesReadStream stream)
	{
		int num=stream.readLen();

		gPersonalAdventureFunctionDic=new IntObjectMap<GPersonalAdventureFunctionConfig>(num);

		GPersonalAdventureFunctionConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GPersonalAdventureFunctionConfig();
			obj.readBytesFull(stream);
			gPersonalAdventureFunctionDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gPersonalAdventureFurniture
	/// </summary>
	protected virtual void readPersonalAdventureFurniture(BytesReadStream stream)
	{
		int num=stream.readLen();

		gPersonalAdventureFurnitureDic=new IntObjectMap<GPersonalAdventureFurnitureConfig>(num);

		GPersonalAdventureFurnitureConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GPersonalAdventureFurnitureConfig();
			obj.readBytesFull(stream);
			gPersonalAdventureFurnitureDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gPersonalAdventureLevelUP
	/// </summary>
	protected virtual void readPersonalAdventureLevelUP(BytesReadStream stream)
	{
		int num=stream.readLen();

		gPersonalAdventureLevelUPDic=new IntObjectMap<GPersonalAdventureLevelUPConfig>(num);

		GPersonalAdventureLevelUPConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GPersonalAdventureLevelUPConfig();
			obj.readBytesFull(stream);
			gPersonalAdventureLevelUPDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gPersonalAdventureRoom
	/// </summary>
	protected virtual void readPersonalAdventureRoom(BytesReadStream stream)
	{
		int num=stream.readLen();

		gPersonalAdventureRoomDic=new IntObjectMap<GPersonalAdventureRoomConfig>(num);

		GPersonalAdventureRoomConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GPersonalAdventureRoomConfig();
			obj.readBytesFull(stream);
			gPersonalAdventureRoomDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gPhasedAward
	/// </summary>
	protected virtual void readPhasedAward(BytesReadStream stream)
	{
		int num=stream.readLen();

		gPhasedAwardDic=new IntObjectMap<GPhasedAwardConfig>(num);

		GPhasedAwardConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GPhasedAwardConfig();
			obj.readBytesFull(stream);
			gPhasedAwardDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gPigFlyShop
	/// </summary>
	protected virtual void readPigFlyShop(BytesReadStream stream)
	{
		int num=stream.readLen();

		gPigFlyShopDic=new IntObjectMap<GPigFlyShopConfig>(num);

		GPigFlyShopConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GPigFlyShopConfig();
			obj.readBytesFull(stream);
			gPigFlyShopDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gPigSavingPot
	/// </summary>
	protected virtual void readPigSavingPot(BytesReadStream stream)
	{
		int num=stream.readLen();

		gPigSavingPotDic=new IntObjectMap<GPigSavingPotConfig>(num);

		GPigSavingPotConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GPigSavingPotConfig();
			obj.readBytesFull(stream);
			gPigSavingPotDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gPigSavingPotMain
	/// </summary>
	protected virtual void readPigSavingPotMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gPigSavingPotMainDic=new IntObjectMap<GPigSavingPotMainConfig>(num);

		GPigSavingPotMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GPigSavingPotMainConfig();
			obj.readBytesFull(stream);
			gPigSavingPotMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gPiggyBank
	/// </summary>
	protected virtual void readPiggyBank(BytesReadStream stream)
	{
		int num=stream.readLen();

		gPiggyBankDic=new IntObjectMap<GPiggyBankConfig>(num);

		GPiggyBankConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GPiggyBankConfig();
			obj.readBytesFull(stream);
			gPiggyBankDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gPkLevel
	/// </summary>
	protected virtual void readPkLevel(BytesReadStream stream)
	{
		int num=stream.readLen();

		gPkLevelDic=new LongObjectMap<GPkLevelConfig>(num);

		GPkLevelConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GPkLevelConfig();
			obj.readBytesFull(stream);
			gPkLevelDic.put((long)obj.functionId<<32 | (uint)obj.level,obj);
		}
	}

	/// <summary>
	/// 读取gPkMain
	/// </summary>
	protected virtual void readPkMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gPkMainDic=new IntObjectMap<GPkMainConfig>(num);

		GPkMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GPkMainConfig();
			obj.readBytesFull(stream);
			gPkMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gPkRobot
	/// </summary>
	protected virtual void readPkRobot(BytesReadStream stream)
	{
		int num=stream.readLen();

		gPkRobotDic=new IntObjectMap<GPkRobotConfig>(num);

		GPkRobotConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GPkRobotConfig();
			obj.readBytesFull(stream);
			gPkRobotDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gPrerogativeGift
	/// </summary>
	protected virtual void readPrerogativeGift(BytesReadStream stream)
	{
		int num=stream.readLen();

		gPrerogativeGiftDic=new IntObjectMap<GPrerogativeGiftConfig>(num);

		GPrerogativeGiftConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GPrerogativeGiftConfig();
			obj.readBytesFull(stream);
			gPrerogativeGiftDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gProductType
	/// </summary>
	protected virtual void readProductType(BytesReadStream stream)
	{
		int num=stream.readLen();

		gProductTypeDic=new IntObjectMap<GProductTypeConfig>(num);

		GProductTypeConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GProductTypeConfig();
			obj.readBytesFull(stream);
			gProductTypeDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gProsperity
	/// </summary>
	protected virtual void readProsperity(BytesReadStream stream)
	{
		int num=stream.readLen();

		gProsperityDic=new LongObjectMap<GProsperityConfig>(num);

		GProsperityConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GProsperityConfig();
			obj.readBytesFull(stream);
			gProsperityDic.put((long)obj.abnType<<32 | (uint)obj.level,obj);
		}
	}

	/// <summary>
	/// 读取gProsperityWay
	/// </summary>
	protected virtual void readProsperityWay(BytesReadStream stream)
	{
		int num=stream.readLen();

		gProsperityWayDic=new IntObjectMap<GProsperityWayConfig>(num);

		GProsperityWayConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GProsperityWayConfig();
			obj.readBytesFull(stream);
			gProsperityWayDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gPuzzleGameDebris
	/// </summary>
	protected virtual void readPuzzleGameDebris(BytesReadStream stream)
	{
		int num=stream.readLen();

		gPuzzleGameDebrisDic=new LongObjectMap<GPuzzleGameDebrisConfig>(num);

		GPuzzleGameDebrisConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GPuzzleGameDebrisConfig();
			obj.readBytesFull(stream);
			gPuzzleGameDebrisDic.put((long)obj.pictureId<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gPuzzleGameMain
	/// </summary>
	protected virtual void readPuzzleGameMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gPuzzleGameMainDic=new IntObjectMap<GPuzzleGameMainConfig>(num);

		GPuzzleGameMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GPuzzleGameMainConfig();
			obj.readBytesFull(stream);
			gPuzzleGameMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gPuzzleGamePicture
	/// </summary>
	protected virtual void readPuzzleGamePicture(BytesReadStream stream)
	{
		int num=stream.readLen();

		gPuzzleGamePictureDic=new LongObjectMap<GPuzzleGamePictureConfig>(num);

		GPuzzleGamePictureConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GPuzzleGamePictureConfig();
			obj.readBytesFull(stream);
			gPuzzleGamePictureDic.put((long)obj.functionID<<32 | (uint)obj.pictureId,obj);
		}
	}

	/// <summary>
	/// 读取gPveSubmitProp
	/// </summary>
	protected virtual void readPveSubmitProp(BytesReadStream stream)
	{
		int num=stream.readLen();

		gPveSubmitPropDic=new IntObjectMap<GPveSubmitPropConfig>(num);

		GPveSubmitPropConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GPveSubmitPropConfig();
			obj.readBytesFull(stream);
			gPveSubmitPropDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gPvpCollectExchangeDishes
	/// </summary>
	protected virtual void readPvpCollectExchangeDishes(BytesReadStream stream)
	{
		int num=stream.readLen();

		gPvpCollectExchangeDishesDic=new IntObjectMap<GPvpCollectExchangeDishesConfig>(num);

		GPvpCollectExchangeDishesConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GPvpCollectExchangeDishesConfig();
			obj.readBytesFull(stream);
			gPvpCollectExchangeDishesDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gPvpCollectExchangeMain
	/// </summary>
	protected virtual void readPvpCollectExchangeMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gPvpCollectExchangeMainDic=new IntObjectMap<GPvpCollectExchangeMainConfig>(num);

		GPvpCollectExchangeMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GPvpCollectExchangeMainConfig();
			obj.readBytesFull(stream);
			gPvpCollectExchangeMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gPvpCollectExchangeMaterial
	/// </summary>
	protected virtual void readPvpCollectExchangeMaterial(BytesReadStream stream)
	{
		int num=stream.readLen();

		gPvpCollectExchangeMaterialDic=new IntObjectMap<GPvpCollectExchangeMaterialConfig>(num);

		GPvpCollectExchangeMaterialConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GPvpCollectExchangeMaterialConfig();
			obj.readBytesFull(stream);
			gPvpCollectExchangeMaterialDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gPvpCollectExchangeMenus
	/// </summary>
	protected virtual void readPvpCollectExchangeMenus(BytesReadStream stream)
	{
		int num=stream.readLen();

		gPvpCollectExchangeMenusDic=new IntObjectMap<GPvpCollectExchangeMenusConfig>(num);

		GPvpCollectExchangeMenusConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GPvpCollectExchangeMenusConfig();
			obj.readBytesFull(stream);
			gPvpCollectExchangeMenusDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gPvpMultipleRank
	/// </summary>
	protected virtual void readPvpMultipleRank(BytesReadStream stream)
	{
		int num=stream.readLen();

		gPvpMultipleRankDic=new LongObjectMap<GPvpMultipleRankConfig>(num);

		GPvpMultipleRankConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GPvpMultipleRankConfig();
			obj.readBytesFull(stream);
			gPvpMultipleRankDic.put((long)obj.mainFuncID<<32 | (uint)obj.childFuncID,obj);
		}
	}

	/// <summary>
	/// 读取gResBaseInfo
	/// </summary>
	protected virtual void readResBaseInfo(BytesReadStream stream)
	{
		int num=stream.readLen();

		gResBaseInfoDic=new IntObjectMap<GResBaseInfoConfig>(num);

		GResBaseInfoConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GResBaseInfoConfig();
			obj.readBytesFull(stream);
			gResBaseInfoDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gRmbShop
	/// </summary>
	protected virtual void readRmbShop(BytesReadStream stream)
	{
		int num=stream.readLen();

		gRmbShopDic=new IntObjectMap<GRmbShopConfig>(num);

		GRmbShopConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GRmbShopConfig();
			obj.readBytesFull(stream);
			gRmbShopDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gRmbShopStore
	/// </summary>
	protected virtual void readRmbShopStore(BytesReadStream stream)
	{
		int num=stream.readLen();

		gRmbShopStoreDic=new IntObjectMap<GRmbShopStoreConfig>(num);

		GRmbShopStoreConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GRmbShopStoreConfig();
			obj.readBytesFull(stream);
			gRmbShopStoreDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gRobotRank
	/// </summary>
	protected virtual void readRobotRank(BytesReadStream stream)
	{
		int num=stream.readLen();

		gRobotRankDic=new IntObjectMap<GRobotRankConfig>(num);

		GRobotRankConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GRobotRankConfig();
			obj.readBytesFull(stream);
			gRobotRankDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gRoleSkin
	/// </summary>
	protected virtual void readRoleSkin(BytesReadStream stream)
	{
		int num=stream.readLen();

		gRoleSkinDic=new LongObjectMap<GRoleSkinConfig>(num);

		GRoleSkinConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GRoleSkinConfig();
			obj.readBytesFull(stream);
			gRoleSkinDic.put((long)obj.type<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gRoomCompleted
	/// </summary>
	protected virtual void readRoomCompleted(BytesReadStream stream)
	{
		int num=stream.readLen();

		gRoomCompletedDic=new IntObjectMap<GRoomCompletedConfig>(num);

		GRoomCompletedConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GRoomCompletedConfig();
			obj.readBytesFull(stream);
			gRoomCompletedDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gRoomLoad
	/// </summary>
	protected virtual void readRoomLoad(BytesReadStream stream)
	{
		int num=stream.readLen();

		gRoomLoadDic=new IntObjectMap<GRoomLoadConfig>(num);

		GRoomLoadConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GRoomLoadConfig();
			obj.readBytesFull(stream);
			gRoomLoadDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gSevenDayGift
	/// </summary>
	protected virtual void readSevenDayGift(BytesReadStream stream)
	{
		int num=stream.readLen();

		gSevenDayGiftDic=new IntObjectMap<GSevenDayGiftConfig>(num);

		GSevenDayGiftConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GSevenDayGiftConfig();
			obj.readBytesFull(stream);
			gSevenDayGiftDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gShare
	/// </summary>
	protected virtual void readShare(BytesReadStream stream)
	{
		int num=stream.readLen();

		gShareDic=new IntObjectMap<GShareConfig>(num);

		GShareConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GShareConfig();
			obj.readBytesFull(stream);
			gShareDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gSignInMain
	/// </summary>
	protected virtual void readSignInMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gSignInMainDic=new IntObjectMap<GSignInMainConfig>(num);

		GSignInMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GSignInMainConfig();
			obj.readBytesFull(stream);
			gSignInMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gSmallAmountPackMain
	/// </summary>
	protected virtual void readSmallAmountPackMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gSmallAmountPackMainDic=new IntObjectMap<GSmallAmountPackMainConfig>(num);

		GSmallAmountPackMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GSmallAmountPackMainConfig();
			obj.readBytesFull(stream);
			gSmallAmountPackMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gSmashEgg
	/// </summary>
	protected virtual void readSmashEgg(BytesReadStream stream)
	{
		int num=stream.readLen();

		gSmashEggDic=new IntObjectMap<GSmashEggConfig>(num);

		GSmashEggConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GSmashEggConfig();
			obj.readBytesFull(stream);
			gSmashEggDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gSmashEggInfo
	/// </summary>
	protected virtual void readSmashEggInfo(BytesReadStream stream)
	{
		int num=stream.readLen();

		gSmashEggInfoDic=new IntObjectMap<GSmashEggInfoConfig>(num);

		GSmashEggInfoConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GSmashEggInfoConfig();
			obj.readBytesFull(stream);
			gSmashEggInfoDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gSpecialTask
	/// </summary>
	protected virtual void readSpecialTask(BytesReadStream stream)
	{
		int num=stream.readLen();

		gSpecialTaskDic=new IntObjectMap<GSpecialTaskConfig>(num);

		GSpecialTaskConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GSpecialTaskConfig();
			obj.readBytesFull(stream);
			gSpecialTaskDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gStarDetail
	/// </summary>
	protected virtual void readStarDetail(BytesReadStream stream)
	{
		int num=stream.readLen();

		gStarDetailDic=new IntObjectMap<GStarDetailConfig>(num);

		GStarDetailConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GStarDetailConfig();
			obj.readBytesFull(stream);
			gStarDetailDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gStoryInteractive
	/// </summary>
	protected virtual void readStoryInteractive(BytesReadStream stream)
	{
		int num=stream.readLen();

		gStoryInteractiveDic=new IntObjectMap<GStoryInteractiveConfig>(num);

		GStoryInteractiveConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GStoryInteractiveConfig();
			obj.readBytesFull(stream);
			gStoryInteractiveDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gStreakBonus
	/// </summary>
	protected virtual void readStreakBonus(BytesReadStream stream)
	{
		int num=stream.readLen();

		gStreakBonusDic=new IntObjectMap<GStreakBonusConfig>(num);

		GStreakBonusConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GStreakBonusConfig();
			obj.readBytesFull(stream);
			gStreakBonusDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gStreakRewardType
	/// </summary>
	protected virtual void readStreakRewardType(BytesReadStream stream)
	{
		int num=stream.readLen();

		gStreakRewardTypeDic=new IntObjectMap<GStreakRewardTypeConfig>(num);

		GStreakRewardTypeConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GStreakRewardTypeConfig();
			obj.readBytesFull(stream);
			gStreakRewardTypeDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gSubGameKlondike
	/// </summary>
	protected virtual void readSubGameKlondike(BytesReadStream stream)
	{
		int num=stream.readLen();

		gSubGameKlondikeDic=new IntObjectMap<GSubGameKlondikeConfig>(num);

		GSubGameKlondikeConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GSubGameKlondikeConfig();
			obj.readBytesFull(stream);
			gSubGameKlondikeDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gSubGameKlondikeMap
	/// </summary>
	protected virtual void readSubGameKlondikeMap(BytesReadStream stream)
	{
		int num=stream.readLen();

		gSubGameKlondikeMapDic=new IntObjectMap<GSubGameKlondikeMapConfig>(num);

		GSubGameKlondikeMapConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GSubGameKlondikeMapConfig();
			obj.readBytesFull(stream);
			gSubGameKlondikeMapDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gSubGameLevel
	/// </summary>
	protected virtual void readSubGameLevel(BytesReadStream stream)
	{
		int num=stream.readLen();

		gSubGameLevelDic=new LongObjectMap<GSubGameLevelConfig>(num);

		GSubGameLevelConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GSubGameLevelConfig();
			obj.readBytesFull(stream);
			gSubGameLevelDic.put((long)obj.funcId<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gSubGameMain
	/// </summary>
	protected virtual void readSubGameMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gSubGameMainDic=new IntObjectMap<GSubGameMainConfig>(num);

		GSubGameMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GSubGameMainConfig();
			obj.readBytesFull(stream);
			gSubGameMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gSubsectionRankReward
	/// </summary>
	protected virtual void readSubsectionRankReward(BytesReadStream stream)
	{
		int num=stream.readLen();

		gSubsectionRankRewardDic=new LongObjectMap<GSubsectionRankRewardConfig>(num);

		GSubsectionRankRewardConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GSubsectionRankRewardConfig();
			obj.readBytesFull(stream);
			gSubsectionRankRewardDic.put((long)obj.functionID<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gTangramDebris
	/// </summary>
	protected virtual void readTangramDebris(BytesReadStream stream)
	{
		int num=stream.readLen();

		gTangramDebrisDic=new LongObjectMap<GTangramDebrisConfig>(num);

		GTangramDebrisConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GTangramDebrisConfig();
			obj.readBytesFull(stream);
			gTangramDebrisDic.put((long)obj.pictureId<<32 | (uint)obj.debrisId,obj);
		}
	}

	/// <summary>
	/// 读取gTangramGameMain
	/// </summary>
	protected virtual void readTangramGameMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gTangramGameMainDic=new IntObjectMap<GTangramGameMainConfig>(num);

		GTangramGameMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GTangramGameMainConfig();
			obj.readBytesFull(stream);
			gTangramGameMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gTangramRiddle
	/// </summary>
	protected virtual void readTangramRiddle(BytesReadStream stream)
	{
		int num=stream.readLen();

		gTangramRiddleDic=new LongObjectMap<GTangramRiddleConfig>(num);

		GTangramRiddleConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GTangramRiddleConfig();
			obj.readBytesFull(stream);
			gTangramRiddleDic.put((long)obj.functionId<<32 | (uint)obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gTaskArray
	/// </summary>
	protected virtual void readTaskArray(BytesReadStream stream)
	{
		int num=stream.readLen();

		gTaskArrayDic=new IntObjectMap<GTaskArrayConfig>(num);

		GTaskArrayConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GTaskArrayConfig();
			obj.readBytesFull(stream);
			gTaskArrayDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gThreeClearItem
	/// </summary>
	protected virtual void readThreeClearItem(BytesReadStream stream)
	{
		int num=stream.readLen();

		gThreeClearItemDic=new IntObjectMap<GThreeClearItemConfig>(num);

		GThreeClearItemConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GThreeClearItemConfig();
			obj.readBytesFull(stream);
			gThreeClearItemDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gThreeClearLevel
	/// </summary>
	protected virtual void readThreeClearLevel(BytesReadStream stream)
	{
		int num=stream.readLen();

		gThreeClearLevelDic=new IntObjectMap<GThreeClearLevelConfig>(num);

		GThreeClearLevelConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GThreeClearLevelConfig();
			obj.readBytesFull(stream);
			gThreeClearLevelDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gTutorialCard
	/// </summary>
	protected virtual void readTutorialCard(BytesReadStream stream)
	{
		int num=stream.readLen();

		gTutorialCardDic=new LongObjectMap<GTutorialCardConfig>(num);

		GTutorialCardConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GTutorialCardConfig();
			obj.readBytesFull(stream);
			gTutorialCardDic.put((long)obj.id<<32 | (uint)obj.level,obj);
		}
	}

	/// <summary>
	/// 读取gTutorial
	/// </summary>
	protected virtual void readTutorial(BytesReadStream stream)
	{
		int num=stream.readLen();

		gTutorialDic=new IntObjectMap<GTutorialConfig>(num);

		GTutorialConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GTutorialConfig();
			obj.readBytesFull(stream);
			gTutorialDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gTutorialLevel
	/// </summary>
	protected virtual void readTutorialLevel(BytesReadStream stream)
	{
		int num=stream.readLen();

		gTutorialLevelDic=new IntObjectMap<GTutorialLevelConfig>(num);

		GTutorialLevelConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GTutorialLevelConfig();
			obj.readBytesFull(stream);
			gTutorialLevelDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gUserType
	/// </summary>
	protected virtual void readUserType(BytesReadStream stream)
	{
		int num=stream.readLen();

		gUserTypeDic=new IntObjectMap<GUserTypeConfig>(num);

		GUserTypeConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GUserTypeConfig();
			obj.readBytesFull(stream);
			gUserTypeDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gVipLevel
	/// </summary>
	protected virtual void readVipLevel(BytesReadStream stream)
	{
		int num=stream.readLen();
		int len=stream.readLen();

		gVipLevelDic=new GVipLevelConfig[len];

		GVipLevelConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GVipLevelConfig();
			obj.readBytesFull(stream);
			gVipLevelDic[obj.id]=obj;
		}
	}

	/// <summary>
	/// 读取gWardrobeItem
	/// </summary>
	protected virtual void readWardrobeItem(BytesReadStream stream)
	{
		int num=stream.readLen();

		gWardrobeItemDic=new IntObjectMap<GWardrobeItemConfig>(num);

		GWardrobeItemConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GWardrobeItemConfig();
			obj.readBytesFull(stream);
			gWardrobeItemDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gWardrobeKind
	/// </summary>
	protected virtual void readWardrobeKind(BytesReadStream stream)
	{
		int num=stream.readLen();
		int len=stream.readLen();

		gWardrobeKindDic=new GWardrobeKindConfig[len];

		GWardrobeKindConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GWardrobeKindConfig();
			obj.readBytesFull(stream);
			gWardrobeKindDic[obj.id]=obj;
		}
	}

	/// <summary>
	/// 读取gWardrobeShop
	/// </summary>
	protected virtual void readWardrobeShop(BytesReadStream stream)
	{
		int num=stream.readLen();

		gWardrobeShopDic=new IntObjectMap<GWardrobeShopConfig>(num);

		GWardrobeShopConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GWardrobeShopConfig();
			obj.readBytesFull(stream);
			gWardrobeShopDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gWardrobeTheme
	/// </summary>
	protected virtual void readWardrobeTheme(BytesReadStream stream)
	{
		int num=stream.readLen();

		gWardrobeThemeDic=new IntObjectMap<GWardrobeThemeConfig>(num);

		GWardrobeThemeConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GWardrobeThemeConfig();
			obj.readBytesFull(stream);
			gWardrobeThemeDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gWelcomeBack
	/// </summary>
	protected virtual void readWelcomeBack(BytesReadStream stream)
	{
		int num=stream.readLen();

		gWelcomeBackDic=new IntObjectMap<GWelcomeBackConfig>(num);

		GWelcomeBackConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GWelcomeBackConfig();
			obj.readBytesFull(stream);
			gWelcomeBackDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gWhatisnew
	/// </summary>
	protected virtual void readWhatisnew(BytesReadStream stream)
	{
		int num=stream.readLen();

		gWhatisnewDic=new IntObjectMap<GWhatisnewConfig>(num);

		GWhatisnewConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GWhatisnewConfig();
			obj.readBytesFull(stream);
			gWhatisnewDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gWinAnimType
	/// </summary>
	protected virtual void readWinAnimType(BytesReadStream stream)
	{
		int num=stream.readLen();

		gWinAnimTypeDic=new IntObjectMap<GWinAnimTypeConfig>(num);

		GWinAnimTypeConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GWinAnimTypeConfig();
			obj.readBytesFull(stream);
			gWinAnimTypeDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gWinPop
	/// </summary>
	protected virtual void readWinPop(BytesReadStream stream)
	{
		int num=stream.readLen();

		gWinPopDic=new IntObjectMap<GWinPopConfig>(num);

		GWinPopConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GWinPopConfig();
			obj.readBytesFull(stream);
			gWinPopDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gWinningCardMain
	/// </summary>
	protected virtual void readWinningCardMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gWinningCardMainDic=new IntObjectMap<GWinningCardMainConfig>(num);

		GWinningCardMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GWinningCardMainConfig();
			obj.readBytesFull(stream);
			gWinningCardMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 读取gWinningStreakMain
	/// </summary>
	protected virtual void readWinningStreakMain(BytesReadStream stream)
	{
		int num=stream.readLen();

		gWinningStreakMainDic=new IntObjectMap<GWinningStreakMainConfig>(num);

		GWinningStreakMainConfig obj;

		for(int i=0;i<num;i++)
		{
			obj=new GWinningStreakMainConfig();
			obj.readBytesFull(stream);
			gWinningStreakMainDic.put(obj.id,obj);
		}
	}

	/// <summary>
	/// 设置一个表
	/// </summary>
	public override void setToConfigOne(int type)
	{
		base.setToConfigOne(type);

		switch(type)
		{
			case ConfigType.Global:
			{
				GGlobal.readFromData(global);
			}
				break;
			case ConfigType.Activity:
			{
				GActivityConfig.setGDic(gActivityDic);
			}
				break;
			case ConfigType.Currency:
			{
				GCurrencyConfig.setGDic(gCurrencyDic);
			}
				break;
			case ConfigType.Exchange:
			{
				GExchangeConfig.setGDic(gExchangeDic);
			}
				break;
			case ConfigType.Function:
			{
				GFunctionConfig.setGDic(gFunctionDic);
			}
				break;
			case ConfigType.Item:
			{
				GItemConfig.setGDic(gItemDic);
			}
				break;
			case ConfigType.Language:
			{
				GLanguageConfig.setGDic(gLanguageDic);
			}
				break;
			case ConfigType.LanguageType:
			{
				GLanguageTypeConfig.setGDic(gLanguageTypeDic);
			}
				break;
			case ConfigType.PushTopicType:
			{
				GPushTopicTypeConfig.setGDic(gPushTopicTypeDic);
			}
				break;
			case ConfigType.SubsectionRank:
			{
				GSubsectionRankConfig.setGDic(gSubsectionRankDic);
			}
				break;
			case ConfigType.Task:
			{
				GTaskConfig.setGDic(gTaskDic);
			}
				break;
			case ConfigType.Text:
			{
				GTextConfig.setGDic(gTextDic);
			}
				break;
			case ConfigType.UI:
			{
				GUIConfig.setGDic(guiDic);
			}
				break;
			case ConfigType.UILogic:
			{
				GUILogicConfig.setGDic(guiLogicDic);
			}
				break;
			case ConfigType.AchievementCareer:
			{
				GAchievementCareerConfig.setGDic(gAchievementCareerDic);
			}
				break;
			case ConfigType.AchievementGroup:
			{
				GAchievementGroupConfig.setGDic(gAchievementGroupDic);
			}
				break;
			case ConfigType.ActivityAddCardConnectNode:
			{
				GActivityAddCardConnectNodeConfig.setGDic(gActivityAddCardConnectNodeDic);
			}
				break;
			case ConfigType.ActivityAddCardNumPortal:
			{
				GActivityAddCardNumPortalConfig.setGDic(gActivityAddCardNumPortalDic);
			}
				break;
			case ConfigType.ActivityAnniversaryMain:
			{
				GActivityAnniversaryMainConfig.setGDic(gActivityAnniversaryMainDic);
			}
				break;
			case ConfigType.ActivityAnniversaryTask:
			{
				GActivityAnniversaryTaskConfig.setGDic(gActivityAnniversaryTaskDic);
			}
				break;
			case ConfigType.ActivityBattlePassMain:
			{
				GActivityBattlePassMainConfig.setGDic(gActivityBattlePassMainDic);
			}
				break;
			case ConfigType.ActivityBattlePassStageReward:
			{
				GActivityBattlePassStageRewardConfig.setGDic(gActivityBattlePassStageRewardDic);
			}
				break;
			case ConfigType.ActivityBlackJack:
			{
				GActivityBlackJackConfig.setGDic(gActivityBlackJackDic);
			}
				break;
			case ConfigType.ActivityBoxDropScript:
			{
				GActivityBoxDropScriptConfig.setGDic(gActivityBoxDropScriptDic);
			}
				break;
			case ConfigType.ActivityBoxItem:
			{
				GActivityBoxItemConfig.setGDic(gActivityBoxItemDic);
			}
				break;
			case ConfigType.ActivityBoxKeyMerge:
			{
				GActivityBoxKeyMergeConfig.setGDic(gActivityBoxKeyMergeDic);
			}
				break;
			case ConfigType.ActivityBoxMain:
			{
				GActivityBoxMainConfig.setGDic(gActivityBoxMainDic);
			}
				break;
			case ConfigType.ActivityBuildingItemPreSale:
			{
				GActivityBuildingItemPreSaleConfig.setGDic(gActivityBuildingItemPreSaleDic);
			}
				break;
			case ConfigType.ActivityDailyChallenge:
			{
				GActivityDailyChallengeConfig.setGDic(gActivityDailyChallengeDic);
			}
				break;
			case ConfigType.ActivityDailyChallengeShop:
			{
				GActivityDailyChallengeShopConfig.setGDic(gActivityDailyChallengeShopDic);
			}
				break;
			case ConfigType.ActivityDotsBoxes:
			{
				GActivityDotsBoxesConfig.setGDic(gActivityDotsBoxesDic);
			}
				break;
			case ConfigType.ActivityGiftShow:
			{
				GActivityGiftShowConfig.setGDic(gActivityGiftShowDic);
			}
				break;
			case ConfigType.ActivityGolf:
			{
				GActivityGolfConfig.setGDic(gActivityGolfDic);
			}
				break;
			case ConfigType.ActivityGrandReward:
			{
				GActivityGrandRewardConfig.setGDic(gActivityGrandRewardDic);
			}
				break;
			case ConfigType.ActivityGuessColor:
			{
				GActivityGuessColorConfig.setGDic(gActivityGuessColorDic);
			}
				break;
			case ConfigType.ActivityImageHelp:
			{
				GActivityImageHelpConfig.setGDic(gActivityImageHelpDic);
			}
				break;
			case ConfigType.ActivityInfoList:
			{
				GActivityInfoListConfig.setGDic(gActivityInfoListDic);
			}
				break;
			case ConfigType.ActivityKite:
			{
				GActivityKiteConfig.setGDic(gActivityKiteDic);
			}
				break;
			case ConfigType.ActivityLastWin:
			{
				GActivityLastWinConfig.setGDic(gActivityLastWinDic);
			}
				break;
			case ConfigType.ActivityLimitTimePassLevel:
			{
				GActivityLimitTimePassLevelConfig.setGDic(gActivityLimitTimePassLevelDic);
			}
				break;
			case ConfigType.ActivityNewTower:
			{
				GActivityNewTowerConfig.setGDic(gActivityNewTowerDic);
			}
				break;
			case ConfigType.ActivityNotice:
			{
				GActivityNoticeConfig.setGDic(gActivityNoticeDic);
			}
				break;
			case ConfigType.ActivityPVPCampInfo:
			{
				GActivityPVPCampInfoConfig.setGDic(gActivityPVPCampInfoDic);
			}
				break;
			case ConfigType.ActivityRadarExchange:
			{
				GActivityRadarExchangeConfig.setGDic(gActivityRadarExchangeDic);
			}
				break;
			case ConfigType.ActivityRadarIdentity:
			{
				GActivityRadarIdentityConfig.setGDic(gActivityRadarIdentityDic);
			}
				break;
			case ConfigType.ActivityReturnEncore:
			{
				GActivityReturnEncoreConfig.setGDic(gActivityReturnEncoreDic);
			}
				break;
			case ConfigType.ActivityShake:
			{
				GActivityShakeConfig.setGDic(gActivityShakeDic);
			}
				break;
			case ConfigType.ActivityShop:
			{
				GActivityShopConfig.setGDic(gActivityShopDic);
			}
				break;
			case ConfigType.ActivityStreakFeed:
			{
				GActivityStreakFeedConfig.setGDic(gActivityStreakFeedDic);
			}
				break;
			case ConfigType.ActivityTaskItem:
			{
				GActivityTaskItemConfig.setGDic(gActivityTaskItemDic);
			}
				break;
			case ConfigType.ActivityTaskMain:
			{
				GActivityTaskMainConfig.setGDic(gActivityTaskMainDic);
			}
				break;
			case ConfigType.ActivityTaskSubItem:
			{
				GActivityTaskSubItemConfig.setGDic(gActivityTaskSubItemDic);
			}
				break;
			case ConfigType.ActivityTiggerSlots:
			{
				GActivityTiggerSlotsConfig.setGDic(gActivityTiggerSlotsDic);
			}
				break;
			case ConfigType.ActivityTower:
			{
				GActivityTowerConfig.setGDic(gActivityTowerDic);
			}
				break;
			case ConfigType.ActivityTreasureHunt:
			{
				GActivityTreasureHuntConfig.setGDic(gActivityTreasureHuntDic);
			}
				break;
			case ConfigType.AdCampaignKeyword:
			{
				GAdCampaignKeywordConfig.setGDic(gAdCampaignKeywordDic);
			}
				break;
			case ConfigType.AdventureCollectItem:
			{
				GAdventureCollectItemConfig.setGDic(gAdventureCollectItemDic);
			}
				break;
			case ConfigType.AdventureDailyTask:
			{
				GAdventureDailyTaskConfig.setGDic(gAdventureDailyTaskDic);
			}
				break;
			case ConfigType.AdventureEnergyShop:
			{
				GAdventureEnergyShopConfig.setGDic(gAdventureEnergyShopDic);
			}
				break;
			case ConfigType.AdventureInitController:
			{
				GAdventureInitControllerConfig.setGDic(gAdventureInitControllerDic);
			}
				break;
			case ConfigType.AdventureItem:
			{
				GAdventureItemConfig.setGDic(gAdventureItemDic);
			}
				break;
			case ConfigType.AdventureMain:
			{
				GAdventureMainConfig.setGDic(gAdventureMainDic);
			}
				break;
			case ConfigType.AdventureTask:
			{
				GAdventureTaskConfig.setGDic(gAdventureTaskDic);
			}
				break;
			case ConfigType.AirBalloonMain:
			{
				GAirBalloonMainConfig.setGDic(gAirBalloonMainDic);
			}
				break;
			case ConfigType.AirBalloonStage:
			{
				GAirBalloonStageConfig.setGDic(gAirBalloonStageDic);
			}
				break;
			case ConfigType.Audio:
			{
				GAudioConfig.setGDic(gAudioDic);
			}
				break;
			case ConfigType.AutoBundle:
			{
				GAutoBundleConfig.setGDic(gAutoBundleDic);
			}
				break;
			case ConfigType.BattlePassMain:
			{
				GBattlePassMainConfig.setGDic(gBattlePassMainDic);
			}
				break;
			case ConfigType.BattlePassNewMain:
			{
				GBattlePassNewMainConfig.setGDic(gBattlePassNewMainDic);
			}
				break;
			case ConfigType.BattlePassNewStageReward:
			{
				GBattlePassNewStageRewardConfig.setGDic(gBattlePassNewStageRewardDic);
			}
				break;
			case ConfigType.BattlePassProLayer:
			{
				GBattlePassProLayerConfig.setGDic(gBattlePassProLayerDic);
			}
				break;
			case ConfigType.BattlePassProMain:
			{
				GBattlePassProMainConfig.setGDic(gBattlePassProMainDic);
			}
				break;
			case ConfigType.BattlePassProStageReward:
			{
				GBattlePassProStageRewardConfig.setGDic(gBattlePassProStageRewardDic);
			}
				break;
			case ConfigType.BattlePassStageReward:
			{
				GBattlePassStageRewardConfig.setGDic(gBattlePassStageRewardDic);
			}
				break;
			case ConfigType.BeatBoss:
			{
				GBeatBossConfig.setGDic(gBeatBossDic);
			}
				break;
			case ConfigType.BeatBossMain:
			{
				GBeatBossMainConfig.setGDic(gBeatBossMainDic);
			}
				break;
			case ConfigType.BingoGold:
			{
				GBingoGoldConfig.setGDic(gBingoGoldDic);
			}
				break;
			case ConfigType.BingoMain:
			{
				GBingoMainConfig.setGDic(gBingoMainDic);
			}
				break;
			case ConfigType.BlockColor:
			{
				GBlockColorConfig.setGDic(gBlockColorDic);
			}
				break;
			case ConfigType.BlockLevel:
			{
				GBlockLevelConfig.setGDic(gBlockLevelDic);
			}
				break;
			case ConfigType.BlockMain:
			{
				GBlockMainConfig.setGDic(gBlockMainDic);
			}
				break;
			case ConfigType.BlockMainSheet:
			{
				GBlockMainSheetConfig.setGDic(gBlockMainSheetDic);
			}
				break;
			case ConfigType.BoardGame:
			{
				GBoardGameConfig.setGDic(gBoardGameDic);
			}
				break;
			case ConfigType.BoardGameReward:
			{
				GBoardGameRewardConfig.setGDic(gBoardGameRewardDic);
			}
				break;
			case ConfigType.BoxCollectBox:
			{
				GBoxCollectBoxConfig.setGDic(gBoxCollectBoxDic);
			}
				break;
			case ConfigType.BoxCollectDropScript:
			{
				GBoxCollectDropScriptConfig.setGDic(gBoxCollectDropScriptDic);
			}
				break;
			case ConfigType.BoxCollectMain:
			{
				GBoxCollectMainConfig.setGDic(gBoxCollectMainDic);
			}
				break;
			case ConfigType.BuffActivityItem:
			{
				GBuffActivityItemConfig.setGDic(gBuffActivityItemDic);
			}
				break;
			case ConfigType.BuffActivityMain:
			{
				GBuffActivityMainConfig.setGDic(gBuffActivityMainDic);
			}
				break;
			case ConfigType.BuffDiscountConfig:
			{
				GBuffDiscountConfigConfig.setGDic(gBuffDiscountConfigDic);
			}
				break;
			case ConfigType.BuildingAnim:
			{
				GBuildingAnimConfig.setGDic(gBuildingAnimDic);
			}
				break;
			case ConfigType.BuildingBlock:
			{
				GBuildingBlockConfig.setGDic(gBuildingBlockDic);
			}
				break;
			case ConfigType.BuildingBranchTask:
			{
				GBuildingBranchTaskConfig.setGDic(gBuildingBranchTaskDic);
			}
				break;
			case ConfigType.BuildingClearAnim:
			{
				GBuildingClearAnimConfig.setGDic(gBuildingClearAnimDic);
			}
				break;
			case ConfigType.BuildingCollectionItem:
			{
				GBuildingCollectionItemConfig.setGDic(gBuildingCollectionItemDic);
			}
				break;
			case ConfigType.BuildingDlcInitController:
			{
				GBuildingDlcInitControllerConfig.setGDic(gBuildingDlcInitControllerDic);
			}
				break;
			case ConfigType.BuildingDlcInitData:
			{
				GBuildingDlcInitDataConfig.setGDic(gBuildingDlcInitDataDic);
			}
				break;
			case ConfigType.BuildingDlcTask:
			{
				GBuildingDlcTaskConfig.setGDic(gBuildingDlcTaskDic);
			}
				break;
			case ConfigType.BuildingGiftCameraPos:
			{
				GBuildingGiftCameraPosConfig.setGDic(gBuildingGiftCameraPosDic);
			}
				break;
			case ConfigType.BuildingGroupSkin:
			{
				GBuildingGroupSkinConfig.setGDic(gBuildingGroupSkinDic);
			}
				break;
			case ConfigType.BuildingGroupSkinMain:
			{
				GBuildingGroupSkinMainConfig.setGDic(gBuildingGroupSkinMainDic);
			}
				break;
			case ConfigType.BuildingInitController:
			{
				GBuildingInitControllerConfig.setGDic(gBuildingInitControllerDic);
			}
				break;
			case ConfigType.BuildingInitData:
			{
				GBuildingInitDataConfig.setGDic(gBuildingInitDataDic);
			}
				break;
			case ConfigType.BuildingInitSubMapController:
			{
				GBuildingInitSubMapControllerConfig.setGDic(gBuildingInitSubMapControllerDic);
			}
				break;
			case ConfigType.BuildingItem:
			{
				GBuildingItemConfig.setGDic(gBuildingItemDic);
			}
				break;
			case ConfigType.BuildingItemGroup:
			{
				GBuildingItemGroupConfig.setGDic(gBuildingItemGroupDic);
			}
				break;
			case ConfigType.BuildingItemSkin:
			{
				GBuildingItemSkinConfig.setGDic(gBuildingItemSkinDic);
			}
				break;
			case ConfigType.BuildingItemSuitIncome:
			{
				GBuildingItemSuitIncomeConfig.setGDic(gBuildingItemSuitIncomeDic);
			}
				break;
			case ConfigType.BuildingMain:
			{
				GBuildingMainConfig.setGDic(gBuildingMainDic);
			}
				break;
			case ConfigType.BuildingSpeak:
			{
				GBuildingSpeakConfig.setGDic(gBuildingSpeakDic);
			}
				break;
			case ConfigType.BuildingSubMapMain:
			{
				GBuildingSubMapMainConfig.setGDic(gBuildingSubMapMainDic);
			}
				break;
			case ConfigType.BuildingTaskAction:
			{
				GBuildingTaskActionConfig.setGDic(gBuildingTaskActionDic);
			}
				break;
			case ConfigType.BuildingTask:
			{
				GBuildingTaskConfig.setGDic(gBuildingTaskDic);
			}
				break;
			case ConfigType.BuildingTaskStage:
			{
				GBuildingTaskStageConfig.setGDic(gBuildingTaskStageDic);
			}
				break;
			case ConfigType.Bundle:
			{
				GBundleConfig.setGDic(gBundleDic);
			}
				break;
			case ConfigType.BundleHotfixTrigger:
			{
				GBundleHotfixTriggerConfig.setGDic(gBundleHotfixTriggerDic);
			}
				break;
			case ConfigType.CardCollectCard:
			{
				GCardCollectCardConfig.setGDic(gCardCollectCardDic);
			}
				break;
			case ConfigType.CardCollectCardPack:
			{
				GCardCollectCardPackConfig.setGDic(gCardCollectCardPackDic);
			}
				break;
			case ConfigType.CardCollectMain:
			{
				GCardCollectMainConfig.setGDic(gCardCollectMainDic);
			}
				break;
			case ConfigType.CardCollectScript:
			{
				GCardCollectScriptConfig.setGDic(gCardCollectScriptDic);
			}
				break;
			case ConfigType.CardCollectTopic:
			{
				GCardCollectTopicConfig.setGDic(gCardCollectTopicDic);
			}
				break;
			case ConfigType.CardRandomRewardNode:
			{
				GCardRandomRewardNodeConfig.setGDic(gCardRandomRewardNodeDic);
			}
				break;
			case ConfigType.CardRandomRewardNodeEvent:
			{
				GCardRandomRewardNodeEventConfig.setGDic(gCardRandomRewardNodeEventDic);
			}
				break;
			case ConfigType.CardSuit:
			{
				GCardSuitConfig.setGDic(gCardSuitDic);
			}
				break;
			case ConfigType.ChangeRoleNameCost:
			{
				GChangeRoleNameCostConfig.setGDic(gChangeRoleNameCostDic);
			}
				break;
			case ConfigType.ChargeRemarkKey:
			{
				GChargeRemarkKeyConfig.setGDic(gChargeRemarkKeyDic);
			}
				break;
			case ConfigType.ClaspsRingLevel:
			{
				GClaspsRingLevelConfig.setGDic(gClaspsRingLevelDic);
			}
				break;
			case ConfigType.ClientLogInfo:
			{
				GClientLogInfoConfig.setGDic(gClientLogInfoDic);
			}
				break;
			case ConfigType.CoinShop:
			{
				GCoinShopConfig.setGDic(gCoinShopDic);
			}
				break;
			case ConfigType.CoinShopProp:
			{
				GCoinShopPropConfig.setGDic(gCoinShopPropDic);
			}
				break;
			case ConfigType.ColoredEggs:
			{
				GColoredEggsConfig.setGDic(gColoredEggsDic);
			}
				break;
			case ConfigType.ColoredEggsPositionInfo:
			{
				GColoredEggsPositionInfoConfig.setGDic(gColoredEggsPositionInfoDic);
			}
				break;
			case ConfigType.CommonColumn:
			{
				GCommonColumnConfig.setGDic(gCommonColumnDic);
			}
				break;
			case ConfigType.CommunityActivation:
			{
				GCommunityActivationConfig.setGDic(gCommunityActivationDic);
			}
				break;
			case ConfigType.CommunityBadgeBGColor:
			{
				GCommunityBadgeBGColorConfig.setGDic(gCommunityBadgeBGColorDic);
			}
				break;
			case ConfigType.CommunityBadgeBorder:
			{
				GCommunityBadgeBorderConfig.setGDic(gCommunityBadgeBorderDic);
			}
				break;
			case ConfigType.CommunityBadgeDecor:
			{
				GCommunityBadgeDecorConfig.setGDic(gCommunityBadgeDecorDic);
			}
				break;
			case ConfigType.CommunityBadgeIcon:
			{
				GCommunityBadgeIconConfig.setGDic(gCommunityBadgeIconDic);
			}
				break;
			case ConfigType.Community:
			{
				GCommunityConfig.setGDic(gCommunityDic);
			}
				break;
			case ConfigType.CommunityMessage:
			{
				GCommunityMessageConfig.setGDic(gCommunityMessageDic);
			}
				break;
			case ConfigType.CommunityTask:
			{
				GCommunityTaskConfig.setGDic(gCommunityTaskDic);
			}
				break;
			case ConfigType.ConstellChallenge:
			{
				GConstellChallengeConfig.setGDic(gConstellChallengeDic);
			}
				break;
			case ConfigType.Constellation:
			{
				GConstellationConfig.setGDic(gConstellationDic);
			}
				break;
			case ConfigType.ContinuousLevelMain:
			{
				GContinuousLevelMainConfig.setGDic(gContinuousLevelMainDic);
			}
				break;
			case ConfigType.DanGradingFunctionInfo:
			{
				GDanGradingFunctionInfoConfig.setGDic(gDanGradingFunctionInfoDic);
			}
				break;
			case ConfigType.DanGradingInfo:
			{
				GDanGradingInfoConfig.setGDic(gDanGradingInfoDic);
			}
				break;
			case ConfigType.DebrisExchangeShop:
			{
				GDebrisExchangeShopConfig.setGDic(gDebrisExchangeShopDic);
			}
				break;
			case ConfigType.DecorateArea:
			{
				GDecorateAreaConfig.setGDic(gDecorateAreaDic);
			}
				break;
			case ConfigType.DecorateItem:
			{
				GDecorateItemConfig.setGDic(gDecorateItemDic);
			}
				break;
			case ConfigType.DecorateQuality:
			{
				GDecorateQualityConfig.setGDic(gDecorateQualityDic);
			}
				break;
			case ConfigType.DecorateTag:
			{
				GDecorateTagConfig.setGDic(gDecorateTagDic);
			}
				break;
			case ConfigType.DecorateType:
			{
				GDecorateTypeConfig.setGDic(gDecorateTypeDic);
			}
				break;
			case ConfigType.DegradedGiftPack:
			{
				GDegradedGiftPackConfig.setGDic(gDegradedGiftPackDic);
			}
				break;
			case ConfigType.Dialog:
			{
				GDialogConfig.setGDic(gDialogDic);
			}
				break;
			case ConfigType.DiaryDailyTask:
			{
				GDiaryDailyTaskConfig.setGDic(gDiaryDailyTaskDic);
			}
				break;
			case ConfigType.DicePkMain:
			{
				GDicePkMainConfig.setGDic(gDicePkMainDic);
			}
				break;
			case ConfigType.DinnerPartyMain:
			{
				GDinnerPartyMainConfig.setGDic(gDinnerPartyMainDic);
			}
				break;
			case ConfigType.DinnerPartyMergeItem:
			{
				GDinnerPartyMergeItemConfig.setGDic(gDinnerPartyMergeItemDic);
			}
				break;
			case ConfigType.DinnerPartyMergeMain:
			{
				GDinnerPartyMergeMainConfig.setGDic(gDinnerPartyMergeMainDic);
			}
				break;
			case ConfigType.DinnerPartyMergeSack:
			{
				GDinnerPartyMergeSackConfig.setGDic(gDinnerPartyMergeSackDic);
			}
				break;
			case ConfigType.DinnerPartyMergeTask:
			{
				GDinnerPartyMergeTaskConfig.setGDic(gDinnerPartyMergeTaskDic);
			}
				break;
			case ConfigType.DinnerPartyTask:
			{
				GDinnerPartyTaskConfig.setGDic(gDinnerPartyTaskDic);
			}
				break;
			case ConfigType.DiyCollectionBox:
			{
				GDiyCollectionBoxConfig.setGDic(gDiyCollectionBoxDic);
			}
				break;
			case ConfigType.DiyCollectionItem:
			{
				GDiyCollectionItemConfig.setGDic(gDiyCollectionItemDic);
			}
				break;
			case ConfigType.DiyCollectionMain:
			{
				GDiyCollectionMainConfig.setGDic(gDiyCollectionMainDic);
			}
				break;
			case ConfigType.DlcBuilding:
			{
				GDlcBuildingConfig.setGDic(gDlcBuildingDic);
			}
				break;
			case ConfigType.DreamFloristFlower:
			{
				GDreamFloristFlowerConfig.setGDic(gDreamFloristFlowerDic);
			}
				break;
			case ConfigType.DreamFloristMain:
			{
				GDreamFloristMainConfig.setGDic(gDreamFloristMainDic);
			}
				break;
			case ConfigType.DreamFloristOrder:
			{
				GDreamFloristOrderConfig.setGDic(gDreamFloristOrderDic);
			}
				break;
			case ConfigType.DreamFloristPot:
			{
				GDreamFloristPotConfig.setGDic(gDreamFloristPotDic);
			}
				break;
			case ConfigType.DreamFloristShop:
			{
				GDreamFloristShopConfig.setGDic(gDreamFloristShopDic);
			}
				break;
			case ConfigType.DriftingBottle:
			{
				GDriftingBottleConfig.setGDic(gDriftingBottleDic);
			}
				break;
			case ConfigType.DynamicActivityTime:
			{
				GDynamicActivityTimeConfig.setGDic(gDynamicActivityTimeDic);
			}
				break;
			case ConfigType.EatChickenDanGrading:
			{
				GEatChickenDanGradingConfig.setGDic(gEatChickenDanGradingDic);
			}
				break;
			case ConfigType.EatChickenMain:
			{
				GEatChickenMainConfig.setGDic(gEatChickenMainDic);
			}
				break;
			case ConfigType.Effect:
			{
				GEffectConfig.setGDic(gEffectDic);
			}
				break;
			case ConfigType.EmigratedCompetitionGroup:
			{
				GEmigratedCompetitionGroupConfig.setGDic(gEmigratedCompetitionGroupDic);
			}
				break;
			case ConfigType.EmigratedCompetitionMain:
			{
				GEmigratedCompetitionMainConfig.setGDic(gEmigratedCompetitionMainDic);
			}
				break;
			case ConfigType.EscapeMain:
			{
				GEscapeMainConfig.setGDic(gEscapeMainDic);
			}
				break;
			case ConfigType.EscapePlayerLayer:
			{
				GEscapePlayerLayerConfig.setGDic(gEscapePlayerLayerDic);
			}
				break;
			case ConfigType.EscapeStage:
			{
				GEscapeStageConfig.setGDic(gEscapeStageDic);
			}
				break;
			case ConfigType.EscapeStageReward:
			{
				GEscapeStageRewardConfig.setGDic(gEscapeStageRewardDic);
			}
				break;
			case ConfigType.ExcavateMapItem:
			{
				GExcavateMapItemConfig.setGDic(gExcavateMapItemDic);
			}
				break;
			case ConfigType.ExcavateMapLevel:
			{
				GExcavateMapLevelConfig.setGDic(gExcavateMapLevelDic);
			}
				break;
			case ConfigType.ExcavateMapMain:
			{
				GExcavateMapMainConfig.setGDic(gExcavateMapMainDic);
			}
				break;
			case ConfigType.ExcavateMazeBarrier:
			{
				GExcavateMazeBarrierConfig.setGDic(gExcavateMazeBarrierDic);
			}
				break;
			case ConfigType.ExcavateMazeItem:
			{
				GExcavateMazeItemConfig.setGDic(gExcavateMazeItemDic);
			}
				break;
			case ConfigType.ExcavateMazeMain:
			{
				GExcavateMazeMainConfig.setGDic(gExcavateMazeMainDic);
			}
				break;
			case ConfigType.ExcavateMazeProp:
			{
				GExcavateMazePropConfig.setGDic(gExcavateMazePropDic);
			}
				break;
			case ConfigType.ExcavateRewardMain:
			{
				GExcavateRewardMainConfig.setGDic(gExcavateRewardMainDic);
			}
				break;
			case ConfigType.FavorType:
			{
				GFavorTypeConfig.setGDic(gFavorTypeDic);
			}
				break;
			case ConfigType.FestivalPackMain:
			{
				GFestivalPackMainConfig.setGDic(gFestivalPackMainDic);
			}
				break;
			case ConfigType.FishingCollect:
			{
				GFishingCollectConfig.setGDic(gFishingCollectDic);
			}
				break;
			case ConfigType.FishingFish:
			{
				GFishingFishConfig.setGDic(gFishingFishDic);
			}
				break;
			case ConfigType.FishingMain:
			{
				GFishingMainConfig.setGDic(gFishingMainDic);
			}
				break;
			case ConfigType.FishingRate:
			{
				GFishingRateConfig.setGDic(gFishingRateDic);
			}
				break;
			case ConfigType.FishingStage:
			{
				GFishingStageConfig.setGDic(gFishingStageDic);
			}
				break;
			case ConfigType.FlopCardsLevel:
			{
				GFlopCardsLevelConfig.setGDic(gFlopCardsLevelDic);
			}
				break;
			case ConfigType.FlopCardsMain:
			{
				GFlopCardsMainConfig.setGDic(gFlopCardsMainDic);
			}
				break;
			case ConfigType.FlopCardsResources:
			{
				GFlopCardsResourcesConfig.setGDic(gFlopCardsResourcesDic);
			}
				break;
			case ConfigType.ForestAdventureLevel:
			{
				GForestAdventureLevelConfig.setGDic(gForestAdventureLevelDic);
			}
				break;
			case ConfigType.ForestAdventureMain:
			{
				GForestAdventureMainConfig.setGDic(gForestAdventureMainDic);
			}
				break;
			case ConfigType.FriendMoments:
			{
				GFriendMomentsConfig.setGDic(gFriendMomentsDic);
			}
				break;
			case ConfigType.FriendMomentsMessage:
			{
				GFriendMomentsMessageConfig.setGDic(gFriendMomentsMessageDic);
			}
				break;
			case ConfigType.FruitSlotsInfo:
			{
				GFruitSlotsInfoConfig.setGDic(gFruitSlotsInfoDic);
			}
				break;
			case ConfigType.FruitSlotsReward:
			{
				GFruitSlotsRewardConfig.setGDic(gFruitSlotsRewardDic);
			}
				break;
			case ConfigType.FunEventItem:
			{
				GFunEventItemConfig.setGDic(gFunEventItemDic);
			}
				break;
			case ConfigType.FunctionBuilding:
			{
				GFunctionBuildingConfig.setGDic(gFunctionBuildingDic);
			}
				break;
			case ConfigType.FunctionBuildingGuide:
			{
				GFunctionBuildingGuideConfig.setGDic(gFunctionBuildingGuideDic);
			}
				break;
			case ConfigType.FunctionBuildingLevelGuide:
			{
				GFunctionBuildingLevelGuideConfig.setGDic(gFunctionBuildingLevelGuideDic);
			}
				break;
			case ConfigType.FunctionBuildingLevelUP:
			{
				GFunctionBuildingLevelUPConfig.setGDic(gFunctionBuildingLevelUPDic);
			}
				break;
			case ConfigType.FunctionDressGroupInLte:
			{
				GFunctionDressGroupInLteConfig.setGDic(gFunctionDressGroupInLteDic);
			}
				break;
			case ConfigType.FunctionDressInLte:
			{
				GFunctionDressInLteConfig.setGDic(gFunctionDressInLteDic);
			}
				break;
			case ConfigType.GameBigTicketScript:
			{
				GGameBigTicketScriptConfig.setGDic(gGameBigTicketScriptDic);
			}
				break;
			case ConfigType.GameHelp:
			{
				GGameHelpConfig.setGDic(gGameHelpDic);
			}
				break;
			case ConfigType.GameItemSort:
			{
				GGameItemSortConfig.setGDic(gGameItemSortDic);
			}
				break;
			case ConfigType.GameLevelAdd5:
			{
				GGameLevelAdd5Config.setGDic(gGameLevelAdd5Dic);
			}
				break;
			case ConfigType.GameLevelAdd5Script:
			{
				GGameLevelAdd5ScriptConfig.setGDic(gGameLevelAdd5ScriptDic);
			}
				break;
			case ConfigType.GameLevelDrop:
			{
				GGameLevelDropConfig.setGDic(gGameLevelDropDic);
			}
				break;
			case ConfigType.GameLevelDynamic3Condition:
			{
				GGameLevelDynamic3ConditionConfig.setGDic(gGameLevelDynamic3ConditionDic);
			}
				break;
			case ConfigType.GameLevelDynamic3:
			{
				GGameLevelDynamic3Config.setGDic(gGameLevelDynamic3Dic);
			}
				break;
			case ConfigType.GameLevelDynamic3Dynamic:
			{
				GGameLevelDynamic3DynamicConfig.setGDic(gGameLevelDynamic3DynamicDic);
			}
				break;
			case ConfigType.GameLevelDynamic3Random:
			{
				GGameLevelDynamic3RandomConfig.setGDic(gGameLevelDynamic3RandomDic);
			}
				break;
			case ConfigType.GameLevelItem:
			{
				GGameLevelItemConfig.setGDic(gGameLevelItemDic);
			}
				break;
			case ConfigType.GameLevelScript:
			{
				GGameLevelScriptConfig.setGDic(gGameLevelScriptDic);
			}
				break;
			case ConfigType.GameLevelStreak:
			{
				GGameLevelStreakConfig.setGDic(gGameLevelStreakDic);
			}
				break;
			case ConfigType.GameNPC:
			{
				GGameNPCConfig.setGDic(gGameNPCDic);
			}
				break;
			case ConfigType.GameNightmareChooseQuestion:
			{
				GGameNightmareChooseQuestionConfig.setGDic(gGameNightmareChooseQuestionDic);
			}
				break;
			case ConfigType.GameNightmare:
			{
				GGameNightmareConfig.setGDic(gGameNightmareDic);
			}
				break;
			case ConfigType.GameNightmareScript:
			{
				GGameNightmareScriptConfig.setGDic(gGameNightmareScriptDic);
			}
				break;
			case ConfigType.GamePersonalRank:
			{
				GGamePersonalRankConfig.setGDic(gGamePersonalRankDic);
			}
				break;
			case ConfigType.GameSpineGuide:
			{
				GGameSpineGuideConfig.setGDic(gGameSpineGuideDic);
			}
				break;
			case ConfigType.GameStartAnimation:
			{
				GGameStartAnimationConfig.setGDic(gGameStartAnimationDic);
			}
				break;
			case ConfigType.Gashapon:
			{
				GGashaponConfig.setGDic(gGashaponDic);
			}
				break;
			case ConfigType.GashaponInfo:
			{
				GGashaponInfoConfig.setGDic(gGashaponInfoDic);
			}
				break;
			case ConfigType.GiftPackNewTemplateMain:
			{
				GGiftPackNewTemplateMainConfig.setGDic(gGiftPackNewTemplateMainDic);
			}
				break;
			case ConfigType.GiftPackTrigger:
			{
				GGiftPackTriggerConfig.setGDic(gGiftPackTriggerDic);
			}
				break;
			case ConfigType.GridTask:
			{
				GGridTaskConfig.setGDic(gGridTaskDic);
			}
				break;
			case ConfigType.GridTaskMain:
			{
				GGridTaskMainConfig.setGDic(gGridTaskMainDic);
			}
				break;
			case ConfigType.GrowthFound:
			{
				GGrowthFoundConfig.setGDic(gGrowthFoundDic);
			}
				break;
			case ConfigType.InitCreate:
			{
				GInitCreateConfig.setGDic(gInitCreateDic);
			}
				break;
			case ConfigType.Interactives:
			{
				GInteractivesConfig.setGDic(gInteractivesDic);
			}
				break;
			case ConfigType.JamClearLevel:
			{
				GJamClearLevelConfig.setGDic(gJamClearLevelDic);
			}
				break;
			case ConfigType.JewelMergeJewel:
			{
				GJewelMergeJewelConfig.setGDic(gJewelMergeJewelDic);
			}
				break;
			case ConfigType.JewelMergeMain:
			{
				GJewelMergeMainConfig.setGDic(gJewelMergeMainDic);
			}
				break;
			case ConfigType.JewelMergeOrnament:
			{
				GJewelMergeOrnamentConfig.setGDic(gJewelMergeOrnamentDic);
			}
				break;
			case ConfigType.JewelMergeSack:
			{
				GJewelMergeSackConfig.setGDic(gJewelMergeSackDic);
			}
				break;
			case ConfigType.LevelDropItem:
			{
				GLevelDropItemConfig.setGDic(gLevelDropItemDic);
			}
				break;
			case ConfigType.LevelFailed:
			{
				GLevelFailedConfig.setGDic(gLevelFailedDic);
			}
				break;
			case ConfigType.LevelFailedRate:
			{
				GLevelFailedRateConfig.setGDic(gLevelFailedRateDic);
			}
				break;
			case ConfigType.LevelWinningActivityTips:
			{
				GLevelWinningActivityTipsConfig.setGDic(gLevelWinningActivityTipsDic);
			}
				break;
			case ConfigType.LimitTimePassLevel:
			{
				GLimitTimePassLevelConfig.setGDic(gLimitTimePassLevelDic);
			}
				break;
			case ConfigType.LoadSpine:
			{
				GLoadSpineConfig.setGDic(gLoadSpineDic);
			}
				break;
			case ConfigType.LteResidentInfo:
			{
				GLteResidentInfoConfig.setGDic(gLteResidentInfoDic);
			}
				break;
			case ConfigType.LteResidentTask:
			{
				GLteResidentTaskConfig.setGDic(gLteResidentTaskDic);
			}
				break;
			case ConfigType.LuckSpin:
			{
				GLuckSpinConfig.setGDic(gLuckSpinDic);
			}
				break;
			case ConfigType.LuckSpinMainLv:
			{
				GLuckSpinMainLvConfig.setGDic(gLuckSpinMainLvDic);
			}
				break;
			case ConfigType.LuckSpinMainStar:
			{
				GLuckSpinMainStarConfig.setGDic(gLuckSpinMainStarDic);
			}
				break;
			case ConfigType.Mail:
			{
				GMailConfig.setGDic(gMailDic);
			}
				break;
			case ConfigType.MainLevelCollectGroup:
			{
				GMainLevelCollectGroupConfig.setGDic(gMainLevelCollectGroupDic);
			}
				break;
			case ConfigType.MainLevelCollectMain:
			{
				GMainLevelCollectMainConfig.setGDic(gMainLevelCollectMainDic);
			}
				break;
			case ConfigType.MainLevelCollectReward:
			{
				GMainLevelCollectRewardConfig.setGDic(gMainLevelCollectRewardDic);
			}
				break;
			case ConfigType.MakeupActions:
			{
				GMakeupActionsConfig.setGDic(gMakeupActionsDic);
			}
				break;
			case ConfigType.MakeupItem:
			{
				GMakeupItemConfig.setGDic(gMakeupItemDic);
			}
				break;
			case ConfigType.MakeupMain:
			{
				GMakeupMainConfig.setGDic(gMakeupMainDic);
			}
				break;
			case ConfigType.MapActivityBackground:
			{
				GMapActivityBackgroundConfig.setGDic(gMapActivityBackgroundDic);
			}
				break;
			case ConfigType.MapLevelBg:
			{
				GMapLevelBgConfig.setGDic(gMapLevelBgDic);
			}
				break;
			case ConfigType.MapLevel:
			{
				GMapLevelConfig.setGDic(gMapLevelDic);
			}
				break;
			case ConfigType.MapLevelCost:
			{
				GMapLevelCostConfig.setGDic(gMapLevelCostDic);
			}
				break;
			case ConfigType.MapLevelGlobal:
			{
				GMapLevelGlobalConfig.setGDic(gMapLevelGlobalDic);
			}
				break;
			case ConfigType.MemoryType:
			{
				GMemoryTypeConfig.setGDic(gMemoryTypeDic);
			}
				break;
			case ConfigType.MillionaireModel:
			{
				GMillionaireModelConfig.setGDic(gMillionaireModelDic);
			}
				break;
			case ConfigType.MillionaireType:
			{
				GMillionaireTypeConfig.setGDic(gMillionaireTypeDic);
			}
				break;
			case ConfigType.MiniGameKlondike:
			{
				GMiniGameKlondikeConfig.setGDic(gMiniGameKlondikeDic);
			}
				break;
			case ConfigType.MiniGameKlondikeMap:
			{
				GMiniGameKlondikeMapConfig.setGDic(gMiniGameKlondikeMapDic);
			}
				break;
			case ConfigType.MiniGameLevelGift:
			{
				GMiniGameLevelGiftConfig.setGDic(gMiniGameLevelGiftDic);
			}
				break;
			case ConfigType.MiniGameMain:
			{
				GMiniGameMainConfig.setGDic(gMiniGameMainDic);
			}
				break;
			case ConfigType.MiniGameRecharge:
			{
				GMiniGameRechargeConfig.setGDic(gMiniGameRechargeDic);
			}
				break;
			case ConfigType.MiniGameRetry:
			{
				GMiniGameRetryConfig.setGDic(gMiniGameRetryDic);
			}
				break;
			case ConfigType.MiniGameShop:
			{
				GMiniGameShopConfig.setGDic(gMiniGameShopDic);
			}
				break;
			case ConfigType.MonoplyMap:
			{
				GMonoplyMapConfig.setGDic(gMonoplyMapDic);
			}
				break;
			case ConfigType.MonoplyTask:
			{
				GMonoplyTaskConfig.setGDic(gMonoplyTaskDic);
			}
				break;
			case ConfigType.MonopolyNewEvent:
			{
				GMonopolyNewEventConfig.setGDic(gMonopolyNewEventDic);
			}
				break;
			case ConfigType.MonopolyNewExchangeShop:
			{
				GMonopolyNewExchangeShopConfig.setGDic(gMonopolyNewExchangeShopDic);
			}
				break;
			case ConfigType.MonopolyNewGame1:
			{
				GMonopolyNewGame1Config.setGDic(gMonopolyNewGame1Dic);
			}
				break;
			case ConfigType.MonopolyNewGame2:
			{
				GMonopolyNewGame2Config.setGDic(gMonopolyNewGame2Dic);
			}
				break;
			case ConfigType.MonopolyNewMain:
			{
				GMonopolyNewMainConfig.setGDic(gMonopolyNewMainDic);
			}
				break;
			case ConfigType.MonopolyNewMap:
			{
				GMonopolyNewMapConfig.setGDic(gMonopolyNewMapDic);
			}
				break;
			case ConfigType.MonopolyNewType:
			{
				GMonopolyNewTypeConfig.setGDic(gMonopolyNewTypeDic);
			}
				break;
			case ConfigType.MonopolyTokenInfo:
			{
				GMonopolyTokenInfoConfig.setGDic(gMonopolyTokenInfoDic);
			}
				break;
			case ConfigType.MonthSign:
			{
				GMonthSignConfig.setGDic(gMonthSignDic);
			}
				break;
			case ConfigType.MultiCoreLevel:
			{
				GMultiCoreLevelConfig.setGDic(gMultiCoreLevelDic);
			}
				break;
			case ConfigType.MultiCoreMain:
			{
				GMultiCoreMainConfig.setGDic(gMultiCoreMainDic);
			}
				break;
			case ConfigType.MyselfMemory:
			{
				GMyselfMemoryConfig.setGDic(gMyselfMemoryDic);
			}
				break;
			case ConfigType.NPCBehavior:
			{
				GNPCBehaviorConfig.setGDic(gnpcBehaviorDic);
			}
				break;
			case ConfigType.NPCBehaviorInteractive:
			{
				GNPCBehaviorInteractiveConfig.setGDic(gnpcBehaviorInteractiveDic);
			}
				break;
			case ConfigType.NPCBranchChapter:
			{
				GNPCBranchChapterConfig.setGDic(gnpcBranchChapterDic);
			}
				break;
			case ConfigType.NPCBranchDialog:
			{
				GNPCBranchDialogConfig.setGDic(gnpcBranchDialogDic);
			}
				break;
			case ConfigType.NPCBranchOption:
			{
				GNPCBranchOptionConfig.setGDic(gnpcBranchOptionDic);
			}
				break;
			case ConfigType.NPCBranchPackage:
			{
				GNPCBranchPackageConfig.setGDic(gnpcBranchPackageDic);
			}
				break;
			case ConfigType.NPCBranchPlot:
			{
				GNPCBranchPlotConfig.setGDic(gnpcBranchPlotDic);
			}
				break;
			case ConfigType.NPCBranchSummay:
			{
				GNPCBranchSummayConfig.setGDic(gnpcBranchSummayDic);
			}
				break;
			case ConfigType.NPCBranchWeChat:
			{
				GNPCBranchWeChatConfig.setGDic(gnpcBranchWeChatDic);
			}
				break;
			case ConfigType.NPCCharaterAnim:
			{
				GNPCCharaterAnimConfig.setGDic(gnpcCharaterAnimDic);
			}
				break;
			case ConfigType.NPCCharater:
			{
				GNPCCharaterConfig.setGDic(gnpcCharaterDic);
			}
				break;
			case ConfigType.NPCInteractive:
			{
				GNPCInteractiveConfig.setGDic(gnpcInteractiveDic);
			}
				break;
			case ConfigType.NPCNodeItemAnim:
			{
				GNPCNodeItemAnimConfig.setGDic(gnpcNodeItemAnimDic);
			}
				break;
			case ConfigType.NPCPhoto:
			{
				GNPCPhotoConfig.setGDic(gnpcPhotoDic);
			}
				break;
			case ConfigType.NewPveCommitPropsHard:
			{
				GNewPveCommitPropsHardConfig.setGDic(gNewPveCommitPropsHardDic);
			}
				break;
			case ConfigType.NewPveCommitPropsMain:
			{
				GNewPveCommitPropsMainConfig.setGDic(gNewPveCommitPropsMainDic);
			}
				break;
			case ConfigType.NewPveCommitPropsNpc:
			{
				GNewPveCommitPropsNpcConfig.setGDic(gNewPveCommitPropsNpcDic);
			}
				break;
			case ConfigType.NewTownMain:
			{
				GNewTownMainConfig.setGDic(gNewTownMainDic);
			}
				break;
			case ConfigType.NewTownRoom:
			{
				GNewTownRoomConfig.setGDic(gNewTownRoomDic);
			}
				break;
			case ConfigType.NodeBuff:
			{
				GNodeBuffConfig.setGDic(gNodeBuffDic);
			}
				break;
			case ConfigType.NormalRankInfoReward:
			{
				GNormalRankInfoRewardConfig.setGDic(gNormalRankInfoRewardDic);
			}
				break;
			case ConfigType.OlympicMain:
			{
				GOlympicMainConfig.setGDic(gOlympicMainDic);
			}
				break;
			case ConfigType.OlympicPeriodic:
			{
				GOlympicPeriodicConfig.setGDic(gOlympicPeriodicDic);
			}
				break;
			case ConfigType.OlympicStage:
			{
				GOlympicStageConfig.setGDic(gOlympicStageDic);
			}
				break;
			case ConfigType.OperationsActivity1:
			{
				GOperationsActivity1Config.setGDic(gOperationsActivity1Dic);
			}
				break;
			case ConfigType.OperationsActivity1DynamicCoin:
			{
				GOperationsActivity1DynamicCoinConfig.setGDic(gOperationsActivity1DynamicCoinDic);
			}
				break;
			case ConfigType.PeriodicGiftMain:
			{
				GPeriodicGiftMainConfig.setGDic(gPeriodicGiftMainDic);
			}
				break;
			case ConfigType.PeriodicGiftShop:
			{
				GPeriodicGiftShopConfig.setGDic(gPeriodicGiftShopDic);
			}
				break;
			case ConfigType.PersonalAdventureFunction:
			{
				GPersonalAdventureFunctionConfig.setGDic(gPersonalAdventureFunctionDic);
			}
				break;
			case ConfigType.PersonalAdventureFurniture:
			{
				GPersonalAdventureFurnitureConfig.setGDic(gPersonalAdventureFurnitureDic);
			}
				break;
			case ConfigType.PersonalAdventureLevelUP:
			{
				GPersonalAdventureLevelUPConfig.setGDic(gPersonalAdventureLevelUPDic);
			}
				break;
			case ConfigType.PersonalAdventureRoom:
			{
				GPersonalAdventureRoomConfig.setGDic(gPersonalAdventureRoomDic);
			}
				break;
			case ConfigType.PhasedAward:
			{
				GPhasedAwardConfig.setGDic(gPhasedAwardDic);
			}
				break;
			case ConfigType.PigFlyShop:
			{
				GPigFlyShopConfig.setGDic(gPigFlyShopDic);
			}
				break;
			case ConfigType.PigSavingPot:
			{
				GPigSavingPotConfig.setGDic(gPigSavingPotDic);
			}
				break;
			case ConfigType.PigSavingPotMain:
			{
				GPigSavingPotMainConfig.setGDic(gPigSavingPotMainDic);
			}
				break;
			case ConfigType.PiggyBank:
			{
				GPiggyBankConfig.setGDic(gPiggyBankDic);
			}
				break;
			case ConfigType.PkLevel:
			{
				GPkLevelConfig.setGDic(gPkLevelDic);
			}
				break;
			case ConfigType.PkMain:
			{
				GPkMainConfig.setGDic(gPkMainDic);
			}
				break;
			case ConfigType.PkRobot:
			{
				GPkRobotConfig.setGDic(gPkRobotDic);
			}
				break;
			case ConfigType.PrerogativeGift:
			{
				GPrerogativeGiftConfig.setGDic(gPrerogativeGiftDic);
			}
				break;
			case ConfigType.ProductType:
			{
				GProductTypeConfig.setGDic(gProductTypeDic);
			}
				break;
			case ConfigType.Prosperity:
			{
				GProsperityConfig.setGDic(gProsperityDic);
			}
				break;
			case ConfigType.ProsperityWay:
			{
				GProsperityWayConfig.setGDic(gProsperityWayDic);
			}
				break;
			case ConfigType.PuzzleGameDebris:
			{
				GPuzzleGameDebrisConfig.setGDic(gPuzzleGameDebrisDic);
			}
				break;
			case ConfigType.PuzzleGameMain:
			{
				GPuzzleGameMainConfig.setGDic(gPuzzleGameMainDic);
			}
				break;
			case ConfigType.PuzzleGamePicture:
			{
				GPuzzleGamePictureConfig.setGDic(gPuzzleGamePictureDic);
			}
				break;
			case ConfigType.PveSubmitProp:
			{
				GPveSubmitPropConfig.setGDic(gPveSubmitPropDic);
			}
				break;
			case ConfigType.PvpCollectExchangeDishes:
			{
				GPvpCollectExchangeDishesConfig.setGDic(gPvpCollectExchangeDishesDic);
			}
				break;
			case ConfigType.PvpCollectExchangeMain:
			{
				GPvpCollectExchangeMainConfig.setGDic(gPvpCollectExchangeMainDic);
			}
				break;
			case ConfigType.PvpCollectExchangeMaterial:
			{
				GPvpCollectExchangeMaterialConfig.setGDic(gPvpCollectExchangeMaterialDic);
			}
				break;
			case ConfigType.PvpCollectExchangeMenus:
			{
				GPvpCollectExchangeMenusConfig.setGDic(gPvpCollectExchangeMenusDic);
			}
				break;
			case ConfigType.PvpMultipleRank:
			{
				GPvpMultipleRankConfig.setGDic(gPvpMultipleRankDic);
			}
				break;
			case ConfigType.ResBaseInfo:
			{
				GResBaseInfoConfig.setGDic(gResBaseInfoDic);
			}
				break;
			case ConfigType.RmbShop:
			{
				GRmbShopConfig.setGDic(gRmbShopDic);
			}
				break;
			case ConfigType.RmbShopStore:
			{
				GRmbShopStoreConfig.setGDic(gRmbShopStoreDic);
			}
				break;
			case ConfigType.RobotRank:
			{
				GRobotRankConfig.setGDic(gRobotRankDic);
			}
				break;
			case ConfigType.RoleSkin:
			{
				GRoleSkinConfig.setGDic(gRoleSkinDic);
			}
				break;
			case ConfigType.RoomCompleted:
			{
				GRoomCompletedConfig.setGDic(gRoomCompletedDic);
			}
				break;
			case ConfigType.RoomLoad:
			{
				GRoomLoadConfig.setGDic(gRoomLoadDic);
			}
				break;
			case ConfigType.SevenDayGift:
			{
				GSevenDayGiftConfig.setGDic(gSevenDayGiftDic);
			}
				break;
			case ConfigType.Share:
			{
				GShareConfig.setGDic(gShareDic);
			}
				break;
			case ConfigType.SignInMain:
			{
				GSignInMainConfig.setGDic(gSignInMainDic);
			}
				break;
			case ConfigType.SmallAmountPackMain:
			{
				GSmallAmountPackMainConfig.setGDic(gSmallAmountPackMainDic);
			}
				break;
			case ConfigType.SmashEgg:
			{
				GSmashEggConfig.setGDic(gSmashEggDic);
			}
				break;
			case ConfigType.SmashEggInfo:
			{
				GSmashEggInfoConfig.setGDic(gSmashEggInfoDic);
			}
				break;
			case ConfigType.SpecialTask:
			{
				GSpecialTaskConfig.setGDic(gSpecialTaskDic);
			}
				break;
			case ConfigType.StarDetail:
			{
				GStarDetailConfig.setGDic(gStarDetailDic);
			}
				break;
			case ConfigType.StoryInteractive:
			{
				GStoryInteractiveConfig.setGDic(gStoryInteractiveDic);
			}
				break;
			case ConfigType.StreakBonus:
			{
				GStreakBonusConfig.setGDic(gStreakBonusDic);
			}
				break;
			case ConfigType.StreakRewardType:
			{
				GStreakRewardTypeConfig.setGDic(gStreakRewardTypeDic);
			}
				break;
			case ConfigType.SubGameKlondike:
			{
				GSubGameKlondikeConfig.setGDic(gSubGameKlondikeDic);
			}
				break;
			case ConfigType.SubGameKlondikeMap:
			{
				GSubGameKlondikeMapConfig.setGDic(gSubGameKlondikeMapDic);
			}
				break;
			case ConfigType.SubGameLevel:
			{
				GSubGameLevelConfig.setGDic(gSubGameLevelDic);
			}
				break;
			case ConfigType.SubGameMain:
			{
				GSubGameMainConfig.setGDic(gSubGameMainDic);
			}
				break;
			case ConfigType.SubsectionRankReward:
			{
				GSubsectionRankRewardConfig.setGDic(gSubsectionRankRewardDic);
			}
				break;
			case ConfigType.TangramDebris:
			{
				GTangramDebrisConfig.setGDic(gTangramDebrisDic);
			}
				break;
			case ConfigType.TangramGameMain:
			{
				GTangramGameMainConfig.setGDic(gTangramGameMainDic);
			}
				break;
			case ConfigType.TangramRiddle:
			{
				GTangramRiddleConfig.setGDic(gTangramRiddleDic);
			}
				break;
			case ConfigType.TaskArray:
			{
				GTaskArrayConfig.setGDic(gTaskArrayDic);
			}
				break;
			case ConfigType.ThreeClearItem:
			{
				GThreeClearItemConfig.setGDic(gThreeClearItemDic);
			}
				break;
			case ConfigType.ThreeClearLevel:
			{
				GThreeClearLevelConfig.setGDic(gThreeClearLevelDic);
			}
				break;
			case ConfigType.TutorialCard:
			{
				GTutorialCardConfig.setGDic(gTutorialCardDic);
			}
				break;
			case ConfigType.Tutorial:
			{
				GTutorialConfig.setGDic(gTutorialDic);
			}
				break;
			case ConfigType.TutorialLevel:
			{
				GTutorialLevelConfig.setGDic(gTutorialLevelDic);
			}
				break;
			case ConfigType.UserType:
			{
				GUserTypeConfig.setGDic(gUserTypeDic);
			}
				break;
			case ConfigType.VipLevel:
			{
				GVipLevelConfig.setGDic(gVipLevelDic);
			}
				break;
			case ConfigType.WardrobeItem:
			{
				GWardrobeItemConfig.setGDic(gWardrobeItemDic);
			}
				break;
			case ConfigType.WardrobeKind:
			{
				GWardrobeKindConfig.setGDic(gWardrobeKindDic);
			}
				break;
			case ConfigType.WardrobeShop:
			{
				GWardrobeShopConfig.setGDic(gWardrobeShopDic);
			}
				break;
			case ConfigType.WardrobeTheme:
			{
				GWardrobeThemeConfig.setGDic(gWardrobeThemeDic);
			}
				break;
			case ConfigType.WelcomeBack:
			{
				GWelcomeBackConfig.setGDic(gWelcomeBackDic);
			}
				break;
			case ConfigType.Whatisnew:
			{
				GWhatisnewConfig.setGDic(gWhatisnewDic);
			}
				break;
			case ConfigType.WinAnimType:
			{
				GWinAnimTypeConfig.setGDic(gWinAnimTypeDic);
			}
				break;
			case ConfigType.WinPop:
			{
				GWinPopConfig.setGDic(gWinPopDic);
			}
				break;
			case ConfigType.WinningCardMain:
			{
				GWinningCardMainConfig.setGDic(gWinningCardMainDic);
			}
				break;
			case ConfigType.WinningStreakMain:
			{
				GWinningStreakMainConfig.setGDic(gWinningStreakMainDic);
			}
				break;
		}
	}

	/// <summary>
	/// 增量添加一个表
	/// </summary>
	public override void addToConfigOne(int type)
	{
		base.addToConfigOne(type);

		switch(type)
		{
			case ConfigType.Global:
			{
				GGlobal.readFromData(global);
			}
				break;
			case ConfigType.Activity:
			{
				GActivityConfig.addGDic(gActivityDic);
			}
				break;
			case ConfigType.Currency:
			{
				GCurrencyConfig.addGDic(gCurrencyDic);
			}
				break;
			case ConfigType.Exchange:
			{
				GExchangeConfig.addGDic(gExchangeDic);
			}
				break;
			case ConfigType.Function:
			{
				GFunctionConfig.addGDic(gFunctionDic);
			}
				break;
			case ConfigType.Item:
			{
				GItemConfig.addGDic(gItemDic);
			}
				break;
			case ConfigType.Language:
			{
				GLanguageConfig.addGDic(gLanguageDic);
			}
				break;
			case ConfigType.LanguageType:
			{
				GLanguageTypeConfig.addGDic(gLanguageTypeDic);
			}
				break;
			case ConfigType.PushTopicType:
			{
				GPushTopicTypeConfig.addGDic(gPushTopicTypeDic);
			}
				break;
			case ConfigType.SubsectionRank:
			{
				GSubsectionRankConfig.addGDic(gSubsectionRankDic);
			}
				break;
			case ConfigType.Task:
			{
				GTaskConfig.addGDic(gTaskDic);
			}
				break;
			case ConfigType.Text:
			{
				GTextConfig.addGDic(gTextDic);
			}
				break;
			case ConfigType.UI:
			{
				GUIConfig.addGDic(guiDic);
			}
				break;
			case ConfigType.UILogic:
			{
				GUILogicConfig.addGDic(guiLogicDic);
			}
				break;
			case ConfigType.AchievementCareer:
			{
				GAchievementCareerConfig.addGDic(gAchievementCareerDic);
			}
				break;
			case ConfigType.AchievementGroup:
			{
				GAchievementGroupConfig.addGDic(gAchievementGroupDic);
			}
				break;
			case ConfigType.ActivityAddCardConnectNode:
			{
				GActivityAddCardConnectNodeConfig.addGDic(gActivityAddCardConnectNodeDic);
			}
				break;
			case ConfigType.ActivityAddCardNumPortal:
			{
				GActivityAddCardNumPortalConfig.addGDic(gActivityAddCardNumPortalDic);
			}
				break;
			case ConfigType.ActivityAnniversaryMain:
			{
				GActivityAnniversaryMainConfig.addGDic(gActivityAnniversaryMainDic);
			}
				break;
			case ConfigType.ActivityAnniversaryTask:
			{
				GActivityAnniversaryTaskConfig.addGDic(gActivityAnniversaryTaskDic);
			}
				break;
			case ConfigType.ActivityBattlePassMain:
			{
				GActivityBattlePassMainConfig.addGDic(gActivityBattlePassMainDic);
			}
				break;
			case ConfigType.ActivityBattlePassStageReward:
			{
				GActivityBattlePassStageRewardConfig.addGDic(gActivityBattlePassStageRewardDic);
			}
				break;
			case ConfigType.ActivityBlackJack:
			{
				GActivityBlackJackConfig.addGDic(gActivityBlackJackDic);
			}
				break;
			case ConfigType.ActivityBoxDropScript:
			{
				GActivityBoxDropScriptConfig.addGDic(gActivityBoxDropScriptDic);
			}
				break;
			case ConfigType.ActivityBoxItem:
			{
				GActivityBoxItemConfig.addGDic(gActivityBoxItemDic);
			}
				break;
			case ConfigType.ActivityBoxKeyMerge:
			{
				GActivityBoxKeyMergeConfig.addGDic(gActivityBoxKeyMergeDic);
			}
				break;
			case ConfigType.ActivityBoxMain:
			{
				GActivityBoxMainConfig.addGDic(gActivityBoxMainDic);
			}
				break;
			case ConfigType.ActivityBuildingItemPreSale:
			{
				GActivityBuildingItemPreSaleConfig.addGDic(gActivityBuildingItemPreSaleDic);
			}
				break;
			case ConfigType.ActivityDailyChallenge:
			{
				GActivityDailyChallengeConfig.addGDic(gActivityDailyChallengeDic);
			}
				break;
			case ConfigType.ActivityDailyChallengeShop:
			{
				GActivityDailyChallengeShopConfig.addGDic(gActivityDailyChallengeShopDic);
			}
				break;
			case ConfigType.ActivityDotsBoxes:
			{
				GActivityDotsBoxesConfig.addGDic(gActivityDotsBoxesDic);
			}
				break;
			case ConfigType.ActivityGiftShow:
			{
				GActivityGiftShowConfig.addGDic(gActivityGiftShowDic);
			}
				break;
			case ConfigType.ActivityGolf:
			{
				GActivityGolfConfig.addGDic(gActivityGolfDic);
			}
				break;
			case ConfigType.ActivityGrandReward:
			{
				GActivityGrandRewardConfig.addGDic(gActivityGrandRewardDic);
			}
				break;
			case ConfigType.ActivityGuessColor:
			{
				GActivityGuessColorConfig.addGDic(gActivityGuessColorDic);
			}
				break;
			case ConfigType.ActivityImageHelp:
			{
				GActivityImageHelpConfig.addGDic(gActivityImageHelpDic);
			}
				break;
			case ConfigType.ActivityInfoList:
			{
				GActivityInfoListConfig.addGDic(gActivityInfoListDic);
			}
				break;
			case ConfigType.ActivityKite:
			{
				GActivityKiteConfig.addGDic(gActivityKiteDic);
			}
				break;
			case ConfigType.ActivityLastWin:
			{
				GActivityLastWinConfig.addGDic(gActivityLastWinDic);
			}
				break;
			case ConfigType.ActivityLimitTimePassLevel:
			{
				GActivityLimitTimePassLevelConfig.addGDic(gActivityLimitTimePassLevelDic);
			}
				break;
			case ConfigType.ActivityNewTower:
			{
				GActivityNewTowerConfig.addGDic(gActivityNewTowerDic);
			}
				break;
			case ConfigType.ActivityNotice:
			{
				GActivityNoticeConfig.addGDic(gActivityNoticeDic);
			}
				break;
			case ConfigType.ActivityPVPCampInfo:
			{
				GActivityPVPCampInfoConfig.addGDic(gActivityPVPCampInfoDic);
			}
				break;
			case ConfigType.ActivityRadarExchange:
			{
				GActivityRadarExchangeConfig.addGDic(gActivityRadarExchangeDic);
			}
				break;
			case ConfigType.ActivityRadarIdentity:
			{
				GActivityRadarIdentityConfig.addGDic(gActivityRadarIdentityDic);
			}
				break;
			case ConfigType.ActivityReturnEncore:
			{
				GActivityReturnEncoreConfig.addGDic(gActivityReturnEncoreDic);
			}
				break;
			case ConfigType.ActivityShake:
			{
				GActivityShakeConfig.addGDic(gActivityShakeDic);
			}
				break;
			case ConfigType.ActivityShop:
			{
				GActivityShopConfig.addGDic(gActivityShopDic);
			}
				break;
			case ConfigType.ActivityStreakFeed:
			{
				GActivityStreakFeedConfig.addGDic(gActivityStreakFeedDic);
			}
				break;
			case ConfigType.ActivityTaskItem:
			{
				GActivityTaskItemConfig.addGDic(gActivityTaskItemDic);
			}
				break;
			case ConfigType.ActivityTaskMain:
			{
				GActivityTaskMainConfig.addGDic(gActivityTaskMainDic);
			}
				break;
			case ConfigType.ActivityTaskSubItem:
			{
				GActivityTaskSubItemConfig.addGDic(gActivityTaskSubItemDic);
			}
				break;
			case ConfigType.ActivityTiggerSlots:
			{
				GActivityTiggerSlotsConfig.addGDic(gActivityTiggerSlotsDic);
			}
				break;
			case ConfigType.ActivityTower:
			{
				GActivityTowerConfig.addGDic(gActivityTowerDic);
			}
				break;
			case ConfigType.ActivityTreasureHunt:
			{
				GActivityTreasureHuntConfig.addGDic(gActivityTreasureHuntDic);
			}
				break;
			case ConfigType.AdCampaignKeyword:
			{
				GAdCampaignKeywordConfig.addGDic(gAdCampaignKeywordDic);
			}
				break;
			case ConfigType.AdventureCollectItem:
			{
				GAdventureCollectItemConfig.addGDic(gAdventureCollectItemDic);
			}
				break;
			case ConfigType.AdventureDailyTask:
			{
				GAdventureDailyTaskConfig.addGDic(gAdventureDailyTaskDic);
			}
				break;
			case ConfigType.AdventureEnergyShop:
			{
				GAdventureEnergyShopConfig.addGDic(gAdventureEnergyShopDic);
			}
				break;
			case ConfigType.AdventureInitController:
			{
				GAdventureInitControllerConfig.addGDic(gAdventureInitControllerDic);
			}
				break;
			case ConfigType.AdventureItem:
			{
				GAdventureItemConfig.addGDic(gAdventureItemDic);
			}
				break;
			case ConfigType.AdventureMain:
			{
				GAdventureMainConfig.addGDic(gAdventureMainDic);
			}
				break;
			case ConfigType.AdventureTask:
			{
				GAdventureTaskConfig.addGDic(gAdventureTaskDic);
			}
				break;
			case ConfigType.AirBalloonMain:
			{
				GAirBalloonMainConfig.addGDic(gAirBalloonMainDic);
			}
				break;
			case ConfigType.AirBalloonStage:
			{
				GAirBalloonStageConfig.addGDic(gAirBalloonStageDic);
			}
				break;
			case ConfigType.Audio:
			{
				GAudioConfig.addGDic(gAudioDic);
			}
				break;
			case ConfigType.AutoBundle:
			{
				GAutoBundleConfig.addGDic(gAutoBundleDic);
			}
				break;
			case ConfigType.BattlePassMain:
			{
				GBattlePassMainConfig.addGDic(gBattlePassMainDic);
			}
				break;
			case ConfigType.BattlePassNewMain:
			{
				GBattlePassNewMainConfig.addGDic(gBattlePassNewMainDic);
			}
				break;
			case ConfigType.BattlePassNewStageReward:
			{
				GBattlePassNewStageRewardConfig.addGDic(gBattlePassNewStageRewardDic);
			}
				break;
			case ConfigType.BattlePassProLayer:
			{
				GBattlePassProLayerConfig.addGDic(gBattlePassProLayerDic);
			}
				break;
			case ConfigType.BattlePassProMain:
			{
				GBattlePassProMainConfig.addGDic(gBattlePassProMainDic);
			}
				break;
			case ConfigType.BattlePassProStageReward:
			{
				GBattlePassProStageRewardConfig.addGDic(gBattlePassProStageRewardDic);
			}
				break;
			case ConfigType.BattlePassStageReward:
			{
				GBattlePassStageRewardConfig.addGDic(gBattlePassStageRewardDic);
			}
				break;
			case ConfigType.BeatBoss:
			{
				GBeatBossConfig.addGDic(gBeatBossDic);
			}
				break;
			case ConfigType.BeatBossMain:
			{
				GBeatBossMainConfig.addGDic(gBeatBossMainDic);
			}
				break;
			case ConfigType.BingoGold:
			{
				GBingoGoldConfig.addGDic(gBingoGoldDic);
			}
				break;
			case ConfigType.BingoMain:
			{
				GBingoMainConfig.addGDic(gBingoMainDic);
			}
				break;
			case ConfigType.BlockColor:
			{
				GBlockColorConfig.addGDic(gBlockColorDic);
			}
				break;
			case ConfigType.BlockLevel:
			{
				GBlockLevelConfig.addGDic(gBlockLevelDic);
			}
				break;
			case ConfigType.BlockMain:
			{
				GBlockMainConfig.addGDic(gBlockMainDic);
			}
				break;
			case ConfigType.BlockMainSheet:
			{
				GBlockMainSheetConfig.addGDic(gBlockMainSheetDic);
			}
				break;
			case ConfigType.BoardGame:
			{
				GBoardGameConfig.addGDic(gBoardGameDic);
			}
				break;
			case ConfigType.BoardGameReward:
			{
				GBoardGameRewardConfig.addGDic(gBoardGameRewardDic);
			}
				break;
			case ConfigType.BoxCollectBox:
			{
				GBoxCollectBoxConfig.addGDic(gBoxCollectBoxDic);
			}
				break;
			case ConfigType.BoxCollectDropScript:
			{
				GBoxCollectDropScriptConfig.addGDic(gBoxCollectDropScriptDic);
			}
				break;
			case ConfigType.BoxCollectMain:
			{
				GBoxCollectMainConfig.addGDic(gBoxCollectMainDic);
			}
				break;
			case ConfigType.BuffActivityItem:
			{
				GBuffActivityItemConfig.addGDic(gBuffActivityItemDic);
			}
				break;
			case ConfigType.BuffActivityMain:
			{
				GBuffActivityMainConfig.addGDic(gBuffActivityMainDic);
			}
				break;
			case ConfigType.BuffDiscountConfig:
			{
				GBuffDiscountConfigConfig.addGDic(gBuffDiscountConfigDic);
			}
				break;
			case ConfigType.BuildingAnim:
			{
				GBuildingAnimConfig.addGDic(gBuildingAnimDic);
			}
				break;
			case ConfigType.BuildingBlock:
			{
				GBuildingBlockConfig.addGDic(gBuildingBlockDic);
			}
				break;
			case ConfigType.BuildingBranchTask:
			{
				GBuildingBranchTaskConfig.addGDic(gBuildingBranchTaskDic);
			}
				break;
			case ConfigType.BuildingClearAnim:
			{
				GBuildingClearAnimConfig.addGDic(gBuildingClearAnimDic);
			}
				break;
			case ConfigType.BuildingCollectionItem:
			{
				GBuildingCollectionItemConfig.addGDic(gBuildingCollectionItemDic);
			}
				break;
			case ConfigType.BuildingDlcInitController:
			{
				GBuildingDlcInitControllerConfig.addGDic(gBuildingDlcInitControllerDic);
			}
				break;
			case ConfigType.BuildingDlcInitData:
			{
				GBuildingDlcInitDataConfig.addGDic(gBuildingDlcInitDataDic);
			}
				break;
			case ConfigType.BuildingDlcTask:
			{
				GBuildingDlcTaskConfig.addGDic(gBuildingDlcTaskDic);
			}
				break;
			case ConfigType.BuildingGiftCameraPos:
			{
				GBuildingGiftCameraPosConfig.addGDic(gBuildingGiftCameraPosDic);
			}
				break;
			case ConfigType.BuildingGroupSkin:
			{
				GBuildingGroupSkinConfig.addGDic(gBuildingGroupSkinDic);
			}
				break;
			case ConfigType.BuildingGroupSkinMain:
			{
				GBuildingGroupSkinMainConfig.addGDic(gBuildingGroupSkinMainDic);
			}
				break;
			case ConfigType.BuildingInitController:
			{
				GBuildingInitControllerConfig.addGDic(gBuildingInitControllerDic);
			}
				break;
			case ConfigType.BuildingInitData:
			{
				GBuildingInitDataConfig.addGDic(gBuildingInitDataDic);
			}
				break;
			case ConfigType.BuildingInitSubMapController:
			{
				GBuildingInitSubMapControllerConfig.addGDic(gBuildingInitSubMapControllerDic);
			}
				break;
			case ConfigType.BuildingItem:
			{
				GBuildingItemConfig.addGDic(gBuildingItemDic);
			}
				break;
			case ConfigType.BuildingItemGroup:
			{
				GBuildingItemGroupConfig.addGDic(gBuildingItemGroupDic);
			}
				break;
			case ConfigType.BuildingItemSkin:
			{
				GBuildingItemSkinConfig.addGDic(gBuildingItemSkinDic);
			}
				break;
			case ConfigType.BuildingItemSuitIncome:
			{
				GBuildingItemSuitIncomeConfig.addGDic(gBuildingItemSuitIncomeDic);
			}
				break;
			case ConfigType.BuildingMain:
			{
				GBuildingMainConfig.addGDic(gBuildingMainDic);
			}
				break;
			case ConfigType.BuildingSpeak:
			{
				GBuildingSpeakConfig.addGDic(gBuildingSpeakDic);
			}
				break;
			case ConfigType.BuildingSubMapMain:
			{
				GBuildingSubMapMainConfig.addGDic(gBuildingSubMapMainDic);
			}
				break;
			case ConfigType.BuildingTaskAction:
			{
				GBuildingTaskActionConfig.addGDic(gBuildingTaskActionDic);
			}
				break;
			case ConfigType.BuildingTask:
			{
				GBuildingTaskConfig.addGDic(gBuildingTaskDic);
			}
				break;
			case ConfigType.BuildingTaskStage:
			{
				GBuildingTaskStageConfig.addGDic(gBuildingTaskStageDic);
			}
				break;
			case ConfigType.Bundle:
			{
				GBundleConfig.addGDic(gBundleDic);
			}
				break;
			case ConfigType.BundleHotfixTrigger:
			{
				GBundleHotfixTriggerConfig.addGDic(gBundleHotfixTriggerDic);
			}
				break;
			case ConfigType.CardCollectCard:
			{
				GCardCollectCardConfig.addGDic(gCardCollectCardDic);
			}
				break;
			case ConfigType.CardCollectCardPack:
			{
				GCardCollectCardPackConfig.addGDic(gCardCollectCardPackDic);
			}
				break;
			case ConfigType.CardCollectMain:
			{
				GCardCollectMainConfig.addGDic(gCardCollectMainDic);
			}
				break;
			case ConfigType.CardCollectScript:
			{
				GCardCollectScriptConfig.addGDic(gCardCollectScriptDic);
			}
				break;
			case ConfigType.CardCollectTopic:
			{
				GCardCollectTopicConfig.addGDic(gCardCollectTopicDic);
			}
				break;
			case ConfigType.CardRandomRewardNode:
			{
				GCardRandomRewardNodeConfig.addGDic(gCardRandomRewardNodeDic);
			}
				break;
			case ConfigType.CardRandomRewardNodeEvent:
			{
				GCardRandomRewardNodeEventConfig.addGDic(gCardRandomRewardNodeEventDic);
			}
				break;
			case ConfigType.CardSuit:
			{
				GCardSuitConfig.addGDic(gCardSuitDic);
			}
				break;
			case ConfigType.ChangeRoleNameCost:
			{
				GChangeRoleNameCostConfig.addGDic(gChangeRoleNameCostDic);
			}
				break;
			case ConfigType.ChargeRemarkKey:
			{
				GChargeRemarkKeyConfig.addGDic(gChargeRemarkKeyDic);
			}
				break;
			case ConfigType.ClaspsRingLevel:
			{
				GClaspsRingLevelConfig.addGDic(gClaspsRingLevelDic);
			}
				break;
			case ConfigType.ClientLogInfo:
			{
				GClientLogInfoConfig.addGDic(gClientLogInfoDic);
			}
				break;
			case ConfigType.CoinShop:
			{
				GCoinShopConfig.addGDic(gCoinShopDic);
			}
				break;
			case ConfigType.CoinShopProp:
			{
				GCoinShopPropConfig.addGDic(gCoinShopPropDic);
			}
				break;
			case ConfigType.ColoredEggs:
			{
				GColoredEggsConfig.addGDic(gColoredEggsDic);
			}
				break;
			case ConfigType.ColoredEggsPositionInfo:
			{
				GColoredEggsPositionInfoConfig.addGDic(gColoredEggsPositionInfoDic);
			}
				break;
			case ConfigType.CommonColumn:
			{
				GCommonColumnConfig.addGDic(gCommonColumnDic);
			}
				break;
			case ConfigType.CommunityActivation:
			{
				GCommunityActivationConfig.addGDic(gCommunityActivationDic);
			}
				break;
			case ConfigType.CommunityBadgeBGColor:
			{
				GCommunityBadgeBGColorConfig.addGDic(gCommunityBadgeBGColorDic);
			}
				break;
			case ConfigType.CommunityBadgeBorder:
			{
				GCommunityBadgeBorderConfig.addGDic(gCommunityBadgeBorderDic);
			}
				break;
			case ConfigType.CommunityBadgeDecor:
			{
				GCommunityBadgeDecorConfig.addGDic(gCommunityBadgeDecorDic);
			}
				break;
			case ConfigType.CommunityBadgeIcon:
			{
				GCommunityBadgeIconConfig.addGDic(gCommunityBadgeIconDic);
			}
				break;
			case ConfigType.Community:
			{
				GCommunityConfig.addGDic(gCommunityDic);
			}
				break;
			case ConfigType.CommunityMessage:
			{
				GCommunityMessageConfig.addGDic(gCommunityMessageDic);
			}
				break;
			case ConfigType.CommunityTask:
			{
				GCommunityTaskConfig.addGDic(gCommunityTaskDic);
			}
				break;
			case ConfigType.ConstellChallenge:
			{
				GConstellChallengeConfig.addGDic(gConstellChallengeDic);
			}
				break;
			case ConfigType.Constellation:
			{
				GConstellationConfig.addGDic(gConstellationDic);
			}
				break;
			case ConfigType.ContinuousLevelMain:
			{
				GContinuousLevelMainConfig.addGDic(gContinuousLevelMainDic);
			}
				break;
			case ConfigType.DanGradingFunctionInfo:
			{
				GDanGradingFunctionInfoConfig.addGDic(gDanGradingFunctionInfoDic);
			}
				break;
			case ConfigType.DanGradingInfo:
			{
				GDanGradingInfoConfig.addGDic(gDanGradingInfoDic);
			}
				break;
			case ConfigType.DebrisExchangeShop:
			{
				GDebrisExchangeShopConfig.addGDic(gDebrisExchangeShopDic);
			}
				break;
			case ConfigType.DecorateArea:
			{
				GDecorateAreaConfig.addGDic(gDecorateAreaDic);
			}
				break;
			case ConfigType.DecorateItem:
			{
				GDecorateItemConfig.addGDic(gDecorateItemDic);
			}
				break;
			case ConfigType.DecorateQuality:
			{
				GDecorateQualityConfig.addGDic(gDecorateQualityDic);
			}
				break;
			case ConfigType.DecorateTag:
			{
				GDecorateTagConfig.addGDic(gDecorateTagDic);
			}
				break;
			case ConfigType.DecorateType:
			{
				GDecorateTypeConfig.addGDic(gDecorateTypeDic);
			}
				break;
			case ConfigType.DegradedGiftPack:
			{
				GDegradedGiftPackConfig.addGDic(gDegradedGiftPackDic);
			}
				break;
			case ConfigType.Dialog:
			{
				GDialogConfig.addGDic(gDialogDic);
			}
				break;
			case ConfigType.DiaryDailyTask:
			{
				GDiaryDailyTaskConfig.addGDic(gDiaryDailyTaskDic);
			}
				break;
			case ConfigType.DicePkMain:
			{
				GDicePkMainConfig.addGDic(gDicePkMainDic);
			}
				break;
			case ConfigType.DinnerPartyMain:
			{
				GDinnerPartyMainConfig.addGDic(gDinnerPartyMainDic);
			}
				break;
			case ConfigType.DinnerPartyMergeItem:
			{
				GDinnerPartyMergeItemConfig.addGDic(gDinnerPartyMergeItemDic);
			}
				break;
			case ConfigType.DinnerPartyMergeMain:
			{
				GDinnerPartyMergeMainConfig.addGDic(gDinnerPartyMergeMainDic);
			}
				break;
			case ConfigType.DinnerPartyMergeSack:
			{
				GDinnerPartyMergeSackConfig.addGDic(gDinnerPartyMergeSackDic);
			}
				break;
			case ConfigType.DinnerPartyMergeTask:
			{
				GDinnerPartyMergeTaskConfig.addGDic(gDinnerPartyMergeTaskDic);
			}
				break;
			case ConfigType.DinnerPartyTask:
			{
				GDinnerPartyTaskConfig.addGDic(gDinnerPartyTaskDic);
			}
				break;
			case ConfigType.DiyCollectionBox:
			{
				GDiyCollectionBoxConfig.addGDic(gDiyCollectionBoxDic);
			}
				break;
			case ConfigType.DiyCollectionItem:
			{
				GDiyCollectionItemConfig.addGDic(gDiyCollectionItemDic);
			}
				break;
			case ConfigType.DiyCollectionMain:
			{
				GDiyCollectionMainConfig.addGDic(gDiyCollectionMainDic);
			}
				break;
			case ConfigType.DlcBuilding:
			{
				GDlcBuildingConfig.addGDic(gDlcBuildingDic);
			}
				break;
			case ConfigType.DreamFloristFlower:
			{
				GDreamFloristFlowerConfig.addGDic(gDreamFloristFlowerDic);
			}
				break;
			case ConfigType.DreamFloristMain:
			{
				GDreamFloristMainConfig.addGDic(gDreamFloristMainDic);
			}
				break;
			case ConfigType.DreamFloristOrder:
			{
				GDreamFloristOrderConfig.addGDic(gDreamFloristOrderDic);
			}
				break;
			case ConfigType.DreamFloristPot:
			{
				GDreamFloristPotConfig.addGDic(gDreamFloristPotDic);
			}
				break;
			case ConfigType.DreamFloristShop:
			{
				GDreamFloristShopConfig.addGDic(gDreamFloristShopDic);
			}
				break;
			case ConfigType.DriftingBottle:
			{
				GDriftingBottleConfig.addGDic(gDriftingBottleDic);
			}
				break;
			case ConfigType.DynamicActivityTime:
			{
				GDynamicActivityTimeConfig.addGDic(gDynamicActivityTimeDic);
			}
				break;
			case ConfigType.EatChickenDanGrading:
			{
				GEatChickenDanGradingConfig.addGDic(gEatChickenDanGradingDic);
			}
				break;
			case ConfigType.EatChickenMain:
			{
				GEatChickenMainConfig.addGDic(gEatChickenMainDic);
			}
				break;
			case ConfigType.Effect:
			{
				GEffectConfig.addGDic(gEffectDic);
			}
				break;
			case ConfigType.EmigratedCompetitionGroup:
			{
				GEmigratedCompetitionGroupConfig.addGDic(gEmigratedCompetitionGroupDic);
			}
				break;
			case ConfigType.EmigratedCompetitionMain:
			{
				GEmigratedCompetitionMainConfig.addGDic(gEmigratedCompetitionMainDic);
			}
				break;
			case ConfigType.EscapeMain:
			{
				GEscapeMainConfig.addGDic(gEscapeMainDic);
			}
				break;
			case ConfigType.EscapePlayerLayer:
			{
				GEscapePlayerLayerConfig.addGDic(gEscapePlayerLayerDic);
			}
				break;
			case ConfigType.EscapeStage:
			{
				GEscapeStageConfig.addGDic(gEscapeStageDic);
			}
				break;
			case ConfigType.EscapeStageReward:
			{
				GEscapeStageRewardConfig.addGDic(gEscapeStageRewardDic);
			}
				break;
			case ConfigType.ExcavateMapItem:
			{
				GExcavateMapItemConfig.addGDic(gExcavateMapItemDic);
			}
				break;
			case ConfigType.ExcavateMapLevel:
			{
				GExcavateMapLevelConfig.addGDic(gExcavateMapLevelDic);
			}
				break;
			case ConfigType.ExcavateMapMain:
			{
				GExcavateMapMainConfig.addGDic(gExcavateMapMainDic);
			}
				break;
			case ConfigType.ExcavateMazeBarrier:
			{
				GExcavateMazeBarrierConfig.addGDic(gExcavateMazeBarrierDic);
			}
				break;
			case ConfigType.ExcavateMazeItem:
			{
				GExcavateMazeItemConfig.addGDic(gExcavateMazeItemDic);
			}
				break;
			case ConfigType.ExcavateMazeMain:
			{
				GExcavateMazeMainConfig.addGDic(gExcavateMazeMainDic);
			}
				break;
			case ConfigType.ExcavateMazeProp:
			{
				GExcavateMazePropConfig.addGDic(gExcavateMazePropDic);
			}
				break;
			case ConfigType.ExcavateRewardMain:
			{
				GExcavateRewardMainConfig.addGDic(gExcavateRewardMainDic);
			}
				break;
			case ConfigType.FavorType:
			{
				GFavorTypeConfig.addGDic(gFavorTypeDic);
			}
				break;
			case ConfigType.FestivalPackMain:
			{
				GFestivalPackMainConfig.addGDic(gFestivalPackMainDic);
			}
				break;
			case ConfigType.FishingCollect:
			{
				GFishingCollectConfig.addGDic(gFishingCollectDic);
			}
				break;
			case ConfigType.FishingFish:
			{
				GFishingFishConfig.addGDic(gFishingFishDic);
			}
				break;
			case ConfigType.FishingMain:
			{
				GFishingMainConfig.addGDic(gFishingMainDic);
			}
				break;
			case ConfigType.FishingRate:
			{
				GFishingRateConfig.addGDic(gFishingRateDic);
			}
				break;
			case ConfigType.FishingStage:
			{
				GFishingStageConfig.addGDic(gFishingStageDic);
			}
				break;
			case ConfigType.FlopCardsLevel:
			{
				GFlopCardsLevelConfig.addGDic(gFlopCardsLevelDic);
			}
				break;
			case ConfigType.FlopCardsMain:
			{
				GFlopCardsMainConfig.addGDic(gFlopCardsMainDic);
			}
				break;
			case ConfigType.FlopCardsResources:
			{
				GFlopCardsResourcesConfig.addGDic(gFlopCardsResourcesDic);
			}
				break;
			case ConfigType.ForestAdventureLevel:
			{
				GForestAdventureLevelConfig.addGDic(gForestAdventureLevelDic);
			}
				break;
			case ConfigType.ForestAdventureMain:
			{
				GForestAdventureMainConfig.addGDic(gForestAdventureMainDic);
			}
				break;
			case ConfigType.FriendMoments:
			{
				GFriendMomentsConfig.addGDic(gFriendMomentsDic);
			}
				break;
			case ConfigType.FriendMomentsMessage:
			{
				GFriendMomentsMessageConfig.addGDic(gFriendMomentsMessageDic);
			}
				break;
			case ConfigType.FruitSlotsInfo:
			{
				GFruitSlotsInfoConfig.addGDic(gFruitSlotsInfoDic);
			}
				break;
			case ConfigType.FruitSlotsReward:
			{
				GFruitSlotsRewardConfig.addGDic(gFruitSlotsRewardDic);
			}
				break;
			case ConfigType.FunEventItem:
			{
				GFunEventItemConfig.addGDic(gFunEventItemDic);
			}
				break;
			case ConfigType.FunctionBuilding:
			{
				GFunctionBuildingConfig.addGDic(gFunctionBuildingDic);
			}
				break;
			case ConfigType.FunctionBuildingGuide:
			{
				GFunctionBuildingGuideConfig.addGDic(gFunctionBuildingGuideDic);
			}
				break;
			case ConfigType.FunctionBuildingLevelGuide:
			{
				GFunctionBuildingLevelGuideConfig.addGDic(gFunctionBuildingLevelGuideDic);
			}
				break;
			case ConfigType.FunctionBuildingLevelUP:
			{
				GFunctionBuildingLevelUPConfig.addGDic(gFunctionBuildingLevelUPDic);
			}
				break;
			case ConfigType.FunctionDressGroupInLte:
			{
				GFunctionDressGroupInLteConfig.addGDic(gFunctionDressGroupInLteDic);
			}
				break;
			case ConfigType.FunctionDressInLte:
			{
				GFunctionDressInLteConfig.addGDic(gFunctionDressInLteDic);
			}
				break;
			case ConfigType.GameBigTicketScript:
			{
				GGameBigTicketScriptConfig.addGDic(gGameBigTicketScriptDic);
			}
				break;
			case ConfigType.GameHelp:
			{
				GGameHelpConfig.addGDic(gGameHelpDic);
			}
				break;
			case ConfigType.GameItemSort:
			{
				GGameItemSortConfig.addGDic(gGameItemSortDic);
			}
				break;
			case ConfigType.GameLevelAdd5:
			{
				GGameLevelAdd5Config.addGDic(gGameLevelAdd5Dic);
			}
				break;
			case ConfigType.GameLevelAdd5Script:
			{
				GGameLevelAdd5ScriptConfig.addGDic(gGameLevelAdd5ScriptDic);
			}
				break;
			case ConfigType.GameLevelDrop:
			{
				GGameLevelDropConfig.addGDic(gGameLevelDropDic);
			}
				break;
			case ConfigType.GameLevelDynamic3Condition:
			{
				GGameLevelDynamic3ConditionConfig.addGDic(gGameLevelDynamic3ConditionDic);
			}
				break;
			case ConfigType.GameLevelDynamic3:
			{
				GGameLevelDynamic3Config.addGDic(gGameLevelDynamic3Dic);
			}
				break;
			case ConfigType.GameLevelDynamic3Dynamic:
			{
				GGameLevelDynamic3DynamicConfig.addGDic(gGameLevelDynamic3DynamicDic);
			}
				break;
			case ConfigType.GameLevelDynamic3Random:
			{
				GGameLevelDynamic3RandomConfig.addGDic(gGameLevelDynamic3RandomDic);
			}
				break;
			case ConfigType.GameLevelItem:
			{
				GGameLevelItemConfig.addGDic(gGameLevelItemDic);
			}
				break;
			case ConfigType.GameLevelScript:
			{
				GGameLevelScriptConfig.addGDic(gGameLevelScriptDic);
			}
				break;
			case ConfigType.GameLevelStreak:
			{
				GGameLevelStreakConfig.addGDic(gGameLevelStreakDic);
			}
				break;
			case ConfigType.GameNPC:
			{
				GGameNPCConfig.addGDic(gGameNPCDic);
			}
				break;
			case ConfigType.GameNightmareChooseQuestion:
			{
				GGameNightmareChooseQuestionConfig.addGDic(gGameNightmareChooseQuestionDic);
			}
				break;
			case ConfigType.GameNightmare:
			{
				GGameNightmareConfig.addGDic(gGameNightmareDic);
			}
				break;
			case ConfigType.GameNightmareScript:
			{
				GGameNightmareScriptConfig.addGDic(gGameNightmareScriptDic);
			}
				break;
			case ConfigType.GamePersonalRank:
			{
				GGamePersonalRankConfig.addGDic(gGamePersonalRankDic);
			}
				break;
			case ConfigType.GameSpineGuide:
			{
				GGameSpineGuideConfig.addGDic(gGameSpineGuideDic);
			}
				break;
			case ConfigType.GameStartAnimation:
			{
				GGameStartAnimationConfig.addGDic(gGameStartAnimationDic);
			}
				break;
			case ConfigType.Gashapon:
			{
				GGashaponConfig.addGDic(gGashaponDic);
			}
				break;
			case ConfigType.GashaponInfo:
			{
				GGashaponInfoConfig.addGDic(gGashaponInfoDic);
			}
				break;
			case ConfigType.GiftPackNewTemplateMain:
			{
				GGiftPackNewTemplateMainConfig.addGDic(gGiftPackNewTemplateMainDic);
			}
				break;
			case ConfigType.GiftPackTrigger:
			{
				GGiftPackTriggerConfig.addGDic(gGiftPackTriggerDic);
			}
				break;
			case ConfigType.GridTask:
			{
				GGridTaskConfig.addGDic(gGridTaskDic);
			}
				break;
			case ConfigType.GridTaskMain:
			{
				GGridTaskMainConfig.addGDic(gGridTaskMainDic);
			}
				break;
			case ConfigType.GrowthFound:
			{
				GGrowthFoundConfig.addGDic(gGrowthFoundDic);
			}
				break;
			case ConfigType.InitCreate:
			{
				GInitCreateConfig.addGDic(gInitCreateDic);
			}
				break;
			case ConfigType.Interactives:
			{
				GInteractivesConfig.addGDic(gInteractivesDic);
			}
				break;
			case ConfigType.JamClearLevel:
			{
				GJamClearLevelConfig.addGDic(gJamClearLevelDic);
			}
				break;
			case ConfigType.JewelMergeJewel:
			{
				GJewelMergeJewelConfig.addGDic(gJewelMergeJewelDic);
			}
				break;
			case ConfigType.JewelMergeMain:
			{
				GJewelMergeMainConfig.addGDic(gJewelMergeMainDic);
			}
				break;
			case ConfigType.JewelMergeOrnament:
			{
				GJewelMergeOrnamentConfig.addGDic(gJewelMergeOrnamentDic);
			}
				break;
			case ConfigType.JewelMergeSack:
			{
				GJewelMergeSackConfig.addGDic(gJewelMergeSackDic);
			}
				break;
			case ConfigType.LevelDropItem:
			{
				GLevelDropItemConfig.addGDic(gLevelDropItemDic);
			}
				break;
			case ConfigType.LevelFailed:
			{
				GLevelFailedConfig.addGDic(gLevelFailedDic);
			}
				break;
			case ConfigType.LevelFailedRate:
			{
				GLevelFailedRateConfig.addGDic(gLevelFailedRateDic);
			}
				break;
			case ConfigType.LevelWinningActivityTips:
			{
				GLevelWinningActivityTipsConfig.addGDic(gLevelWinningActivityTipsDic);
			}
				break;
			case ConfigType.LimitTimePassLevel:
			{
				GLimitTimePassLevelConfig.addGDic(gLimitTimePassLevelDic);
			}
				break;
			case ConfigType.LoadSpine:
			{
				GLoadSpineConfig.addGDic(gLoadSpineDic);
			}
				break;
			case ConfigType.LteResidentInfo:
			{
				GLteResidentInfoConfig.addGDic(gLteResidentInfoDic);
			}
				break;
			case ConfigType.LteResidentTask:
			{
				GLteResidentTaskConfig.addGDic(gLteResidentTaskDic);
			}
				break;
			case ConfigType.LuckSpin:
			{
				GLuckSpinConfig.addGDic(gLuckSpinDic);
			}
				break;
			case ConfigType.LuckSpinMainLv:
			{
				GLuckSpinMainLvConfig.addGDic(gLuckSpinMainLvDic);
			}
				break;
			case ConfigType.LuckSpinMainStar:
			{
				GLuckSpinMainStarConfig.addGDic(gLuckSpinMainStarDic);
			}
				break;
			case ConfigType.Mail:
			{
				GMailConfig.addGDic(gMailDic);
			}
				break;
			case ConfigType.MainLevelCollectGroup:
			{
				GMainLevelCollectGroupConfig.addGDic(gMainLevelCollectGroupDic);
			}
				break;
			case ConfigType.MainLevelCollectMain:
			{
				GMainLevelCollectMainConfig.addGDic(gMainLevelCollectMainDic);
			}
				break;
			case ConfigType.MainLevelCollectReward:
			{
				GMainLevelCollectRewardConfig.addGDic(gMainLevelCollectRewardDic);
			}
				break;
			case ConfigType.MakeupActions:
			{
				GMakeupActionsConfig.addGDic(gMakeupActionsDic);
			}
				break;
			case ConfigType.MakeupItem:
			{
				GMakeupItemConfig.addGDic(gMakeupItemDic);
			}
				break;
			case ConfigType.MakeupMain:
			{
				GMakeupMainConfig.addGDic(gMakeupMainDic);
			}
				break;
			case ConfigType.MapActivityBackground:
			{
				GMapActivityBackgroundConfig.addGDic(gMapActivityBackgroundDic);
			}
				break;
			case ConfigType.MapLevelBg:
			{
				GMapLevelBgConfig.addGDic(gMapLevelBgDic);
			}
				break;
			case ConfigType.MapLevel:
			{
				GMapLevelConfig.addGDic(gMapLevelDic);
			}
				break;
			case ConfigType.MapLevelCost:
			{
				GMapLevelCostConfig.addGDic(gMapLevelCostDic);
			}
				break;
			case ConfigType.MapLevelGlobal:
			{
				GMapLevelGlobalConfig.addGDic(gMapLevelGlobalDic);
			}
				break;
			case ConfigType.MemoryType:
			{
				GMemoryTypeConfig.addGDic(gMemoryTypeDic);
			}
				break;
			case ConfigType.MillionaireModel:
			{
				GMillionaireModelConfig.addGDic(gMillionaireModelDic);
			}
				break;
			case ConfigType.MillionaireType:
			{
				GMillionaireTypeConfig.addGDic(gMillionaireTypeDic);
			}
				break;
			case ConfigType.MiniGameKlondike:
			{
				GMiniGameKlondikeConfig.addGDic(gMiniGameKlondikeDic);
			}
				break;
			case ConfigType.MiniGameKlondikeMap:
			{
				GMiniGameKlondikeMapConfig.addGDic(gMiniGameKlondikeMapDic);
			}
				break;
			case ConfigType.MiniGameLevelGift:
			{
				GMiniGameLevelGiftConfig.addGDic(gMiniGameLevelGiftDic);
			}
				break;
			case ConfigType.MiniGameMain:
			{
				GMiniGameMainConfig.addGDic(gMiniGameMainDic);
			}
				break;
			case ConfigType.MiniGameRecharge:
			{
				GMiniGameRechargeConfig.addGDic(gMiniGameRechargeDic);
			}
				break;
			case ConfigType.MiniGameRetry:
			{
				GMiniGameRetryConfig.addGDic(gMiniGameRetryDic);
			}
				break;
			case ConfigType.MiniGameShop:
			{
				GMiniGameShopConfig.addGDic(gMiniGameShopDic);
			}
				break;
			case ConfigType.MonoplyMap:
			{
				GMonoplyMapConfig.addGDic(gMonoplyMapDic);
			}
				break;
			case ConfigType.MonoplyTask:
			{
				GMonoplyTaskConfig.addGDic(gMonoplyTaskDic);
			}
				break;
			case ConfigType.MonopolyNewEvent:
			{
				GMonopolyNewEventConfig.addGDic(gMonopolyNewEventDic);
			}
				break;
			case ConfigType.MonopolyNewExchangeShop:
			{
				GMonopolyNewExchangeShopConfig.addGDic(gMonopolyNewExchangeShopDic);
			}
				break;
			case ConfigType.MonopolyNewGame1:
			{
				GMonopolyNewGame1Config.addGDic(gMonopolyNewGame1Dic);
			}
				break;
			case ConfigType.MonopolyNewGame2:
			{
				GMonopolyNewGame2Config.addGDic(gMonopolyNewGame2Dic);
			}
				break;
			case ConfigType.MonopolyNewMain:
			{
				GMonopolyNewMainConfig.addGDic(gMonopolyNewMainDic);
			}
				break;
			case ConfigType.MonopolyNewMap:
			{
				GMonopolyNewMapConfig.addGDic(gMonopolyNewMapDic);
			}
				break;
			case ConfigType.MonopolyNewType:
			{
				GMonopolyNewTypeConfig.addGDic(gMonopolyNewTypeDic);
			}
				break;
			case ConfigType.MonopolyTokenInfo:
			{
				GMonopolyTokenInfoConfig.addGDic(gMonopolyTokenInfoDic);
			}
				break;
			case ConfigType.MonthSign:
			{
				GMonthSignConfig.addGDic(gMonthSignDic);
			}
				break;
			case ConfigType.MultiCoreLevel:
			{
				GMultiCoreLevelConfig.addGDic(gMultiCoreLevelDic);
			}
				break;
			case ConfigType.MultiCoreMain:
			{
				GMultiCoreMainConfig.addGDic(gMultiCoreMainDic);
			}
				break;
			case ConfigType.MyselfMemory:
			{
				GMyselfMemoryConfig.addGDic(gMyselfMemoryDic);
			}
				break;
			case ConfigType.NPCBehavior:
			{
				GNPCBehaviorConfig.addGDic(gnpcBehaviorDic);
			}
				break;
			case ConfigType.NPCBehaviorInteractive:
			{
				GNPCBehaviorInteractiveConfig.addGDic(gnpcBehaviorInteractiveDic);
			}
				break;
			case ConfigType.NPCBranchChapter:
			{
				GNPCBranchChapterConfig.addGDic(gnpcBranchChapterDic);
			}
				break;
			case ConfigType.NPCBranchDialog:
			{
				GNPCBranchDialogConfig.addGDic(gnpcBranchDialogDic);
			}
				break;
			case ConfigType.NPCBranchOption:
			{
				GNPCBranchOptionConfig.addGDic(gnpcBranchOptionDic);
			}
				break;
			case ConfigType.NPCBranchPackage:
			{
				GNPCBranchPackageConfig.addGDic(gnpcBranchPackageDic);
			}
				break;
			case ConfigType.NPCBranchPlot:
			{
				GNPCBranchPlotConfig.addGDic(gnpcBranchPlotDic);
			}
				break;
			case ConfigType.NPCBranchSummay:
			{
				GNPCBranchSummayConfig.addGDic(gnpcBranchSummayDic);
			}
				break;
			case ConfigType.NPCBranchWeChat:
			{
				GNPCBranchWeChatConfig.addGDic(gnpcBranchWeChatDic);
			}
				break;
			case ConfigType.NPCCharaterAnim:
			{
				GNPCCharaterAnimConfig.addGDic(gnpcCharaterAnimDic);
			}
				break;
			case ConfigType.NPCCharater:
			{
				GNPCCharaterConfig.addGDic(gnpcCharaterDic);
			}
				break;
			case ConfigType.NPCInteractive:
			{
				GNPCInteractiveConfig.addGDic(gnpcInteractiveDic);
			}
				break;
			case ConfigType.NPCNodeItemAnim:
			{
				GNPCNodeItemAnimConfig.addGDic(gnpcNodeItemAnimDic);
			}
				break;
			case ConfigType.NPCPhoto:
			{
				GNPCPhotoConfig.addGDic(gnpcPhotoDic);
			}
				break;
			case ConfigType.NewPveCommitPropsHard:
			{
				GNewPveCommitPropsHardConfig.addGDic(gNewPveCommitPropsHardDic);
			}
				break;
			case ConfigType.NewPveCommitPropsMain:
			{
				GNewPveCommitPropsMainConfig.addGDic(gNewPveCommitPropsMainDic);
			}
				break;
			case ConfigType.NewPveCommitPropsNpc:
			{
				GNewPveCommitPropsNpcConfig.addGDic(gNewPveCommitPropsNpcDic);
			}
				break;
			case ConfigType.NewTownMain:
			{
				GNewTownMainConfig.addGDic(gNewTownMainDic);
			}
				break;
			case ConfigType.NewTownRoom:
			{
				GNewTownRoomConfig.addGDic(gNewTownRoomDic);
			}
				break;
			case ConfigType.NodeBuff:
			{
				GNodeBuffConfig.addGDic(gNodeBuffDic);
			}
				break;
			case ConfigType.NormalRankInfoReward:
			{
				GNormalRankInfoRewardConfig.addGDic(gNormalRankInfoRewardDic);
			}
				break;
			case ConfigType.OlympicMain:
			{
				GOlympicMainConfig.addGDic(gOlympicMainDic);
			}
				break;
			case ConfigType.OlympicPeriodic:
			{
				GOlympicPeriodicConfig.addGDic(gOlympicPeriodicDic);
			}
				break;
			case ConfigType.OlympicStage:
			{
				GOlympicStageConfig.addGDic(gOlympicStageDic);
			}
				break;
			case ConfigType.OperationsActivity1:
			{
				GOperationsActivity1Config.addGDic(gOperationsActivity1Dic);
			}
				break;
			case ConfigType.OperationsActivity1DynamicCoin:
			{
				GOperationsActivity1DynamicCoinConfig.addGDic(gOperationsActivity1DynamicCoinDic);
			}
				break;
			case ConfigType.PeriodicGiftMain:
			{
				GPeriodicGiftMainConfig.addGDic(gPeriodicGiftMainDic);
			}
				break;
			case ConfigType.PeriodicGiftShop:
			{
				GPeriodicGiftShopConfig.addGDic(gPeriodicGiftShopDic);
			}
				break;
			case ConfigType.PersonalAdventureFunction:
			{
				GPersonalAdventureFunctionConfig.addGDic(gPersonalAdventureFunctionDic);
			}
				break;
			case ConfigType.PersonalAdventureFurniture:
			{
				GPersonalAdventureFurnitureConfig.addGDic(gPersonalAdventureFurnitureDic);
			}
				break;
			case ConfigType.PersonalAdventureLevelUP:
			{
				GPersonalAdventureLevelUPConfig.addGDic(gPersonalAdventureLevelUPDic);
			}
				break;
			case ConfigType.PersonalAdventureRoom:
			{
				GPersonalAdventureRoomConfig.addGDic(gPersonalAdventureRoomDic);
			}
				break;
			case ConfigType.PhasedAward:
			{
				GPhasedAwardConfig.addGDic(gPhasedAwardDic);
			}
				break;
			case ConfigType.PigFlyShop:
			{
				GPigFlyShopConfig.addGDic(gPigFlyShopDic);
			}
				break;
			case ConfigType.PigSavingPot:
			{
				GPigSavingPotConfig.addGDic(gPigSavingPotDic);
			}
				break;
			case ConfigType.PigSavingPotMain:
			{
				GPigSavingPotMainConfig.addGDic(gPigSavingPotMainDic);
			}
				break;
			case ConfigType.PiggyBank:
			{
				GPiggyBankConfig.addGDic(gPiggyBankDic);
			}
				break;
			case ConfigType.PkLevel:
			{
				GPkLevelConfig.addGDic(gPkLevelDic);
			}
				break;
			case ConfigType.PkMain:
			{
				GPkMainConfig.addGDic(gPkMainDic);
			}
				break;
			case ConfigType.PkRobot:
			{
				GPkRobotConfig.addGDic(gPkRobotDic);
			}
				break;
			case ConfigType.PrerogativeGift:
			{
				GPrerogativeGiftConfig.addGDic(gPrerogativeGiftDic);
			}
				break;
			case ConfigType.ProductType:
			{
				GProductTypeConfig.addGDic(gProductTypeDic);
			}
				break;
			case ConfigType.Prosperity:
			{
				GProsperityConfig.addGDic(gProsperityDic);
			}
				break;
			case ConfigType.ProsperityWay:
			{
				GProsperityWayConfig.addGDic(gProsperityWayDic);
			}
				break;
			case ConfigType.PuzzleGameDebris:
			{
				GPuzzleGameDebrisConfig.addGDic(gPuzzleGameDebrisDic);
			}
				break;
			case ConfigType.PuzzleGameMain:
			{
				GPuzzleGameMainConfig.addGDic(gPuzzleGameMainDic);
			}
				break;
			case ConfigType.PuzzleGamePicture:
			{
				GPuzzleGamePictureConfig.addGDic(gPuzzleGamePictureDic);
			}
				break;
			case ConfigType.PveSubmitProp:
			{
				GPveSubmitPropConfig.addGDic(gPveSubmitPropDic);
			}
				break;
			case ConfigType.PvpCollectExchangeDishes:
			{
				GPvpCollectExchangeDishesConfig.addGDic(gPvpCollectExchangeDishesDic);
			}
				break;
			case ConfigType.PvpCollectExchangeMain:
			{
				GPvpCollectExchangeMainConfig.addGDic(gPvpCollectExchangeMainDic);
			}
				break;
			case ConfigType.PvpCollectExchangeMaterial:
			{
				GPvpCollectExchangeMaterialConfig.addGDic(gPvpCollectExchangeMaterialDic);
			}
				break;
			case ConfigType.PvpCollectExchangeMenus:
			{
				GPvpCollectExchangeMenusConfig.addGDic(gPvpCollectExchangeMenusDic);
			}
				break;
			case ConfigType.PvpMultipleRank:
			{
				GPvpMultipleRankConfig.addGDic(gPvpMultipleRankDic);
			}
				break;
			case ConfigType.ResBaseInfo:
			{
				GResBaseInfoConfig.addGDic(gResBaseInfoDic);
			}
				break;
			case ConfigType.RmbShop:
			{
				GRmbShopConfig.addGDic(gRmbShopDic);
			}
				break;
			case ConfigType.RmbShopStore:
			{
				GRmbShopStoreConfig.addGDic(gRmbShopStoreDic);
			}
				break;
			case ConfigType.RobotRank:
			{
				GRobotRankConfig.addGDic(gRobotRankDic);
			}
				break;
			case ConfigType.RoleSkin:
			{
				GRoleSkinConfig.addGDic(gRoleSkinDic);
			}
				break;
			case ConfigType.RoomCompleted:
			{
				GRoomCompletedConfig.addGDic(gRoomCompletedDic);
			}
				break;
			case ConfigType.RoomLoad:
			{
				GRoomLoadConfig.addGDic(gRoomLoadDic);
			}
				break;
			case ConfigType.SevenDayGift:
			{
				GSevenDayGiftConfig.addGDic(gSevenDayGiftDic);
			}
				break;
			case ConfigType.Share:
			{
				GShareConfig.addGDic(gShareDic);
			}
				break;
			case ConfigType.SignInMain:
			{
				GSignInMainConfig.addGDic(gSignInMainDic);
			}
				break;
			case ConfigType.SmallAmountPackMain:
			{
				GSmallAmountPackMainConfig.addGDic(gSmallAmountPackMainDic);
			}
				break;
			case ConfigType.SmashEgg:
			{
				GSmashEggConfig.addGDic(gSmashEggDic);
			}
				break;
			case ConfigType.SmashEggInfo:
			{
				GSmashEggInfoConfig.addGDic(gSmashEggInfoDic);
			}
				break;
			case ConfigType.SpecialTask:
			{
				GSpecialTaskConfig.addGDic(gSpecialTaskDic);
			}
				break;
			case ConfigType.StarDetail:
			{
				GStarDetailConfig.addGDic(gStarDetailDic);
			}
				break;
			case ConfigType.StoryInteractive:
			{
				GStoryInteractiveConfig.addGDic(gStoryInteractiveDic);
			}
				break;
			case ConfigType.StreakBonus:
			{
				GStreakBonusConfig.addGDic(gStreakBonusDic);
			}
				break;
			case ConfigType.StreakRewardType:
			{
				GStreakRewardTypeConfig.addGDic(gStreakRewardTypeDic);
			}
				break;
			case ConfigType.SubGameKlondike:
			{
				GSubGameKlondikeConfig.addGDic(gSubGameKlondikeDic);
			}
				break;
			case ConfigType.SubGameKlondikeMap:
			{
				GSubGameKlondikeMapConfig.addGDic(gSubGameKlondikeMapDic);
			}
				break;
			case ConfigType.SubGameLevel:
			{
				GSubGameLevelConfig.addGDic(gSubGameLevelDic);
			}
				break;
			case ConfigType.SubGameMain:
			{
				GSubGameMainConfig.addGDic(gSubGameMainDic);
			}
				break;
			case ConfigType.SubsectionRankReward:
			{
				GSubsectionRankRewardConfig.addGDic(gSubsectionRankRewardDic);
			}
				break;
			case ConfigType.TangramDebris:
			{
				GTangramDebrisConfig.addGDic(gTangramDebrisDic);
			}
				break;
			case ConfigType.TangramGameMain:
			{
				GTangramGameMainConfig.addGDic(gTangramGameMainDic);
			}
				break;
			case ConfigType.TangramRiddle:
			{
				GTangramRiddleConfig.addGDic(gTangramRiddleDic);
			}
				break;
			case ConfigType.TaskArray:
			{
				GTaskArrayConfig.addGDic(gTaskArrayDic);
			}
				break;
			case ConfigType.ThreeClearItem:
			{
				GThreeClearItemConfig.addGDic(gThreeClearItemDic);
			}
				break;
			case ConfigType.ThreeClearLevel:
			{
				GThreeClearLevelConfig.addGDic(gThreeClearLevelDic);
			}
				break;
			case ConfigType.TutorialCard:
			{
				GTutorialCardConfig.addGDic(gTutorialCardDic);
			}
				break;
			case ConfigType.Tutorial:
			{
				GTutorialConfig.addGDic(gTutorialDic);
			}
				break;
			case ConfigType.TutorialLevel:
			{
				GTutorialLevelConfig.addGDic(gTutorialLevelDic);
			}
				break;
			case ConfigType.UserType:
			{
				GUserTypeConfig.addGDic(gUserTypeDic);
			}
				break;
			case ConfigType.VipLevel:
			{
				GVipLevelConfig.addGDic(gVipLevelDic);
			}
				break;
			case ConfigType.WardrobeItem:
			{
				GWardrobeItemConfig.addGDic(gWardrobeItemDic);
			}
				break;
			case ConfigType.WardrobeKind:
			{
				GWardrobeKindConfig.addGDic(gWardrobeKindDic);
			}
				break;
			case ConfigType.WardrobeShop:
			{
				GWardrobeShopConfig.addGDic(gWardrobeShopDic);
			}
				break;
			case ConfigType.WardrobeTheme:
			{
				GWardrobeThemeConfig.addGDic(gWardrobeThemeDic);
			}
				break;
			case ConfigType.WelcomeBack:
			{
				GWelcomeBackConfig.addGDic(gWelcomeBackDic);
			}
				break;
			case ConfigType.Whatisnew:
			{
				GWhatisnewConfig.addGDic(gWhatisnewDic);
			}
				break;
			case ConfigType.WinAnimType:
			{
				GWinAnimTypeConfig.addGDic(gWinAnimTypeDic);
			}
				break;
			case ConfigType.WinPop:
			{
				GWinPopConfig.addGDic(gWinPopDic);
			}
				break;
			case ConfigType.WinningCardMain:
			{
				GWinningCardMainConfig.addGDic(gWinningCardMainDic);
			}
				break;
			case ConfigType.WinningStreakMain:
			{
				GWinningStreakMainConfig.addGDic(gWinningStreakMainDic);
			}
				break;
		}
	}

	/// <summary>
	/// 逐表调用读完全部配置后
	/// </summary>
	protected override void afterReadConfigAllEvery()
	{
		base.afterReadConfigAllEvery();

		afterReadConfigAllOne(ConfigType.Global);

		afterReadConfigAllOne(ConfigType.AchievementCareer);
		afterReadConfigAllOne(ConfigType.AchievementGroup);
		afterReadConfigAllOne(ConfigType.ActivityAddCardConnectNode);
		afterReadConfigAllOne(ConfigType.ActivityAddCardNumPortal);
		afterReadConfigAllOne(ConfigType.ActivityAnniversaryMain);
		afterReadConfigAllOne(ConfigType.ActivityAnniversaryTask);
		afterReadConfigAllOne(ConfigType.ActivityBattlePassMain);
		afterReadConfigAllOne(ConfigType.ActivityBattlePassStageReward);
		afterReadConfigAllOne(ConfigType.ActivityBlackJack);
		afterReadConfigAllOne(ConfigType.ActivityBoxDropScript);
		afterReadConfigAllOne(ConfigType.ActivityBoxItem);
		afterReadConfigAllOne(ConfigType.ActivityBoxKeyMerge);
		afterReadConfigAllOne(ConfigType.ActivityBoxMain);
		afterReadConfigAllOne(ConfigType.ActivityBuildingItemPreSale);
		afterReadConfigAllOne(ConfigType.ActivityDailyChallenge);
		afterReadConfigAllOne(ConfigType.ActivityDailyChallengeShop);
		afterReadConfigAllOne(ConfigType.ActivityDotsBoxes);
		afterReadConfigAllOne(ConfigType.ActivityGiftShow);
		afterReadConfigAllOne(ConfigType.ActivityGolf);
		afterReadConfigAllOne(ConfigType.ActivityGrandReward);
		afterReadConfigAllOne(ConfigType.ActivityGuessColor);
		afterReadConfigAllOne(ConfigType.ActivityImageHelp);
		afterReadConfigAllOne(ConfigType.ActivityInfoList);
		afterReadConfigAllOne(ConfigType.ActivityKite);
		afterReadConfigAllOne(ConfigType.ActivityLastWin);
		afterReadConfigAllOne(ConfigType.ActivityLimitTimePassLevel);
		afterReadConfigAllOne(ConfigType.ActivityNewTower);
		afterReadConfigAllOne(ConfigType.ActivityNotice);
		afterReadConfigAllOne(ConfigType.ActivityPVPCampInfo);
		afterReadConfigAllOne(ConfigType.ActivityRadarExchange);
		afterReadConfigAllOne(ConfigType.ActivityRadarIdentity);
		afterReadConfigAllOne(ConfigType.ActivityReturnEncore);
		afterReadConfigAllOne(ConfigType.ActivityShake);
		afterReadConfigAllOne(ConfigType.ActivityShop);
		afterReadConfigAllOne(ConfigType.ActivityStreakFeed);
		afterReadConfigAllOne(ConfigType.ActivityTaskItem);
		afterReadConfigAllOne(ConfigType.ActivityTaskMain);
		afterReadConfigAllOne(ConfigType.ActivityTaskSubItem);
		afterReadConfigAllOne(ConfigType.ActivityTiggerSlots);
		afterReadConfigAllOne(ConfigType.ActivityTower);
		afterReadConfigAllOne(ConfigType.ActivityTreasureHunt);
		afterReadConfigAllOne(ConfigType.AdCampaignKeyword);
		afterReadConfigAllOne(ConfigType.AdventureCollectItem);
		afterReadConfigAllOne(ConfigType.AdventureDailyTask);
		afterReadConfigAllOne(ConfigType.AdventureEnergyShop);
		afterReadConfigAllOne(ConfigType.AdventureInitController);
		afterReadConfigAllOne(ConfigType.AdventureItem);
		afterReadConfigAllOne(ConfigType.AdventureMain);
		afterReadConfigAllOne(ConfigType.AdventureTask);
		afterReadConfigAllOne(ConfigType.AirBalloonMain);
		afterReadConfigAllOne(ConfigType.AirBalloonStage);
		afterReadConfigAllOne(ConfigType.Audio);
		afterReadConfigAllOne(ConfigType.AutoBundle);
		afterReadConfigAllOne(ConfigType.BattlePassMain);
		afterReadConfigAllOne(ConfigType.BattlePassNewMain);
		afterReadConfigAllOne(ConfigType.BattlePassNewStageReward);
		afterReadConfigAllOne(ConfigType.BattlePassProLayer);
		afterReadConfigAllOne(ConfigType.BattlePassProMain);
		afterReadConfigAllOne(ConfigType.BattlePassProStageReward);
		afterReadConfigAllOne(ConfigType.BattlePassStageReward);
		afterReadConfigAllOne(ConfigType.BeatBoss);
		afterReadConfigAllOne(ConfigType.BeatBossMain);
		afterReadConfigAllOne(ConfigType.BingoGold);
		afterReadConfigAllOne(ConfigType.BingoMain);
		afterReadConfigAllOne(ConfigType.BlockColor);
		afterReadConfigAllOne(ConfigType.BlockLevel);
		afterReadConfigAllOne(ConfigType.BlockMain);
		afterReadConfigAllOne(ConfigType.BlockMainSheet);
		afterReadConfigAllOne(ConfigType.BoardGame);
		afterReadConfigAllOne(ConfigType.BoardGameReward);
		afterReadConfigAllOne(ConfigType.BoxCollectBox);
		afterReadConfigAllOne(ConfigType.BoxCollectDropScript);
		afterReadConfigAllOne(ConfigType.BoxCollectMain);
		afterReadConfigAllOne(ConfigType.BuffActivityItem);
		afterReadConfigAllOne(ConfigType.BuffActivityMain);
		afterReadConfigAllOne(ConfigType.BuffDiscountConfig);
		afterReadConfigAllOne(ConfigType.BuildingAnim);
		afterReadConfigAllOne(ConfigType.BuildingBlock);
		afterReadConfigAllOne(ConfigType.BuildingBranchTask);
		afterReadConfigAllOne(ConfigType.BuildingClearAnim);
		afterReadConfigAllOne(ConfigType.BuildingCollectionItem);
		afterReadConfigAllOne(ConfigType.BuildingDlcInitController);
		afterReadConfigAllOne(ConfigType.BuildingDlcInitData);
		afterReadConfigAllOne(ConfigType.BuildingDlcTask);
		afterReadConfigAllOne(ConfigType.BuildingGiftCameraPos);
		afterReadConfigAllOne(ConfigType.BuildingGroupSkin);
		afterReadConfigAllOne(ConfigType.BuildingGroupSkinMain);
		afterReadConfigAllOne(ConfigType.BuildingInitController);
		afterReadConfigAllOne(ConfigType.BuildingInitData);
		afterReadConfigAllOne(ConfigType.BuildingInitSubMapController);
		afterReadConfigAllOne(ConfigType.BuildingItem);
		afterReadConfigAllOne(ConfigType.BuildingItemGroup);
		afterReadConfigAllOne(ConfigType.BuildingItemSkin);
		afterReadConfigAllOne(ConfigType.BuildingItemSuitIncome);
		afterReadConfigAllOne(ConfigType.BuildingMain);
		afterReadConfigAllOne(ConfigType.BuildingSpeak);
		afterReadConfigAllOne(ConfigType.BuildingSubMapMain);
		afterReadConfigAllOne(ConfigType.BuildingTaskAction);
		afterReadConfigAllOne(ConfigType.BuildingTask);
		afterReadConfigAllOne(ConfigType.BuildingTaskStage);
		afterReadConfigAllOne(ConfigType.Bundle);
		afterReadConfigAllOne(ConfigType.BundleHotfixTrigger);
		afterReadConfigAllOne(ConfigType.CardCollectCard);
		afterReadConfigAllOne(ConfigType.CardCollectCardPack);
		afterReadConfigAllOne(ConfigType.CardCollectMain);
		afterReadConfigAllOne(ConfigType.CardCollectScript);
		afterReadConfigAllOne(ConfigType.CardCollectTopic);
		afterReadConfigAllOne(ConfigType.CardRandomRewardNode);
		afterReadConfigAllOne(ConfigType.CardRandomRewardNodeEvent);
		afterReadConfigAllOne(ConfigType.CardSuit);
		afterReadConfigAllOne(ConfigType.ChangeRoleNameCost);
		afterReadConfigAllOne(ConfigType.ChargeRemarkKey);
		afterReadConfigAllOne(ConfigType.ClaspsRingLevel);
		afterReadConfigAllOne(ConfigType.ClientLogInfo);
		afterReadConfigAllOne(ConfigType.CoinShop);
		afterReadConfigAllOne(ConfigType.CoinShopProp);
		afterReadConfigAllOne(ConfigType.ColoredEggs);
		afterReadConfigAllOne(ConfigType.ColoredEggsPositionInfo);
		afterReadConfigAllOne(ConfigType.CommonColumn);
		afterReadConfigAllOne(ConfigType.CommunityActivation);
		afterReadConfigAllOne(ConfigType.CommunityBadgeBGColor);
		afterReadConfigAllOne(ConfigType.CommunityBadgeBorder);
		afterReadConfigAllOne(ConfigType.CommunityBadgeDecor);
		afterReadConfigAllOne(ConfigType.CommunityBadgeIcon);
		afterReadConfigAllOne(ConfigType.Community);
		afterReadConfigAllOne(ConfigType.CommunityMessage);
		afterReadConfigAllOne(ConfigType.CommunityTask);
		afterReadConfigAllOne(ConfigType.ConstellChallenge);
		afterReadConfigAllOne(ConfigType.Constellation);
		afterReadConfigAllOne(ConfigType.ContinuousLevelMain);
		afterReadConfigAllOne(ConfigType.DanGradingFunctionInfo);
		afterReadConfigAllOne(ConfigType.DanGradingInfo);
		afterReadConfigAllOne(ConfigType.DebrisExchangeShop);
		afterReadConfigAllOne(ConfigType.DecorateArea);
		afterReadConfigAllOne(ConfigType.DecorateItem);
		afterReadConfigAllOne(ConfigType.DecorateQuality);
		afterReadConfigAllOne(ConfigType.DecorateTag);
		afterReadConfigAllOne(ConfigType.DecorateType);
		afterReadConfigAllOne(ConfigType.DegradedGiftPack);
		afterReadConfigAllOne(ConfigType.Dialog);
		afterReadConfigAllOne(ConfigType.DiaryDailyTask);
		afterReadConfigAllOne(ConfigType.DicePkMain);
		afterReadConfigAllOne(ConfigType.DinnerPartyMain);
		afterReadConfigAllOne(ConfigType.DinnerPartyMergeItem);
		afterReadConfigAllOne(ConfigType.DinnerPartyMergeMain);
		afterReadConfigAllOne(ConfigType.DinnerPartyMergeSack);
		afterReadConfigAllOne(ConfigType.DinnerPartyMergeTask);
		afterReadConfigAllOne(ConfigType.DinnerPartyTask);
		afterReadConfigAllOne(ConfigType.DiyCollectionBox);
		afterReadConfigAllOne(ConfigType.DiyCollectionItem);
		afterReadConfigAllOne(ConfigType.DiyCollectionMain);
		afterReadConfigAllOne(ConfigType.DlcBuilding);
		afterReadConfigAllOne(ConfigType.DreamFloristFlower);
		afterReadConfigAllOne(ConfigType.DreamFloristMain);
		afterReadConfigAllOne(ConfigType.DreamFloristOrder);
		afterReadConfigAllOne(ConfigType.DreamFloristPot);
		afterReadConfigAllOne(ConfigType.DreamFloristShop);
		afterReadConfigAllOne(ConfigType.DriftingBottle);
		afterReadConfigAllOne(ConfigType.DynamicActivityTime);
		afterReadConfigAllOne(ConfigType.EatChickenDanGrading);
		afterReadConfigAllOne(ConfigType.EatChickenMain);
		afterReadConfigAllOne(ConfigType.Effect);
		afterReadConfigAllOne(ConfigType.EmigratedCompetitionGroup);
		afterReadConfigAllOne(ConfigType.EmigratedCompetitionMain);
		afterReadConfigAllOne(ConfigType.EscapeMain);
		afterReadConfigAllOne(ConfigType.EscapePlayerLayer);
		afterReadConfigAllOne(ConfigType.EscapeStage);
		afterReadConfigAllOne(ConfigType.EscapeStageReward);
		afterReadConfigAllOne(ConfigType.ExcavateMapItem);
		afterReadConfigAllOne(ConfigType.ExcavateMapLevel);
		afterReadConfigAllOne(ConfigType.ExcavateMapMain);
		afterReadConfigAllOne(ConfigType.ExcavateMazeBarrier);
		afterReadConfigAllOne(ConfigType.ExcavateMazeItem);
		afterReadConfigAllOne(ConfigType.ExcavateMazeMain);
		afterReadConfigAllOne(ConfigType.ExcavateMazeProp);
		afterReadConfigAllOne(ConfigType.ExcavateRewardMain);
		afterReadConfigAllOne(ConfigType.FavorType);
		afterReadConfigAllOne(ConfigType.FestivalPackMain);
		afterReadConfigAllOne(ConfigType.FishingCollect);
		afterReadConfigAllOne(ConfigType.FishingFish);
		afterReadConfigAllOne(ConfigType.FishingMain);
		afterReadConfigAllOne(ConfigType.FishingRate);
		afterReadConfigAllOne(ConfigType.FishingStage);
		afterReadConfigAllOne(ConfigType.FlopCardsLevel);
		afterReadConfigAllOne(ConfigType.FlopCardsMain);
		afterReadConfigAllOne(ConfigType.FlopCardsResources);
		afterReadConfigAllOne(ConfigType.ForestAdventureLevel);
		afterReadConfigAllOne(ConfigType.ForestAdventureMain);
		afterReadConfigAllOne(ConfigType.FriendMoments);
		afterReadConfigAllOne(ConfigType.FriendMomentsMessage);
		afterReadConfigAllOne(ConfigType.FruitSlotsInfo);
		afterReadConfigAllOne(ConfigType.FruitSlotsReward);
		afterReadConfigAllOne(ConfigType.FunEventItem);
		afterReadConfigAllOne(ConfigType.FunctionBuilding);
		afterReadConfigAllOne(ConfigType.FunctionBuildingGuide);
		afterReadConfigAllOne(ConfigType.FunctionBuildingLevelGuide);
		afterReadConfigAllOne(ConfigType.FunctionBuildingLevelUP);
		afterReadConfigAllOne(ConfigType.FunctionDressGroupInLte);
		afterReadConfigAllOne(ConfigType.FunctionDressInLte);
		afterReadConfigAllOne(ConfigType.GameBigTicketScript);
		afterReadConfigAllOne(ConfigType.GameHelp);
		afterReadConfigAllOne(ConfigType.GameItemSort);
		afterReadConfigAllOne(ConfigType.GameLevelAdd5);
		afterReadConfigAllOne(ConfigType.GameLevelAdd5Script);
		afterReadConfigAllOne(ConfigType.GameLevelDrop);
		afterReadConfigAllOne(ConfigType.GameLevelDynamic3Condition);
		afterReadConfigAllOne(ConfigType.GameLevelDynamic3);
		afterReadConfigAllOne(ConfigType.GameLevelDynamic3Dynamic);
		afterReadConfigAllOne(ConfigType.GameLevelDynamic3Random);
		afterReadConfigAllOne(ConfigType.GameLevelItem);
		afterReadConfigAllOne(ConfigType.GameLevelScript);
		afterReadConfigAllOne(ConfigType.GameLevelStreak);
		afterReadConfigAllOne(ConfigType.GameNPC);
		afterReadConfigAllOne(ConfigType.GameNightmareChooseQuestion);
		afterReadConfigAllOne(ConfigType.GameNightmare);
		afterReadConfigAllOne(ConfigType.GameNightmareScript);
		afterReadConfigAllOne(ConfigType.GamePersonalRank);
		afterReadConfigAllOne(ConfigType.GameSpineGuide);
		afterReadConfigAllOne(ConfigType.GameStartAnimation);
		afterReadConfigAllOne(ConfigType.Gashapon);
		afterReadConfigAllOne(ConfigType.GashaponInfo);
		afterReadConfigAllOne(ConfigType.GiftPackNewTemplateMain);
		afterReadConfigAllOne(ConfigType.GiftPackTrigger);
		afterReadConfigAllOne(ConfigType.GridTask);
		afterReadConfigAllOne(ConfigType.GridTaskMain);
		afterReadConfigAllOne(ConfigType.GrowthFound);
		afterReadConfigAllOne(ConfigType.InitCreate);
		afterReadConfigAllOne(ConfigType.Interactives);
		afterReadConfigAllOne(ConfigType.JamClearLevel);
		afterReadConfigAllOne(ConfigType.JewelMergeJewel);
		afterReadConfigAllOne(ConfigType.JewelMergeMain);
		afterReadConfigAllOne(ConfigType.JewelMergeOrnament);
		afterReadConfigAllOne(ConfigType.JewelMergeSack);
		afterReadConfigAllOne(ConfigType.LevelDropItem);
		afterReadConfigAllOne(ConfigType.LevelFailed);
		afterReadConfigAllOne(ConfigType.LevelFailedRate);
		afterReadConfigAllOne(ConfigType.LevelWinningActivityTips);
		afterReadConfigAllOne(ConfigType.LimitTimePassLevel);
		afterReadConfigAllOne(ConfigType.LoadSpine);
		afterReadConfigAllOne(ConfigType.LteResidentInfo);
		afterReadConfigAllOne(ConfigType.LteResidentTask);
		afterReadConfigAllOne(ConfigType.LuckSpin);
		afterReadConfigAllOne(ConfigType.LuckSpinMainLv);
		afterReadConfigAllOne(ConfigType.LuckSpinMainStar);
		afterReadConfigAllOne(ConfigType.Mail);
		afterReadConfigAllOne(ConfigType.MainLevelCollectGroup);
		afterReadConfigAllOne(ConfigType.MainLevelCollectMain);
		afterReadConfigAllOne(ConfigType.MainLevelCollectReward);
		afterReadConfigAllOne(ConfigType.MakeupActions);
		afterReadConfigAllOne(ConfigType.MakeupItem);
		afterReadConfigAllOne(ConfigType.MakeupMain);
		afterReadConfigAllOne(ConfigType.MapActivityBackground);
		afterReadConfigAllOne(ConfigType.MapLevelBg);
		afterReadConfigAllOne(ConfigType.MapLevel);
		afterReadConfigAllOne(ConfigType.MapLevelCost);
		afterReadConfigAllOne(ConfigType.MapLevelGlobal);
		afterReadConfigAllOne(ConfigType.MemoryType);
		afterReadConfigAllOne(ConfigType.MillionaireModel);
		afterReadConfigAllOne(ConfigType.MillionaireType);
		afterReadConfigAllOne(ConfigType.MiniGameKlondike);
		afterReadConfigAllOne(ConfigType.MiniGameKlondikeMap);
		afterReadConfigAllOne(ConfigType.MiniGameLevelGift);
		afterReadConfigAllOne(ConfigType.MiniGameMain);
		afterReadConfigAllOne(ConfigType.MiniGameRecharge);
		afterReadConfigAllOne(ConfigType.MiniGameRetry);
		afterReadConfigAllOne(ConfigType.MiniGameShop);
		afterReadConfigAllOne(ConfigType.MonoplyMap);
		afterReadConfigAllOne(ConfigType.MonoplyTask);
		afterReadConfigAllOne(ConfigType.MonopolyNewEvent);
		afterReadConfigAllOne(ConfigType.MonopolyNewExchangeShop);
		afterReadConfigAllOne(ConfigType.MonopolyNewGame1);
		afterReadConfigAllOne(ConfigType.MonopolyNewGame2);
		afterReadConfigAllOne(ConfigType.MonopolyNewMain);
		afterReadConfigAllOne(ConfigType.MonopolyNewMap);
		afterReadConfigAllOne(ConfigType.MonopolyNewType);
		afterReadConfigAllOne(ConfigType.MonopolyTokenInfo);
		afterReadConfigAllOne(ConfigType.MonthSign);
		afterReadConfigAllOne(ConfigType.MultiCoreLevel);
		afterReadConfigAllOne(ConfigType.MultiCoreMain);
		afterReadConfigAllOne(ConfigType.MyselfMemory);
		afterReadConfigAllOne(ConfigType.NPCBehavior);
		afterReadConfigAllOne(ConfigType.NPCBehaviorInteractive);
		afterReadConfigAllOne(ConfigType.NPCBranchChapter);
		afterReadConfigAllOne(ConfigType.NPCBranchDialog);
		afterReadConfigAllOne(ConfigType.NPCBranchOption);
		afterReadConfigAllOne(ConfigType.NPCBranchPackage);
		afterReadConfigAllOne(ConfigType.NPCBranchPlot);
		afterReadConfigAllOne(ConfigType.NPCBranchSummay);
		afterReadConfigAllOne(ConfigType.NPCBranchWeChat);
		afterReadConfigAllOne(ConfigType.NPCCharaterAnim);
		afterReadConfigAllOne(ConfigType.NPCCharater);
		afterReadConfigAllOne(ConfigType.NPCInteractive);
		afterReadConfigAllOne(ConfigType.NPCNodeItemAnim);
		afterReadConfigAllOne(ConfigType.NPCPhoto);
		afterReadConfigAllOne(ConfigType.NewPveCommitPropsHard);
		afterReadConfigAllOne(ConfigType.NewPveCommitPropsMain);
		afterReadConfigAllOne(ConfigType.NewPveCommitPropsNpc);
		afterReadConfigAllOne(ConfigType.NewTownMain);
		afterReadConfigAllOne(ConfigType.NewTownRoom);
		afterReadConfigAllOne(ConfigType.NodeBuff);
		afterReadConfigAllOne(ConfigType.NormalRankInfoReward);
		afterReadConfigAllOne(ConfigType.OlympicMain);
		afterReadConfigAllOne(ConfigType.OlympicPeriodic);
		afterReadConfigAllOne(ConfigType.OlympicStage);
		afterReadConfigAllOne(ConfigType.OperationsActivity1);
		afterReadConfigAllOne(ConfigType.OperationsActivity1DynamicCoin);
		afterReadConfigAllOne(ConfigType.PeriodicGiftMain);
		afterReadConfigAllOne(ConfigType.PeriodicGiftShop);
		afterReadConfigAllOne(ConfigType.PersonalAdventureFunction);
		afterReadConfigAllOne(ConfigType.PersonalAdventureFurniture);
		afterReadConfigAllOne(ConfigType.PersonalAdventureLevelUP);
		afterReadConfigAllOne(ConfigType.PersonalAdventureRoom);
		afterReadConfigAllOne(ConfigType.PhasedAward);
		afterReadConfigAllOne(ConfigType.PigFlyShop);
		afterReadConfigAllOne(ConfigType.PigSavingPot);
		afterReadConfigAllOne(ConfigType.PigSavingPotMain);
		afterReadConfigAllOne(ConfigType.PiggyBank);
		afterReadConfigAllOne(ConfigType.PkLevel);
		afterReadConfigAllOne(ConfigType.PkMain);
		afterReadConfigAllOne(ConfigType.PkRobot);
		afterReadConfigAllOne(ConfigType.PrerogativeGift);
		afterReadConfigAllOne(ConfigType.ProductType);
		afterReadConfigAllOne(ConfigType.Prosperity);
		afterReadConfigAllOne(ConfigType.ProsperityWay);
		afterReadConfigAllOne(ConfigType.PuzzleGameDebris);
		afterReadConfigAllOne(ConfigType.PuzzleGameMain);
		afterReadConfigAllOne(ConfigType.PuzzleGamePicture);
		afterReadConfigAllOne(ConfigType.PveSubmitProp);
		afterReadConfigAllOne(ConfigType.PvpCollectExchangeDishes);
		afterReadConfigAllOne(ConfigType.PvpCollectExchangeMain);
		afterReadConfigAllOne(ConfigType.PvpCollectExchangeMaterial);
		afterReadConfigAllOne(ConfigType.PvpCollectExchangeMenus);
		afterReadConfigAllOne(ConfigType.PvpMultipleRank);
		afterReadConfigAllOne(ConfigType.ResBaseInfo);
		afterReadConfigAllOne(ConfigType.RmbShop);
		afterReadConfigAllOne(ConfigType.RmbShopStore);
		afterReadConfigAllOne(ConfigType.RobotRank);
		afterReadConfigAllOne(ConfigType.RoleSkin);
		afterReadConfigAllOne(ConfigType.RoomCompleted);
		afterReadConfigAllOne(ConfigType.RoomLoad);
		afterReadConfigAllOne(ConfigType.SevenDayGift);
		afterReadConfigAllOne(ConfigType.Share);
		afterReadConfigAllOne(ConfigType.SignInMain);
		afterReadConfigAllOne(ConfigType.SmallAmountPackMain);
		afterReadConfigAllOne(ConfigType.SmashEgg);
		afterReadConfigAllOne(ConfigType.SmashEggInfo);
		afterReadConfigAllOne(ConfigType.SpecialTask);
		afterReadConfigAllOne(ConfigType.StarDetail);
		afterReadConfigAllOne(ConfigType.StoryInteractive);
		afterReadConfigAllOne(ConfigType.StreakBonus);
		afterReadConfigAllOne(ConfigType.StreakRewardType);
		afterReadConfigAllOne(ConfigType.SubGameKlondike);
		afterReadConfigAllOne(ConfigType.SubGameKlondikeMap);
		afterReadConfigAllOne(ConfigType.SubGameLevel);
		afterReadConfigAllOne(ConfigType.SubGameMain);
		afterReadConfigAllOne(ConfigType.SubsectionRankReward);
		afterReadConfigAllOne(ConfigType.TangramDebris);
		afterReadConfigAllOne(ConfigType.TangramGameMain);
		afterReadConfigAllOne(ConfigType.TangramRiddle);
		afterReadConfigAllOne(ConfigType.TaskArray);
		afterReadConfigAllOne(ConfigType.ThreeClearItem);
		afterReadConfigAllOne(ConfigType.ThreeClearLevel);
		afterReadConfigAllOne(ConfigType.TutorialCard);
		afterReadConfigAllOne(ConfigType.Tutorial);
		afterReadConfigAllOne(ConfigType.TutorialLevel);
		afterReadConfigAllOne(ConfigType.UserType);
		afterReadConfigAllOne(ConfigType.VipLevel);
		afterReadConfigAllOne(ConfigType.WardrobeItem);
		afterReadConfigAllOne(ConfigType.WardrobeKind);
		afterReadConfigAllOne(ConfigType.WardrobeShop);
		afterReadConfigAllOne(ConfigType.WardrobeTheme);
		afterReadConfigAllOne(ConfigType.WelcomeBack);
		afterReadConfigAllOne(ConfigType.Whatisnew);
		afterReadConfigAllOne(ConfigType.WinAnimType);
		afterReadConfigAllOne(ConfigType.WinPop);
		afterReadConfigAllOne(ConfigType.WinningCardMain);
		afterReadConfigAllOne(ConfigType.WinningStreakMain);
	}

	/// <summary>
	/// 读完全部配置后(一个表)
	/// </summary>
	public override void afterReadConfigAllOne(int type)
	{
		base.afterReadConfigAllOne(type);

		switch(type)
		{
			case ConfigType.Activity:
			{
				GActivityConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.Currency:
			{
				GCurrencyConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.Function:
			{
				GFunctionConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.SubsectionRank:
			{
				GSubsectionRankConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.AchievementGroup:
			{
				GAchievementGroupConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.ActivityAnniversaryMain:
			{
				GActivityAnniversaryMainConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.ActivityBattlePassMain:
			{
				GActivityBattlePassMainConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.ActivityBattlePassStageReward:
			{
				GActivityBattlePassStageRewardConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.ActivityTiggerSlots:
			{
				GActivityTiggerSlotsConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.BattlePassProStageReward:
			{
				GBattlePassProStageRewardConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.BeatBoss:
			{
				GBeatBossConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.BingoGold:
			{
				GBingoGoldConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.BingoMain:
			{
				GBingoMainConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.BuildingGroupSkin:
			{
				GBuildingGroupSkinConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.BuildingSubMapMain:
			{
				GBuildingSubMapMainConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.CardCollectCard:
			{
				GCardCollectCardConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.Community:
			{
				GCommunityConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.CommunityMessage:
			{
				GCommunityMessageConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.Dialog:
			{
				GDialogConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.DinnerPartyMain:
			{
				GDinnerPartyMainConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.DinnerPartyMergeItem:
			{
				GDinnerPartyMergeItemConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.DinnerPartyMergeMain:
			{
				GDinnerPartyMergeMainConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.DreamFloristFlower:
			{
				GDreamFloristFlowerConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.DreamFloristMain:
			{
				GDreamFloristMainConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.DreamFloristShop:
			{
				GDreamFloristShopConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.ExcavateMapLevel:
			{
				GExcavateMapLevelConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.ExcavateMazeMain:
			{
				GExcavateMazeMainConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.ExcavateRewardMain:
			{
				GExcavateRewardMainConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.FishingCollect:
			{
				GFishingCollectConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.FishingStage:
			{
				GFishingStageConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.FlopCardsMain:
			{
				GFlopCardsMainConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.FriendMomentsMessage:
			{
				GFriendMomentsMessageConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.GameItemSort:
			{
				GGameItemSortConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.GameLevelDynamic3Condition:
			{
				GGameLevelDynamic3ConditionConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.GameLevelItem:
			{
				GGameLevelItemConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.GameLevelScript:
			{
				GGameLevelScriptConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.GameLevelStreak:
			{
				GGameLevelStreakConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.GameNightmare:
			{
				GGameNightmareConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.GamePersonalRank:
			{
				GGamePersonalRankConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.GameStartAnimation:
			{
				GGameStartAnimationConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.JewelMergeJewel:
			{
				GJewelMergeJewelConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.LteResidentInfo:
			{
				GLteResidentInfoConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.LteResidentTask:
			{
				GLteResidentTaskConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.LuckSpinMainStar:
			{
				GLuckSpinMainStarConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.MapLevel:
			{
				GMapLevelConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.MapLevelGlobal:
			{
				GMapLevelGlobalConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.MiniGameShop:
			{
				GMiniGameShopConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.MonoplyMap:
			{
				GMonoplyMapConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.NPCBranchChapter:
			{
				GNPCBranchChapterConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.NPCBranchDialog:
			{
				GNPCBranchDialogConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.NewPveCommitPropsHard:
			{
				GNewPveCommitPropsHardConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.NewPveCommitPropsMain:
			{
				GNewPveCommitPropsMainConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.OlympicMain:
			{
				GOlympicMainConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.OperationsActivity1:
			{
				GOperationsActivity1Config.afterReadConfigAll();
			}
				break;
			case ConfigType.PkLevel:
			{
				GPkLevelConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.Prosperity:
			{
				GProsperityConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.PuzzleGameMain:
			{
				GPuzzleGameMainConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.PvpMultipleRank:
			{
				GPvpMultipleRankConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.SmashEggInfo:
			{
				GSmashEggInfoConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.SubGameLevel:
			{
				GSubGameLevelConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.TangramGameMain:
			{
				GTangramGameMainConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.ThreeClearLevel:
			{
				GThreeClearLevelConfig.afterReadConfigAll();
			}
				break;
			case ConfigType.WinningStreakMain:
			{
				GWinningStreakMainConfig.afterReadConfigAll();
			}
				break;
		}
	}
}
