/*
 * Builds a lookup table that turns a numeric data id into a newly constructed BaseData object of
 * the matching concrete type. The constructor sets the inherited offSet to 6105, sizes the
 * inherited list array from the bound 6731 minus that offset, and stores one Func<BaseData> at
 * index id minus offSet for each id it knows. Each private create method constructs one concrete
 * type, so every call through a slot yields a new instance rather than a shared one. Any id
 * without a registration leaves its slot null, and all registration happens inside the
 * constructor, so the table is complete once construction returns.
 */
using System;
using ShineEngine;

/// <summary>
/// hotfix的dataMaker
/// </summary>
public class HotfixDataMaker:DataMaker
{
	/// <summary>
	/// Fills the whole table in one pass. With offSet 6105, the lowest id used here (6106) lands in
	/// slot 1 and the highest (6467) in slot 362. Slot 0 and slots 363 through 625 are never
	/// assigned and keep the default null of a delegate array.
	/// </summary>
	public HotfixDataMaker()
	{
		// offSet and list are not declared in this class, so they come from DataMaker. offSet must
		// be set before list is sized and before any registration, because every index below
		// subtracts it.
		offSet=6105;
		// 6731 - 6105 gives 626 slots, indices 0 to 625, so ids 6105 to 6730 fit. An id of 6731 or
		// more, or below 6105, would throw IndexOutOfRangeException on its registration line,
		// inside this constructor.
		list=new Func<BaseData>[6731-offSet];

		// Each line binds one id to one factory. For example, 6121 - 6105 = 16, so slot 16 builds
		// GameLevelTaskMatchResultData. The lines are not in id order, which is harmless because
		// each line writes its own slot by index. If an id appeared twice, the later line would
		// silently replace the earlier factory.
		list[6121-offSet]=createGameLevelTaskMatchResultData;
		list[6142-offSet]=createRoleSkinData;
		// 6120 lands in slot 15, just below the 6121 entry above. Ids 6122 and 6123 have no line
		// anywhere in this constructor, so slots 17 and 18 stay null.
		list[6120-offSet]=createGameLevelOperationData;
		list[6136-offSet]=createPiggyData;
		list[6113-offSet]=createDailyRewardRewardIDData;
		list[6112-offSet]=createDailyRewardItemData;
		list[6107-offSet]=createBuildingData;
		list[6110-offSet]=createChargeRequestData;
		list[6111-offSet]=createChargeResultData;
		list[6134-offSet]=createLevelResultCWData;
		list[6131-offSet]=createHRoleShowData;
		list[6132-offSet]=createPhasedAwardFunOneData;
		// 6126 fills slot 21. The neighbouring ids 6125 and 6127 are registered much further down,
		// which still fills slots 20 and 22 because the position of a line does not affect its
		// slot.
		list[6126-offSet]=createHCharacterSaveData;
		list[6145-offSet]=createTTCWData;
		list[6146-offSet]=createDiaryDailyClientTaskData;
		list[6128-offSet]=createHClientPlayerLocalCacheData;
		list[6115-offSet]=createEnterLevelCWData;
		list[6114-offSet]=createGolfRewardCWData;
		list[6116-offSet]=createActivityBattlePassData;
		list[6139-offSet]=createRecommendContactData;
		list[6133-offSet]=createIntLongData;
		// 6106 is the lowest id registered and fills slot 1. Slot 0, which id 6105 would use, is
		// never assigned.
		list[6106-offSet]=createAnnounceData;
		list[6135-offSet]=createManuBundleData;
		list[6140-offSet]=createReplyFeedbackData;
		list[6124-offSet]=createGmCmdData;
		list[6108-offSet]=createBuildingTaskActionData;
		list[6117-offSet]=createFuncUseItemCWData;
		list[6118-offSet]=createMillionaireCubeData;
		list[6109-offSet]=createBuyShopItemCWData;
		list[6143-offSet]=createSelectRoleSkinCWData;
		list[6144-offSet]=createSellItemCWData;
		list[6119-offSet]=createGSystemFriendData;
		list[6141-offSet]=createRobotInfoData;
		// From here on the ids mostly climb in steps of one, which makes gaps easy to spot when
		// adding a new id.
		list[6147-offSet]=createSetMainGuideStepCWData;
		list[6148-offSet]=createGameRewardCoinCWData;
		list[6149-offSet]=createWardrobeItemData;
		list[6150-offSet]=createCompleteBuildTaskCWData;
		list[6151-offSet]=createSetDefineGuideMapCWData;
		// 6154 - 6105 = 49. Ids 6152 and 6153 (slots 47 and 48) have no factory.
		list[6154-offSet]=createSubscribeResultData;
		list[6156-offSet]=createNpcInteractiveData;
		// 6160 follows 6156, so ids 6157 to 6159 (slots 52 to 54) stay null.
		list[6160-offSet]=createDonut2Data;
		list[6161-offSet]=createDonut2StageData;
		list[6162-offSet]=createFuncOpenData;
		list[6163-offSet]=createKiteData;
		list[6164-offSet]=createTowerData;
		list[6165-offSet]=createDailyChallengeData;
		list[6166-offSet]=createUnlockBuildingGroupSkinCWData;
		list[6167-offSet]=createStepPlayerRankData;
		list[6168-offSet]=createDlcItemData;
		list[6169-offSet]=createCompleteDlcBuildTaskCWData;
		list[6170-offSet]=createPushData;
		list[6171-offSet]=createFunEventGroupItemData;
		list[6172-offSet]=createSaveKeepIntIntCWData;
		list[6173-offSet]=createOperationsActivity1ChildToolData;
		list[6174-offSet]=createOperationsActivity1ToolData;
		list[6175-offSet]=createChangeDlcBuildingItemSkinCWData;
		list[6176-offSet]=createGGlobalConfigData;
		list[6177-offSet]=createAnnLanData;
		list[6178-offSet]=createGeoData;
		list[6179-offSet]=createShakeData;
		list[6180-offSet]=createRadarData;
		list[6181-offSet]=createRadarHistoryData;
		list[6182-offSet]=createClainDlcRewardCWData;
		// Ids 6183 to 6187 are skipped, so slots 78 through 82 stay null, and 6188 fills slot 83.
		list[6188-offSet]=createRateRewardCWData;
		list[6189-offSet]=createFruitSlotOneData;
		list[6190-offSet]=createHRadarRoleSocialData;
		list[6191-offSet]=createHShakeRoleSocialData;
		list[6192-offSet]=createGDefineRoleSocialData;
		list[6193-offSet]=createRemoteConfigData;
		list[6194-offSet]=createLuckSpinOneData;
		list[6195-offSet]=createDiaryDailyTaskCompleteData;
		list[6196-offSet]=createDiaryDailyTaskSaveData;
		list[6197-offSet]=createBuildingGroupSkinPostData;
		list[6198-offSet]=createExchangeShopChildToolData;
		list[6199-offSet]=createExchangeShopToolData;
		// 6201 fills slot 96. The id between it and 6199, 6200 in slot 95, has no entry.
		list[6201-offSet]=createPVESubmitPropOneData;
		list[6203-offSet]=createAdCompositeData;
		list[6205-offSet]=createAdsConfigData;
		list[6206-offSet]=createAdInfoData;
		list[6208-offSet]=createSaveKeepStringCWData;
		list[6211-offSet]=createRainbowDailyLevelResultCWData;
		list[6213-offSet]=createPlayerExtraInfoData;
		list[6214-offSet]=createWatchAdFinishCWData;
		list[6215-offSet]=createGashaponFunOneData;
		list[6218-offSet]=createDriftingBottleBottleData;
		list[6219-offSet]=createDriftingBottlePlayerBottleData;
		list[6220-offSet]=createDriftingBottlePlayerBottleMessageData;
		list[6221-offSet]=createDriftingBottleSystemBottleData;
		list[6222-offSet]=createRobotPlayerRankData;
		// 6230 fills slot 125. Ids 6223 to 6229 (slots 118 to 124) have no line here.
		list[6230-offSet]=createBuildIngItemSuitIncomeFloorData;
		list[6231-offSet]=createFriendMomentMsgData;
		list[6234-offSet]=createBuildingGroupSkinData;
		list[6235-offSet]=createConstellChallengeData;
		list[6237-offSet]=createShareCWData;
		list[6238-offSet]=createFbLikeCWData;
		list[6239-offSet]=createSubscribeData;
		list[6241-offSet]=createDailyRateChangeCWData;
		list[6242-offSet]=createRobotRankData;
		list[6243-offSet]=createGSubsectionRankOneData;
		list[6244-offSet]=createChangeBuildingItemSkinCWData;
		list[6245-offSet]=createChangeMultiBuildingItemSkinCWData;
		list[6246-offSet]=createFuncRewardTipsData;
		list[6248-offSet]=createGCenterSubsectionRankOneData;
		list[6249-offSet]=createVipLvData;
		list[6250-offSet]=createFunctionBuildingLevelUPOneData;
		list[6251-offSet]=createGetGrowthRewardCWData;
		list[6252-offSet]=createBuffDiscountOneData;
		list[6253-offSet]=createPiggyRewardCWData;
		list[6254-offSet]=createColorEggsOneData;
		list[6255-offSet]=createReceiveColorEggCWData;
		list[6256-offSet]=createNpcBranchData;
		list[6257-offSet]=createNpcBranChapCWData;
		list[6258-offSet]=createNpcBranFavorRewardCWData;
		list[6259-offSet]=createNpcBranchOptionCWData;
		list[6261-offSet]=createMonoplyData;
		list[6262-offSet]=createLevelResultAdditionalData;
		list[6263-offSet]=createNewTowerFunOneData;
		list[6264-offSet]=createNpcBranUnlockChapData;
		list[6265-offSet]=createGetProsperityLvRewardCWData;
		list[6266-offSet]=createReferenceDataData;
		list[6267-offSet]=createAdTaskData;
		list[6269-offSet]=createGolfOneData;
		list[6270-offSet]=createRemoveItemCWData;
		list[6271-offSet]=createSmashEggFunOneData;
		list[6272-offSet]=createGuessColorFunOneData;
		list[6273-offSet]=createTreasureHuntData;
		list[6274-offSet]=createDotsBoxesFunOneData;
		list[6275-offSet]=createGoldenFlowerFunOneData;
		list[6276-offSet]=createGoldenFlowerFunOnePlayerData;
		list[6277-offSet]=createLastWinFunOneData;
		list[6279-offSet]=createBuildItemPreSaleFunOneData;
		list[6280-offSet]=createAdventureFunOneData;
		list[6281-offSet]=createFuncUndoWildCWData;
		list[6282-offSet]=createWatchAdArgsBaseData;
		list[6283-offSet]=createWatchAdArgsTreasureData;
		list[6284-offSet]=createLimitPassLvDayData;
		list[6285-offSet]=createLimitPassLvItemData;
		list[6286-offSet]=createConstellClgLvData;
		list[6287-offSet]=createPersonalAdventureRoomData;
		// 6216 (slot 111) is registered here, out of order among the 6280s. Together with 6217
		// near the end of the constructor, it fills the gap between 6215 and 6218.
		list[6216-offSet]=createPersonalAdventureOneData;
		list[6288-offSet]=createCompleteConstellStageCWData;
		list[6289-offSet]=createGolfStatusData;
		list[6290-offSet]=createGiftPackNewTemplateFunOneData;
		list[6291-offSet]=createActivityReturnEncoreData;
		list[6292-offSet]=createPvpCollectExchangeData;
		list[6293-offSet]=createPvpCollectionExchangeGlobalData;
		list[6294-offSet]=createNpcAverageData;
		list[6295-offSet]=createNpcBranchRateData;
		list[6296-offSet]=createOperationsActivity1OneData;
		list[6297-offSet]=createPvpCollectExchangeGameData;
		list[6298-offSet]=createBuyCardSolitairePropCWData;
		list[6299-offSet]=createFinishCardSolitaireCWData;
		list[6300-offSet]=createStartCardSolitaireCWData;
		// 6302 (slot 197) is set before 6301 (slot 196). Order does not matter, because each
		// assignment targets a distinct index.
		list[6302-offSet]=createPlayerDanGradingToolData;
		list[6301-offSet]=createFlopCardsData;
		list[6304-offSet]=createFlopCardsCommitScoreCWData;
		list[6305-offSet]=createFlopCardsStartGameCWData;
		list[6306-offSet]=createGGameSubsectionRankOneData;
		// 6303 (slot 198) is registered after 6306. It still lands between the 6302 and 6304
		// slots.
		list[6303-offSet]=createPuzzleGameData;
		list[6307-offSet]=createWinningStreakRankData;
		list[6308-offSet]=createAIConfigData;
		list[6309-offSet]=createBeatBossCWData;
		list[6310-offSet]=createTangramGameData;
		list[6311-offSet]=createChargeInfoData;
		list[6312-offSet]=createSaveChargeInfoCWData;
		list[6313-offSet]=createReceiveConstellRewardCWData;
		list[6314-offSet]=createDlcNewItemData;
		list[6315-offSet]=createOperationsActivitySmallAmountOneData;
		// 6317 (slot 212) precedes 6316 (slot 211) in the code, with no effect on the result.
		list[6317-offSet]=createBattlePassData;
		list[6316-offSet]=createBattlePassSpecialBoxData;
		list[6318-offSet]=createLastWinReceiveScoreRewardCWData;
		list[6319-offSet]=createLastWinReceiveTaskRewardCWData;
		list[6320-offSet]=createClientPlayerLocalCacheLevelData;
		list[6321-offSet]=createDecorateData;
		list[6322-offSet]=createDecorateItemCWData;
		list[6323-offSet]=createDecorateItemPosData;
		list[6324-offSet]=createUnDecorateItemCWData;
		list[6325-offSet]=createDecUnlockAreaCWData;
		list[6326-offSet]=createDecorateItemInfoData;
		list[6327-offSet]=createClientPlayerLocalCacheMailData;
		list[6328-offSet]=createBuyDecorateItemCWData;
		list[6329-offSet]=createBuyDecorateSkinCWData;
		list[6330-offSet]=createCardRecordCWData;
		list[6331-offSet]=createReceiveFunctionBuildingLevelUpRewardCWData;
		list[6332-offSet]=createDecorateAllItemCWData;
		list[6333-offSet]=createEmigratedCompetitionData;
		list[6334-offSet]=createEmigratedCompetitionMemberData;
		// 6337 fills slot 232. Ids 6335 and 6336 (slots 230 and 231) stay null.
		list[6337-offSet]=createCardRecordCommandData;
		list[6338-offSet]=createCardRecordItemData;
		list[6339-offSet]=createCardRecordListItemData;
		list[6340-offSet]=createCardRecordNodeData;
		list[6341-offSet]=createOtherData;
		list[6342-offSet]=createOtherCenterData;
		list[6343-offSet]=createBattlePassRewardData;
		list[6344-offSet]=createAnniversaryFunOneData;
		list[6345-offSet]=createOrderOperateData;
		list[6347-offSet]=createChargeRefundData;
		list[6348-offSet]=createNewPveCommitPropsData;
		list[6350-offSet]=createDinnerPartyData;
		list[6351-offSet]=createMakeupData;
		list[6352-offSet]=createSevenDayGiftData;
		list[6353-offSet]=createDegradedGiftPackData;
		list[6354-offSet]=createRecentRecordData;
		list[6355-offSet]=createBoardGameFunOneData;
		list[6356-offSet]=createDpFinishTaskCWData;
		list[6357-offSet]=createDpGetScoreRewardCWData;
		list[6358-offSet]=createSaveBoardGameHandCardNumCWData;
		list[6359-offSet]=createReturnRewardData;
		list[6360-offSet]=createModifySignatureCWData;
		// 6363 fills slot 258. Ids 6361 and 6362 (slots 256 and 257) have no factory.
		list[6363-offSet]=createAirBalloonData;
		// 6370 fills slot 265, leaving ids 6364 to 6369 (slots 259 to 264) empty.
		list[6370-offSet]=createViewPlayerData;
		list[6374-offSet]=createCommunityHelpPlayersData;
		list[6376-offSet]=createBeatBossData;
		list[6377-offSet]=createEnterNightmareCWData;
		list[6379-offSet]=createEatChickenData;
		list[6380-offSet]=createEatChickenMemberData;
		list[6381-offSet]=createCardCollectData;
		list[6382-offSet]=createIntIntData;
		list[6383-offSet]=createDiyCollectData;
		list[6384-offSet]=createActivityTaskData;
		list[6385-offSet]=createActivityTaskReceivedRewardCWData;
		list[6386-offSet]=createWatchAdArgsFestivalData;
		list[6387-offSet]=createJewelMergeData;
		list[6388-offSet]=createJewelMergeMergeData;
		list[6389-offSet]=createJewelMergeGridData;
		list[6390-offSet]=createPvpMultipleRankData;
		// 6392 (slot 287) is written before 6391 (slot 286). The reversed order is harmless.
		list[6392-offSet]=createPrerogativeOneData;
		list[6391-offSet]=createSaveKeepStringLongCWData;
		list[6393-offSet]=createDreamFloristData;
		list[6394-offSet]=createDreamFloristOrderData;
		list[6395-offSet]=createDreamFloristPotData;
		list[6396-offSet]=createDinnerPartyMergeData;
		list[6397-offSet]=createDynamicActivityTimeOneData;
		list[6398-offSet]=createOpenDynamicActivityCWData;
		list[6399-offSet]=createThreeClearData;
		list[6400-offSet]=createEscapeData;
		// 6125 and 6127 (slots 20 and 22) are set this late, after ids in the 6400s. They occupy
		// the holes around 6126, which was set near the top.
		list[6125-offSet]=createBingoCardData;
		list[6127-offSet]=createBingoData;
		list[6401-offSet]=createBingoGridData;
		list[6402-offSet]=createMiniGameData;
		list[6403-offSet]=createExcavateRewardData;
		list[6404-offSet]=createPeriodicGiftData;
		list[6405-offSet]=createExcavateRewardRewardData;
		// 6408 fills slot 303. Ids 6406 and 6407 (slots 301 and 302) stay null.
		list[6408-offSet]=createPersonalAdventureResidentData;
		list[6409-offSet]=createPersonalAdventureTaskData;
		list[6410-offSet]=createDicePKData;
		// 6129 lands in slot 24, between the 6128 and 6131 entries set earlier. 6130 (slot 25)
		// remains empty.
		list[6129-offSet]=createHFriendData;
		list[6411-offSet]=createActivityBoxData;
		list[6412-offSet]=createActivityBoxItemData;
		list[6413-offSet]=createActivityBoxKeyMergeData;
		list[6414-offSet]=createExcavateMazeBarrierData;
		list[6415-offSet]=createExcavateMazeData;
		list[6416-offSet]=createExcavateMazeGridData;
		list[6417-offSet]=createExcavateMazeRewardData;
		list[6418-offSet]=createBattlePassNewData;
		list[6419-offSet]=createBattlePassNewRewardData;
		list[6420-offSet]=createBattlePassNewSpecialBoxData;
		// 6204 fills slot 99, and 6217 two lines down fills slot 112. Both are registered late,
		// outside the ascending run of 6400s.
		list[6204-offSet]=createAdPlacementData;
		list[6421-offSet]=createMainLevelCollectData;
		list[6217-offSet]=createAdResultData;
		list[6422-offSet]=createSubGameData;
		list[6423-offSet]=createSubGameLevelCloseCWData;
		list[6424-offSet]=createSubGameBuyCardSolitairePropCWData;
		list[6425-offSet]=createSubGameGotNodeRewardCWData;
		list[6426-offSet]=createGridTaskData;
		list[6427-offSet]=createGridTaskItemData;
		list[6428-offSet]=createPigSavingPotData;
		// 6430 fills slot 325. Id 6429 (slot 324) has no line.
		list[6430-offSet]=createSynItemRemoveTimesCWData;
		list[6431-offSet]=createNewTownOneData;
		list[6432-offSet]=createNewTownRewardData;
		list[6433-offSet]=createBattlePassProData;
		list[6434-offSet]=createBattlePassProRewardData;
		list[6435-offSet]=createForestAdventureData;
		list[6436-offSet]=createForestAdventureFailGiftData;
		list[6437-offSet]=createForestAdventureLevelData;
		list[6438-offSet]=createWinningCardData;
		list[6439-offSet]=createMultiCoreData;
		list[6440-offSet]=createMultiCoreEnterLevelCWData;
		list[6441-offSet]=createMultiCoreLevelResultCWData;
		list[6442-offSet]=createMultiCoreQuestionnaireCWData;
		list[6443-offSet]=createExcavateMapData;
		list[6444-offSet]=createBoxCollectBoxData;
		list[6445-offSet]=createBoxCollectCenterData;
		list[6446-offSet]=createBoxCollectData;
		list[6447-offSet]=createBoxCollectGameData;
		// 6449 fills slot 344, skipping 6448 (slot 343).
		list[6449-offSet]=createOlympicData;
		list[6450-offSet]=createOlympicDailyLevelData;
		list[6451-offSet]=createOlympicGameData;
		list[6452-offSet]=createOlympicCompetitionData;
		list[6453-offSet]=createOlympicDailyGuessData;
		// 6457 fills slot 352. Ids 6454 to 6456 (slots 349 to 351) stay null.
		list[6457-offSet]=createOlympicGuessEndData;
		list[6458-offSet]=createPkData;
		list[6459-offSet]=createBuffActivityData;
		list[6460-offSet]=createBuffActivityItemData;
		list[6461-offSet]=createBuildTaskGotStageRewardCWData;
		list[6462-offSet]=createContinuousLevelData;
		list[6463-offSet]=createContinuousLevelGotRewardCWData;
		list[6464-offSet]=createFishingData;
		list[6465-offSet]=createSignInCWData;
		list[6466-offSet]=createMonopolyNewData;
		// 6467 - 6105 = 362 is the highest slot filled. New ids up to 6730 fit without touching
		// the size on the array line. Anything from 6731 up needs that bound raised first.
		list[6467-offSet]=createMonopolyNewStepsActionData;
	}

	/// <summary>
	/// Each create method constructs a new object per call, so two lookups of the same id never
	/// return the same instance. These are instance methods, so every stored delegate holds a
	/// reference to this maker. Because the return type is BaseData, each concrete type must be
	/// assignable to BaseData. The methods are not in id order; this one is registered under 6121,
	/// slot 16.
	/// </summary>
	private BaseData createGameLevelTaskMatchResultData(){return new GameLevelTaskMatchResultData();}

	/// <summary>
	/// Registered under 6142, slot 37.
	/// </summary>
	private BaseData createRoleSkinData(){return new RoleSkinData();}

	/// <summary>
	/// Registered under 6120, slot 15.
	/// </summary>
	private BaseData createGameLevelOperationData(){return new GameLevelOperationData();}

	/// <summary>
	/// Registered under 6136, slot 31. Ids 6137 and 6138 (slots 32 and 33) have no factory.
	/// </summary>
	private BaseData createPiggyData(){return new PiggyData();}

	/// <summary>
	/// Registered under 6113, slot 8. The next method is registered under 6112, slot 7.
	/// </summary>
	private BaseData createDailyRewardRewardIDData(){return new DailyRewardRewardIDData();}

	private BaseData createDailyRewardItemData(){return new DailyRewardItemData();}

	/// <summary>
	/// Registered under 6107, slot 2. Id 6105 has no slot filled, and 6106 is taken by the announce
	/// factory.
	/// </summary>
	private BaseData createBuildingData(){return new BuildingData();}

	/// <summary>
	/// Registered under 6110, slot 5. The next method uses 6111, slot 6.
	/// </summary>
	private BaseData createChargeRequestData(){return new ChargeRequestData();}

	private BaseData createChargeResultData(){return new ChargeResultData();}

	/// <summary>
	/// Registered under 6134, slot 29.
	/// </summary>
	private BaseData createLevelResultCWData(){return new LevelResultCWData();}

	/// <summary>
	/// Registered under 6131, slot 26.
	/// </summary>
	private BaseData createHRoleShowData(){return new HRoleShowData();}

	/// <summary>
	/// Registered under 6126, slot 21.
	/// </summary>
	private BaseData createHCharacterSaveData(){return new HCharacterSaveData();}

	/// <summary>
	/// Registered under 6145, slot 40.
	/// </summary>
	private BaseData createTTCWData(){return new TTCWData();}

	/// <summary>
	/// Registered under 6128, slot 23.
	/// </summary>
	private BaseData createHClientPlayerLocalCacheData(){return new HClientPlayerLocalCacheData();}

	/// <summary>
	/// Registered under 6115, slot 10.
	/// </summary>
	private BaseData createEnterLevelCWData(){return new EnterLevelCWData();}

	private BaseData createRecommendContactData(){return new RecommendContactData();}

	/// <summary>
	/// Registered under 6133, slot 28.
	/// </summary>
	private BaseData createIntLongData(){return new IntLongData();}

	/// <summary>
	/// Registered under 6106, slot 1, the lowest filled slot.
	/// </summary>
	private BaseData createAnnounceData(){return new AnnounceData();}

	private BaseData createManuBundleData(){return new ManuBundleData();}

	private BaseData createReplyFeedbackData(){return new ReplyFeedbackData();}

	/// <summary>
	/// Registered under 6124, slot 19, directly after the empty slots for 6122 and 6123.
	/// </summary>
	private BaseData createGmCmdData(){return new GmCmdData();}

	private BaseData createBuildingTaskActionData(){return new BuildingTaskActionData();}

	private BaseData createFuncUseItemCWData(){return new FuncUseItemCWData();}

	private BaseData createBuyShopItemCWData(){return new BuyShopItemCWData();}

	private BaseData createSelectRoleSkinCWData(){return new SelectRoleSkinCWData();}

	private BaseData createSellItemCWData(){return new SellItemCWData();}

	/// <summary>
	/// Registered under 6119, slot 14.
	/// </summary>
	private BaseData createGSystemFriendData(){return new GSystemFriendData();}

	private BaseData createRobotInfoData(){return new RobotInfoData();}

	private BaseData createSetMainGuideStepCWData(){return new SetMainGuideStepCWData();}

	private BaseData createGameRewardCoinCWData(){return new GameRewardCoinCWData();}

	private BaseData createCompleteBuildTaskCWData(){return new CompleteBuildTaskCWData();}

	private BaseData createSetDefineGuideMapCWData(){return new SetDefineGuideMapCWData();}

	private BaseData createSubscribeResultData(){return new SubscribeResultData();}

	private BaseData createDonut2Data(){return new Donut2Data();}

	private BaseData createDonut2StageData(){return new Donut2StageData();}

	private BaseData createKiteData(){return new KiteData();}

	private BaseData createTowerData(){return new TowerData();}

	private BaseData createDailyChallengeData(){return new DailyChallengeData();}

	private BaseData createStepPlayerRankData(){return new StepPlayerRankData();}

	private BaseData createOperationsActivity1ChildToolData(){return new OperationsActivity1ChildToolData();}

	private BaseData createOperationsActivity1ToolData(){return new OperationsActivity1ToolData();}

	/// <summary>
	/// Registered under 6176, slot 71.
	/// </summary>
	private BaseData createGGlobalConfigData(){return new GGlobalConfigData();}

	private BaseData createAnnLanData(){return new AnnLanData();}

	private BaseData createGeoData(){return new GeoData();}

	private BaseData createShakeData(){return new ShakeData();}

	private BaseData createRadarData(){return new RadarData();}

	private BaseData createRadarHistoryData(){return new RadarHistoryData();}

	private BaseData createHRadarRoleSocialData(){return new HRadarRoleSocialData();}

	private BaseData createHShakeRoleSocialData(){return new HShakeRoleSocialData();}

	private BaseData createGDefineRoleSocialData(){return new GDefineRoleSocialData();}

	/// <summary>
	/// Registered under 6193, slot 88.
	/// </summary>
	private BaseData createRemoteConfigData(){return new RemoteConfigData();}

	private BaseData createDiaryDailyTaskCompleteData(){return new DiaryDailyTaskCompleteData();}

	private BaseData createDiaryDailyTaskSaveData(){return new DiaryDailyTaskSaveData();}

	private BaseData createExchangeShopChildToolData(){return new ExchangeShopChildToolData();}

	private BaseData createExchangeShopToolData(){return new ExchangeShopToolData();}

	/// <summary>
	/// Registered under 6203, slot 98. Id 6202 (slot 97) has no factory.
	/// </summary>
	private BaseData createAdCompositeData(){return new AdCompositeData();}

	private BaseData createAdsConfigData(){return new AdsConfigData();}

	private BaseData createAdInfoData(){return new AdInfoData();}

	private BaseData createSaveKeepStringCWData(){return new SaveKeepStringCWData();}

	private BaseData createRainbowDailyLevelResultCWData(){return new RainbowDailyLevelResultCWData();}

	private BaseData createPlayerExtraInfoData(){return new PlayerExtraInfoData();}

	private BaseData createWatchAdFinishCWData(){return new WatchAdFinishCWData();}

	private BaseData createDriftingBottleBottleData(){return new DriftingBottleBottleData();}

	private BaseData createDriftingBottlePlayerBottleData(){return new DriftingBottlePlayerBottleData();}

	private BaseData createDriftingBottlePlayerBottleMessageData(){return new DriftingBottlePlayerBottleMessageData();}

	private BaseData createDriftingBottleSystemBottleData(){return new DriftingBottleSystemBottleData();}

	private BaseData createRobotPlayerRankData(){return new RobotPlayerRankData();}

	private BaseData createBuildIngItemSuitIncomeFloorData(){return new BuildIngItemSuitIncomeFloorData();}

	private BaseData createFriendMomentMsgData(){return new FriendMomentMsgData();}

	private BaseData createBuildingGroupSkinData(){return new BuildingGroupSkinData();}

	private BaseData createConstellChallengeData(){return new ConstellChallengeData();}

	private BaseData createShareCWData(){return new ShareCWData();}

	private BaseData createFbLikeCWData(){return new FbLikeCWData();}

	private BaseData createSubscribeData(){return new SubscribeData();}

	private BaseData createDailyRateChangeCWData(){return new DailyRateChangeCWData();}

	private BaseData createRobotRankData(){return new RobotRankData();}

	private BaseData createGSubsectionRankOneData(){return new GSubsectionRankOneData();}

	private BaseData createChangeBuildingItemSkinCWData(){return new ChangeBuildingItemSkinCWData();}

	private BaseData createChangeMultiBuildingItemSkinCWData(){return new ChangeMultiBuildingItemSkinCWData();}

	/// <summary>
	/// Defined far below the other early ids but registered under 6118, slot 13. Its position among
	/// the methods has no bearing on its slot.
	/// </summary>
	private BaseData createMillionaireCubeData(){return new MillionaireCubeData();}

	/// <summary>
	/// Registered under 6146, slot 41.
	/// </summary>
	private BaseData createDiaryDailyClientTaskData(){return new DiaryDailyClientTaskData();}

	private BaseData createWardrobeItemData(){return new WardrobeItemData();}

	private BaseData createNpcInteractiveData(){return new NpcInteractiveData();}

	private BaseData createFuncOpenData(){return new FuncOpenData();}

	private BaseData createPushData(){return new PushData();}

	private BaseData createFunEventGroupItemData(){return new FunEventGroupItemData();}

	/// <summary>
	/// Registered under 6114, slot 9.
	/// </summary>
	private BaseData createGolfRewardCWData(){return new GolfRewardCWData();}

	private BaseData createUnlockBuildingGroupSkinCWData(){return new UnlockBuildingGroupSkinCWData();}

	private BaseData createSaveKeepIntIntCWData(){return new SaveKeepIntIntCWData();}

	private BaseData createDlcItemData(){return new DlcItemData();}

	private BaseData createCompleteDlcBuildTaskCWData(){return new CompleteDlcBuildTaskCWData();}

	private BaseData createChangeDlcBuildingItemSkinCWData(){return new ChangeDlcBuildingItemSkinCWData();}

	private BaseData createClainDlcRewardCWData(){return new ClainDlcRewardCWData();}

	private BaseData createRateRewardCWData(){return new RateRewardCWData();}

	private BaseData createFruitSlotOneData(){return new FruitSlotOneData();}

	private BaseData createLuckSpinOneData(){return new LuckSpinOneData();}

	private BaseData createBuildingGroupSkinPostData(){return new BuildingGroupSkinPostData();}

	private BaseData createPVESubmitPropOneData(){return new PVESubmitPropOneData();}

	private BaseData createGashaponFunOneData(){return new GashaponFunOneData();}

	private BaseData createFuncRewardTipsData(){return new FuncRewardTipsData();}

	private BaseData createGCenterSubsectionRankOneData(){return new GCenterSubsectionRankOneData();}

	private BaseData createVipLvData(){return new VipLvData();}

	private BaseData createFunctionBuildingLevelUPOneData(){return new FunctionBuildingLevelUPOneData();}

	private BaseData createGetGrowthRewardCWData(){return new GetGrowthRewardCWData();}

	private BaseData createBuffDiscountOneData(){return new BuffDiscountOneData();}

	private BaseData createPiggyRewardCWData(){return new PiggyRewardCWData();}

	private BaseData createColorEggsOneData(){return new ColorEggsOneData();}

	private BaseData createReceiveColorEggCWData(){return new ReceiveColorEggCWData();}

	private BaseData createNpcBranchData(){return new NpcBranchData();}

	private BaseData createNpcBranChapCWData(){return new NpcBranChapCWData();}

	private BaseData createNpcBranFavorRewardCWData(){return new NpcBranFavorRewardCWData();}

	private BaseData createNpcBranchOptionCWData(){return new NpcBranchOptionCWData();}

	/// <summary>
	/// Registered under 6261, slot 156. Id 6260 (slot 155) is empty.
	/// </summary>
	private BaseData createMonoplyData(){return new MonoplyData();}

	private BaseData createLevelResultAdditionalData(){return new LevelResultAdditionalData();}

	private BaseData createNpcBranUnlockChapData(){return new NpcBranUnlockChapData();}

	private BaseData createGetProsperityLvRewardCWData(){return new GetProsperityLvRewardCWData();}

	private BaseData createReferenceDataData(){return new ReferenceDataData();}

	private BaseData createAdTaskData(){return new AdTaskData();}

	private BaseData createGolfOneData(){return new GolfOneData();}

	private BaseData createRemoveItemCWData(){return new RemoveItemCWData();}

	private BaseData createSmashEggFunOneData(){return new SmashEggFunOneData();}

	private BaseData createGuessColorFunOneData(){return new GuessColorFunOneData();}

	private BaseData createTreasureHuntData(){return new TreasureHuntData();}

	private BaseData createDotsBoxesFunOneData(){return new DotsBoxesFunOneData();}

	private BaseData createGoldenFlowerFunOneData(){return new GoldenFlowerFunOneData();}

	private BaseData createGoldenFlowerFunOnePlayerData(){return new GoldenFlowerFunOnePlayerData();}

	private BaseData createLastWinFunOneData(){return new LastWinFunOneData();}

	private BaseData createBuildItemPreSaleFunOneData(){return new BuildItemPreSaleFunOneData();}

	private BaseData createFuncUndoWildCWData(){return new FuncUndoWildCWData();}

	private BaseData createAdventureFunOneData(){return new AdventureFunOneData();}

	/// <summary>
	/// Registered under 6132, slot 27.
	/// </summary>
	private BaseData createPhasedAwardFunOneData(){return new PhasedAwardFunOneData();}

	private BaseData createNewTowerFunOneData(){return new NewTowerFunOneData();}

	private BaseData createLimitPassLvDayData(){return new LimitPassLvDayData();}

	private BaseData createLimitPassLvItemData(){return new LimitPassLvItemData();}

	private BaseData createPersonalAdventureRoomData(){return new PersonalAdventureRoomData();}

	/// <summary>
	/// Registered under 6216, slot 111, from the out-of-order line among the 6280s.
	/// </summary>
	private BaseData createPersonalAdventureOneData(){return new PersonalAdventureOneData();}

	private BaseData createConstellClgLvData(){return new ConstellClgLvData();}

	private BaseData createCompleteConstellStageCWData(){return new CompleteConstellStageCWData();}

	private BaseData createGolfStatusData(){return new GolfStatusData();}

	private BaseData createGiftPackNewTemplateFunOneData(){return new GiftPackNewTemplateFunOneData();}

	private BaseData createActivityReturnEncoreData(){return new ActivityReturnEncoreData();}

	private BaseData createPvpCollectExchangeData(){return new PvpCollectExchangeData();}

	private BaseData createPvpCollectionExchangeGlobalData(){return new PvpCollectionExchangeGlobalData();}

	private BaseData createNpcAverageData(){return new NpcAverageData();}

	private BaseData createNpcBranchRateData(){return new NpcBranchRateData();}

	private BaseData createOperationsActivity1OneData(){return new OperationsActivity1OneData();}

	private BaseData createPvpCollectExchangeGameData(){return new PvpCollectExchangeGameData();}

	private BaseData createBuyCardSolitairePropCWData(){return new BuyCardSolitairePropCWData();}

	private BaseData createFinishCardSolitaireCWData(){return new FinishCardSolitaireCWData();}

	private BaseData createStartCardSolitaireCWData(){return new StartCardSolitaireCWData();}

	/// <summary>
	/// Registered under 6302, slot 197. The next method takes 6301, slot 196.
	/// </summary>
	private BaseData createPlayerDanGradingToolData(){return new PlayerDanGradingToolData();}

	private BaseData createFlopCardsData(){return new FlopCardsData();}

	private BaseData createFlopCardsCommitScoreCWData(){return new FlopCardsCommitScoreCWData();}

	private BaseData createFlopCardsStartGameCWData(){return new FlopCardsStartGameCWData();}

	private BaseData createGGameSubsectionRankOneData(){return new GGameSubsectionRankOneData();}

	private BaseData createPuzzleGameData(){return new PuzzleGameData();}

	private BaseData createWinningStreakRankData(){return new WinningStreakRankData();}

	private BaseData createAIConfigData(){return new AIConfigData();}

	private BaseData createBeatBossCWData(){return new BeatBossCWData();}

	private BaseData createTangramGameData(){return new TangramGameData();}

	private BaseData createChargeInfoData(){return new ChargeInfoData();}

	private BaseData createSaveChargeInfoCWData(){return new SaveChargeInfoCWData();}

	private BaseData createReceiveConstellRewardCWData(){return new ReceiveConstellRewardCWData();}

	private BaseData createDlcNewItemData(){return new DlcNewItemData();}

	private BaseData createOperationsActivitySmallAmountOneData(){return new OperationsActivitySmallAmountOneData();}

	/// <summary>
	/// Registered under 6317, slot 212. The next method uses 6316, slot 211.
	/// </summary>
	private BaseData createBattlePassData(){return new BattlePassData();}

	private BaseData createBattlePassSpecialBoxData(){return new BattlePassSpecialBoxData();}

	private BaseData createLastWinReceiveScoreRewardCWData(){return new LastWinReceiveScoreRewardCWData();}

	private BaseData createLastWinReceiveTaskRewardCWData(){return new LastWinReceiveTaskRewardCWData();}

	private BaseData createClientPlayerLocalCacheLevelData(){return new ClientPlayerLocalCacheLevelData();}

	private BaseData createDecorateData(){return new DecorateData();}

	private BaseData createDecorateItemCWData(){return new DecorateItemCWData();}

	private BaseData createDecorateItemPosData(){return new DecorateItemPosData();}

	private BaseData createUnDecorateItemCWData(){return new UnDecorateItemCWData();}

	private BaseData createDecUnlockAreaCWData(){return new DecUnlockAreaCWData();}

	private BaseData createDecorateItemInfoData(){return new DecorateItemInfoData();}

	private BaseData createClientPlayerLocalCacheMailData(){return new ClientPlayerLocalCacheMailData();}

	private BaseData createBuyDecorateItemCWData(){return new BuyDecorateItemCWData();}

	private BaseData createBuyDecorateSkinCWData(){return new BuyDecorateSkinCWData();}

	private BaseData createCardRecordCWData(){return new CardRecordCWData();}

	private BaseData createReceiveFunctionBuildingLevelUpRewardCWData(){return new ReceiveFunctionBuildingLevelUpRewardCWData();}

	private BaseData createDecorateAllItemCWData(){return new DecorateAllItemCWData();}

	private BaseData createEmigratedCompetitionData(){return new EmigratedCompetitionData();}

	private BaseData createEmigratedCompetitionMemberData(){return new EmigratedCompetitionMemberData();}

	private BaseData createCardRecordCommandData(){return new CardRecordCommandData();}

	private BaseData createCardRecordItemData(){return new CardRecordItemData();}

	private BaseData createCardRecordListItemData(){return new CardRecordListItemData();}

	private BaseData createCardRecordNodeData(){return new CardRecordNodeData();}

	private BaseData createOtherData(){return new OtherData();}

	private BaseData createOtherCenterData(){return new OtherCenterData();}

	private BaseData createBattlePassRewardData(){return new BattlePassRewardData();}

	private BaseData createAnniversaryFunOneData(){return new AnniversaryFunOneData();}

	private BaseData createOrderOperateData(){return new OrderOperateData();}

	private BaseData createChargeRefundData(){return new ChargeRefundData();}

	private BaseData createNewPveCommitPropsData(){return new NewPveCommitPropsData();}

	private BaseData createDinnerPartyData(){return new DinnerPartyData();}

	private BaseData createMakeupData(){return new MakeupData();}

	private BaseData createSevenDayGiftData(){return new SevenDayGiftData();}

	private BaseData createDegradedGiftPackData(){return new DegradedGiftPackData();}

	private BaseData createRecentRecordData(){return new RecentRecordData();}

	private BaseData createBoardGameFunOneData(){return new BoardGameFunOneData();}

	private BaseData createDpFinishTaskCWData(){return new DpFinishTaskCWData();}

	private BaseData createDpGetScoreRewardCWData(){return new DpGetScoreRewardCWData();}

	private BaseData createSaveBoardGameHandCardNumCWData(){return new SaveBoardGameHandCardNumCWData();}

	private BaseData createReturnRewardData(){return new ReturnRewardData();}

	private BaseData createModifySignatureCWData(){return new ModifySignatureCWData();}

	private BaseData createAirBalloonData(){return new AirBalloonData();}

	private BaseData createViewPlayerData(){return new ViewPlayerData();}

	private BaseData createCommunityHelpPlayersData(){return new CommunityHelpPlayersData();}

	private BaseData createBeatBossData(){return new BeatBossData();}

	private BaseData createEnterNightmareCWData(){return new EnterNightmareCWData();}

	private BaseData createEatChickenData(){return new EatChickenData();}

	private BaseData createEatChickenMemberData(){return new EatChickenMemberData();}

	private BaseData createCardCollectData(){return new CardCollectData();}

	/// <summary>
	/// Registered under 6382, slot 277.
	/// </summary>
	private BaseData createIntIntData(){return new IntIntData();}

	private BaseData createDiyCollectData(){return new DiyCollectData();}

	private BaseData createActivityTaskData(){return new ActivityTaskData();}

	private BaseData createActivityTaskReceivedRewardCWData(){return new ActivityTaskReceivedRewardCWData();}

	private BaseData createJewelMergeData(){return new JewelMergeData();}

	private BaseData createJewelMergeMergeData(){return new JewelMergeMergeData();}

	private BaseData createJewelMergeGridData(){return new JewelMergeGridData();}

	private BaseData createPvpMultipleRankData(){return new PvpMultipleRankData();}

	/// <summary>
	/// Registered under 6392, slot 287. The method after it uses 6391, slot 286.
	/// </summary>
	private BaseData createPrerogativeOneData(){return new PrerogativeOneData();}

	private BaseData createSaveKeepStringLongCWData(){return new SaveKeepStringLongCWData();}

	private BaseData createDreamFloristData(){return new DreamFloristData();}

	private BaseData createDreamFloristOrderData(){return new DreamFloristOrderData();}

	private BaseData createDreamFloristPotData(){return new DreamFloristPotData();}

	private BaseData createDinnerPartyMergeData(){return new DinnerPartyMergeData();}

	private BaseData createDynamicActivityTimeOneData(){return new DynamicActivityTimeOneData();}

	private BaseData createOpenDynamicActivityCWData(){return new OpenDynamicActivityCWData();}

	private BaseData createThreeClearData(){return new ThreeClearData();}

	private BaseData createEscapeData(){return new EscapeData();}

	/// <summary>
	/// Registered under 6125, slot 20. The next method uses 6127, slot 22.
	/// </summary>
	private BaseData createBingoCardData(){return new BingoCardData();}

	private BaseData createBingoData(){return new BingoData();}

	private BaseData createBingoGridData(){return new BingoGridData();}

	private BaseData createMiniGameData(){return new MiniGameData();}

	private BaseData createExcavateRewardData(){return new ExcavateRewardData();}

	private BaseData createPeriodicGiftData(){return new PeriodicGiftData();}

	private BaseData createExcavateRewardRewardData(){return new ExcavateRewardRewardData();}

	private BaseData createPersonalAdventureResidentData(){return new PersonalAdventureResidentData();}

	private BaseData createPersonalAdventureTaskData(){return new PersonalAdventureTaskData();}

	private BaseData createDicePKData(){return new DicePKData();}

	/// <summary>
	/// Registered under 6129, slot 24.
	/// </summary>
	private BaseData createHFriendData(){return new HFriendData();}

	private BaseData createActivityBoxData(){return new ActivityBoxData();}

	private BaseData createActivityBoxItemData(){return new ActivityBoxItemData();}

	private BaseData createActivityBoxKeyMergeData(){return new ActivityBoxKeyMergeData();}

	private BaseData createExcavateMazeBarrierData(){return new ExcavateMazeBarrierData();}

	private BaseData createExcavateMazeData(){return new ExcavateMazeData();}

	private BaseData createExcavateMazeGridData(){return new ExcavateMazeGridData();}

	private BaseData createExcavateMazeRewardData(){return new ExcavateMazeRewardData();}

	private BaseData createBattlePassNewData(){return new BattlePassNewData();}

	private BaseData createBattlePassNewRewardData(){return new BattlePassNewRewardData();}

	private BaseData createBattlePassNewSpecialBoxData(){return new BattlePassNewSpecialBoxData();}

	/// <summary>
	/// Registered under 6217, slot 112.
	/// </summary>
	private BaseData createAdResultData() { return new AdResultData();}

	/// <summary>
	/// Registered under 6282, slot 177. The two related methods below use 6386 (slot 281) and 6283
	/// (slot 178).
	/// </summary>
	private BaseData createWatchAdArgsBaseData() { return new WatchAdArgsBaseData();}

	private BaseData createWatchAdArgsFestivalData() { return new WatchAdArgsFestivalData();}

	private BaseData createWatchAdArgsTreasureData() { return new WatchAdArgsTreasureData();}

	/// <summary>
	/// Registered under 6204, slot 99.
	/// </summary>
	private BaseData createAdPlacementData() { return new AdPlacementData();}

	/// <summary>
	/// Registered under 6116, slot 11, although it sits among the methods for 6400-range ids.
	/// </summary>
	private BaseData createActivityBattlePassData() { return new ActivityBattlePassData();}

	private BaseData createMainLevelCollectData() { return new MainLevelCollectData();}

	private BaseData createSubGameData() { return new SubGameData();}

	private BaseData createSubGameLevelCloseCWData() { return new SubGameLevelCloseCWData();}

	private BaseData createSubGameBuyCardSolitairePropCWData() { return new SubGameBuyCardSolitairePropCWData();}

	private BaseData createSubGameGotNodeRewardCWData() { return new SubGameGotNodeRewardCWData();}

	private BaseData createGridTaskData() { return new GridTaskData();}

	private BaseData createGridTaskItemData() { return new GridTaskItemData();}

	private BaseData createPigSavingPotData() { return new PigSavingPotData();}

	/// <summary>
	/// Registered under 6430, slot 325.
	/// </summary>
	private BaseData createSynItemRemoveTimesCWData() { return new SynItemRemoveTimesCWData();}

	private BaseData createNewTownOneData() { return new NewTownOneData();}

	private BaseData createNewTownRewardData() { return new NewTownRewardData();}

	private BaseData createBattlePassProData() { return new BattlePassProData();}

	private BaseData createBattlePassProRewardData() { return new BattlePassProRewardData();}

	private BaseData createForestAdventureData() { return new ForestAdventureData();}

	private BaseData createForestAdventureFailGiftData() { return new ForestAdventureFailGiftData();}

	private BaseData createForestAdventureLevelData() { return new ForestAdventureLevelData();}

	private BaseData createWinningCardData() { return new WinningCardData();}

	private BaseData createMultiCoreData() { return new MultiCoreData();}

	private BaseData createMultiCoreEnterLevelCWData() { return new MultiCoreEnterLevelCWData();}

	private BaseData createMultiCoreLevelResultCWData() { return new MultiCoreLevelResultCWData();}

	private BaseData createMultiCoreQuestionnaireCWData() { return new MultiCoreQuestionnaireCWData();}

	private BaseData createExcavateMapData() { return new ExcavateMapData();}

	private BaseData createBoxCollectBoxData() { return new BoxCollectBoxData();}

	private BaseData createBoxCollectCenterData() { return new BoxCollectCenterData();}

	private BaseData createBoxCollectData() { return new BoxCollectData();}

	private BaseData createBoxCollectGameData() { return new BoxCollectGameData();}

	private BaseData createOlympicData() { return new OlympicData();}

	private BaseData createOlympicDailyLevelData() { return new OlympicDailyLevelData();}

	private BaseData createOlympicGameData() { return new OlympicGameData();}

	private BaseData createOlympicCompetitionData() { return new OlympicCompetitionData();}

	private BaseData createOlympicDailyGuessData() { return new OlympicDailyGuessData();}

	/// <summary>
	/// Registered under 6457, slot 352.
	/// </summary>
	private BaseData createOlympicGuessEndData() { return new OlympicGuessEndData();}

	private BaseData createPkData() { return new PkData();}

	private BaseData createBuffActivityData() { return new BuffActivityData();}

	private BaseData createBuffActivityItemData() { return new BuffActivityItemData();}

	private BaseData createBuildTaskGotStageRewardCWData() { return new BuildTaskGotStageRewardCWData();}

	private BaseData createContinuousLevelData() { return new ContinuousLevelData();}

	private BaseData createContinuousLevelGotRewardCWData() { return new ContinuousLevelGotRewardCWData();}

	private BaseData createFishingData() { return new FishingData();}

	private BaseData createSignInCWData() { return new SignInCWData();}

	/// <summary>
	/// Registered under 6466, slot 361.
	/// </summary>
	private BaseData createMonopolyNewData() { return new MonopolyNewData();}

	/// <summary>
	/// Registered under 6467, slot 362, the last filled slot. A new type added after this needs
	/// both a create method here and a line in the constructor. Without the constructor line,
	/// nothing in this table would ever build it.
	/// </summary>
	private BaseData createMonopolyNewStepsActionData() { return new MonopolyNewStepsActionData();}
}
