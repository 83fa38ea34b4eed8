/*
 * Maps a contiguous block of numeric message ids to factories that take no arguments, so an id
 * from 15312 to 15725 can be turned into a fresh, empty instance of the matching response type.
 * The constructor fills the inherited list array with Func<BaseData> delegates, one per id, each
 * stored at the id minus the inherited offSet field. The private create methods are the delegate
 * targets, and each one only calls a single constructor and returns the result. The table is
 * filled only in the constructor, so no later call order matters here, and each call through a
 * slot yields a separate new object.
 */
using System;
using ShineEngine;
using Game.Logic;

/// <summary>
/// 服务器消息创建工厂
/// </summary>
public class HGameResponseMaker:DataMaker
{
    /// <summary>
    /// Builds the whole lookup table in one pass, so every slot is filled once this constructor
    /// returns. Each assignment turns a method group into a Func&lt;BaseData&gt; bound to this
    /// instance, so the array's delegates keep this maker reachable as long as the array itself is.
    /// </summary>
    public HGameResponseMaker()
    {
		// Lowest response id handled here, which becomes slot 0. The array length and every index
		// below are computed from this field, so it has to be assigned before the array is created
		// and before any registration runs.
		offSet=15312;
        // Length is the exclusive upper id minus the base: 15726 - 15312 = 414 slots, holding ids
        // 15312 through 15725. Registering id 15726 or above without raising this bound throws
        // IndexOutOfRangeException in this constructor. An id below 15312 gives a negative index
        // and throws the same way.
        list=new Func<BaseData>[15726 - offSet];

        // Each index is written as id minus offSet so every line names the id it registers; here
        // 15312 - 15312 = 0, the first slot. The ids then rise by exactly one per line up to 15725
        // with no gaps or repeats, so all 414 slots receive a factory.
        list[15312-offSet]=createAcceptBuildingTaskResponse;
        list[15313-offSet]=createAcceptDiaryDailyTaskResponse;
        list[15314-offSet]=createAcceptSpecialBuildingTaskResponse;
        list[15315-offSet]=createAddDriftingBottleResponse;
        list[15316-offSet]=createAddDriftingBottlePlayerBattleChatResponse;
        list[15317-offSet]=createAddFriendMomentMessageResponse;
        list[15318-offSet]=createAddFriendMomentPlayerIDResponse;
        list[15319-offSet]=createAddFriendMomentsResponse;
        list[15320-offSet]=createAddWardrobeItemsResponse;
        list[15321-offSet]=createBuildingTaskLevelUpResponse;
        list[15322-offSet]=createChangeRoleNameByCostResponse;
        list[15323-offSet]=createCloseFunEventGroupItemResponse;
        list[15324-offSet]=createCompleteBuildingBranchTaskResponse;
        list[15325-offSet]=createCompleteBuildingTaskResponse;
        list[15326-offSet]=createCompleteDiaryDailyTaskResponse;
        list[15327-offSet]=createCompleteFunEventGroupResponse;
        list[15328-offSet]=createCompleteGolfTaskResponse;
        list[15329-offSet]=createCompleteInviteTaskResponse;
        list[15330-offSet]=createCompleteSpecialBuildingTaskResponse;
        // Slot 19 (15331 - 15312). The doubled word in the method name is the factory prefix
        // followed by a type whose own name begins with Create, as the target method further down
        // shows.
        list[15331-offSet]=createCreateNewBuildingResponse;
        // Slot 20. The lottery's init response is a separate id, 15435 at slot 123, so the two are
        // built from different slots even though they concern the same lottery.
        list[15332-offSet]=createFruitSlotsLotteryFinishResponse;
        list[15333-offSet]=createFunEventGroupItemWaitOpenResponse;
        list[15334-offSet]=createFuncOperationsActivity1CheckSuccessResponse;
        list[15335-offSet]=createFuncRefreshOperationsActivity1IDsResponse;
        list[15336-offSet]=createFuncRefreshOperationsActivity1Response;
        list[15337-offSet]=createFuncResetOperationsActivity1Response;
        list[15338-offSet]=createInitBuildingGroupSkinResponse;
        list[15339-offSet]=createInitDailyRewardResponse;
        list[15340-offSet]=createInitLimitTimePassLevelResponse;
        list[15341-offSet]=createInitTowerActivityResponse;
        // Slot 30. MultiCoreLevelLevelUpResponse is a different type registered much later, at
        // 15707 (slot 395).
        list[15342-offSet]=createLevelLevelUpResponse;
        // Slot 31 for the lock response; its opposite, UnLockRoleSkinResponse, sits at 15424 (slot
        // 112), so paired operations do not get neighbouring ids.
        list[15343-offSet]=createLockRoleSkinResponse;
        list[15344-offSet]=createNoticeAddSalvageDriftingBottleResponse;
        list[15345-offSet]=createOpenFunEventGroupItemResponse;
        list[15346-offSet]=createPeachRewardResponse;
        list[15347-offSet]=createPushBeHelloResponse;
        list[15348-offSet]=createReBuyDiceResponse;
        list[15349-offSet]=createReCostCurrencyResponse;
        list[15350-offSet]=createReGeneratePathResponse;
        list[15351-offSet]=createReGetGolfTaskRewardResponse;
        list[15352-offSet]=createReGetInviteTaskRewardResponse;
        list[15353-offSet]=createReGetPlayerFloorListResponse;
        list[15354-offSet]=createReGetPlayerRecommendResponse;
        list[15355-offSet]=createReGetPlayerVisitDataResponse;
        list[15356-offSet]=createReHarvestCoinResponse;
        list[15357-offSet]=createReInviteByCodeResponse;
        list[15358-offSet]=createReManulBundleResponse;
        // Slots follow the numeric ids and not the alphabetical order of the names: 15359 and
        // 15361 sit on either side of ReMonthSignResponse at 15360, which is slot 48.
        list[15359-offSet]=createRefreshAdventureScoreRewardIndexResponse;
        list[15360-offSet]=createReMonthSignResponse;
        list[15361-offSet]=createRefreshAdventureTaskRewardIndexResponse;
        list[15362-offSet]=createReNpcInteractiveChooseActionResponse;
        list[15363-offSet]=createReNpcInteractiveChooseOptionResponse;
        list[15364-offSet]=createReNpcInteractiveSpecialRewardResponse;
        list[15365-offSet]=createRePurchaseResponse;
        list[15366-offSet]=createReReceiveLimitTimePassLevelRewardResponse;
        list[15367-offSet]=createReRefAccChargeResponse;
        list[15368-offSet]=createReRefSubStatusResponse;
        list[15369-offSet]=createReShareFinishResponse;
        list[15370-offSet]=createReSpinFinishResponse;
        // Slot 59. ReThrowDiceNewResponse is a distinct type at 15467 (slot 155); each id decodes
        // into its own type.
        list[15371-offSet]=createReThrowDiceResponse;
        // Slot 60. WatchAdResultResponse is registered separately at 15426 (slot 114).
        list[15372-offSet]=createReWatchAdFinishResponse;
        list[15373-offSet]=createReceiveCompleteDiaryDailyTaskResponse;
        list[15374-offSet]=createRefCurrencyBuffResponse;
        list[15375-offSet]=createRefRemoteConfigResponse;
        list[15376-offSet]=createRefreshAnnounceResponse;
        list[15377-offSet]=createRefreshBagExchangeTimesResponse;
        list[15378-offSet]=createReReceiveEmigratedCompetitionGainRewardResponse;
        list[15379-offSet]=createReReceiveEmigratedCompetitionJoinActivityResponse;
        list[15380-offSet]=createReGetCardRecordInfoResponse;
        list[15381-offSet]=createReGetCardRecordListResponse;
        list[15382-offSet]=createReReceiveActivityCalendarGetLikeNumResponse;
        list[15383-offSet]=createRefreshBuildingBranchTaskResponse;
        list[15384-offSet]=createRefreshBuildingGroupSkinKeysResponse;
        list[15385-offSet]=createRefreshBuildingGroupSkinLevelLevelResponse;
        list[15386-offSet]=createRefreshBuildingItemSKinResponse;
        list[15387-offSet]=createRefreshBuildingItemSuitIncomeResponse;
        list[15388-offSet]=createRefreshCardTowerResponse;
        list[15389-offSet]=createRefreshDailyChallengeResponse;
        list[15390-offSet]=createRefreshDailyRewardItemResponse;
        list[15391-offSet]=createRefreshDonutResponse;
        list[15392-offSet]=createRefreshDriftingBottleDailyReplyBottleTimesResponse;
        list[15393-offSet]=createRefreshDriftingBottleDailyThrowTimesResponse;
        list[15394-offSet]=createRefreshDriftingBottleSalvageTimesResponse;
        list[15395-offSet]=createRefreshDriftingBottleSystemBattleResponse;
        list[15396-offSet]=createRefreshDriftingBottleThrowTimesResponse;
        list[15397-offSet]=createRefreshDriftingBottleThrowTimesWithTimeResponse;
        list[15398-offSet]=createRefreshExchangeShopDataResponse;
        list[15399-offSet]=createRefreshGMTypeResponse;
        list[15400-offSet]=createRefreshGolfTaskResponse;
        list[15401-offSet]=createRefreshItemBuffResponse;
        list[15402-offSet]=createRefreshKiteResponse;
        list[15403-offSet]=createRefreshLevelLastWinTimesResponse;
        list[15404-offSet]=createRefreshPiggyBankResponse;
        list[15405-offSet]=createRefreshRadarInfoResponse;
        list[15406-offSet]=createRefreshShakeInfoResponse;
        list[15407-offSet]=createRefreshTowerTicketAndIndexResponse;
        list[15408-offSet]=createRefreshWardrobeItemsResponse;
        list[15409-offSet]=createRemoveBuildingGarbageResponse;
        list[15410-offSet]=createRemoveDiaryDailyTaskResponse;
        list[15411-offSet]=createRemoveDriftingBottleResponse;
        list[15412-offSet]=createReplyBuyDailyChallengeShopItemResponse;
        list[15413-offSet]=createReplyDailyChallengeShopResponse;
        list[15414-offSet]=createReplyRadarExchangeResponse;
        list[15415-offSet]=createReplyRadarHelloResponse;
        list[15416-offSet]=createReplyRadarResponse;
        list[15417-offSet]=createReplyReceiveRewardTowerResponse;
        list[15418-offSet]=createReplyShakeResponse;
        list[15419-offSet]=createReReceiveActivityCalendarGiveLikeResponse;
        list[15420-offSet]=createResetDiaryDailyTaskDataResponse;
        list[15421-offSet]=createResetMonthSignResponse;
        list[15422-offSet]=createRewardTipsResponse;
        list[15423-offSet]=createSelectRoleSkinResponse;
        list[15424-offSet]=createUnLockRoleSkinResponse;
        list[15425-offSet]=createUnlockBuildingItemResponse;
        list[15426-offSet]=createWatchAdResultResponse;
        list[15427-offSet]=createZoneDailyResponse;
        // From here the ids keep rising by one, but the names no longer follow alphabetical order;
        // slot 116 holds ChangeCampaignResponse.
        list[15428-offSet]=createChangeCampaignResponse;
        list[15429-offSet]=createChangePlayerAccountResponse;
        list[15430-offSet]=createUnlockDlcBuildingItemResponse;
        list[15431-offSet]=createRefreshDlcBuildingItemSKinResponse;
        list[15432-offSet]=createCompleteDlcBuildingTaskResponse;
        list[15433-offSet]=createRemoveDlcBuildingGarbageResponse;
        list[15434-offSet]=createAcceptDlcBuildingTaskResponse;
        // Slot 123. Init and finish responses for the fruit slots lottery are kept under different
        // ids (15435 and 15332).
        list[15435-offSet]=createInitFruitSlotsLotteryResponse;
        list[15436-offSet]=createInitSpinLotteryDataResponse;
        list[15437-offSet]=createRefreshSpinLotterySpinNumResponse;
        list[15438-offSet]=createInitBuildingGroupSkinPostResponse;
        list[15439-offSet]=createInitPVESubmitPropResponse;
        list[15440-offSet]=createRefreshPVESubmitPropResponse;
        list[15441-offSet]=createRefreshFruitSlotsNumResponse;
        list[15442-offSet]=createRefreshGashaponResponse;
        list[15443-offSet]=createInitGashaponResponse;
        list[15444-offSet]=createRefreshGashaponNextGroupResponse;
        list[15445-offSet]=createStartGashaponCheckSuccessResponse;
        list[15446-offSet]=createRefreshKeepSaveIntResponse;
        // Slot 135 for RefreshDlcDataResponse; RefreshDlcData2Response is a separate type with its
        // own id, 15544, at slot 232.
        list[15447-offSet]=createRefreshDlcDataResponse;
        list[15448-offSet]=createGetAllAdPigRewardResponse;
        list[15449-offSet]=createInitDailyChallengeLevelLevelResponse;
        list[15450-offSet]=createReUnlockDlcResponse;
        list[15451-offSet]=createRefreshVipLvDataResponse;
        list[15452-offSet]=createInitFunctionBuildingLevelUPResponse;
        list[15453-offSet]=createRefreshFunctionBuildingLevelUPCDResponse;
        list[15454-offSet]=createRefreshDiaryDailyTaskIDOrderResponse;
        list[15455-offSet]=createRefreshFunctionBuildingLevelUPLevelResponse;
        list[15456-offSet]=createClearHarvestCDResponse;
        list[15457-offSet]=createRefreshBuffDiscountResponse;
        list[15458-offSet]=createAddColorEggResponse;
        list[15459-offSet]=createReGetPVPCampScoreResponse;
        list[15460-offSet]=createRefreshPVPCampTypeResponse;
        list[15461-offSet]=createRefreshSinglePVPCampScoreResponse;
        list[15462-offSet]=createRefreshNpcFavorResponse;
        list[15463-offSet]=createInitActivityLimitTimePassLevelResponse;
        list[15464-offSet]=createRefreshGashaponScoreResponse;
        list[15465-offSet]=createRefreshActivityLimitTimePassLevelResponse;
        list[15466-offSet]=createRefreshSpinLotterySpinScoreResponse;
        list[15467-offSet]=createReThrowDiceNewResponse;
        list[15468-offSet]=createReMonoplyPathResponse;
        // Slot 157 (15469 - 15312).
        list[15469-offSet]=createSendCMDToClientResponse;
        list[15470-offSet]=createReTiggerSlotSpinResponse;
        list[15471-offSet]=createRefreshDiaryDailyTaskRefreshTimesResponse;
        list[15472-offSet]=createReUnlockBuildingResponse;
        list[15473-offSet]=createRefreshProsperityResponse;
        list[15474-offSet]=createRefreshSubsectionRankTaskDataResponse;
        list[15475-offSet]=createRefreshTreasureTaskDataResponse;
        list[15476-offSet]=createInitGolfResponse;
        // Slots 165 and 166 belong to a start and a finish response whose type names spell the
        // card game differently; each name is used exactly as the type is declared.
        list[15477-offSet]=createReStartJackBlackResponse;
        list[15478-offSet]=createReFinishBlackJackResponse;
        list[15479-offSet]=createChAdLayerTypeResponse;
        list[15480-offSet]=createReStartPlayDotsBoxesResponse;
        list[15481-offSet]=createReReceivePuzzleGameGainRewardResponse;
        list[15482-offSet]=createReReceivePuzzleGameUnlockDebrisResponse;
        list[15483-offSet]=createInitSmashEggResponse;
        list[15484-offSet]=createRefreshSmashEggResponse;
        list[15485-offSet]=createRefreshSmashEggNextGroupResponse;
        list[15486-offSet]=createRefreshSmashEggScoreResponse;
        list[15487-offSet]=createStartSmashEggCheckSuccessResponse;
        list[15488-offSet]=createReDotsBoxesStepResponse;
        list[15489-offSet]=createRefreshGuessColorOneDataResponse;
        list[15490-offSet]=createRefreshTreasureOneDataResponse;
        list[15491-offSet]=createReStartPlayGolderFlowResponse;
        list[15492-offSet]=createReGolderFlowDropResponse;
        list[15493-offSet]=createReGolderFlowFollowResponse;
        list[15494-offSet]=createReGolderFlowCompareResponse;
        list[15495-offSet]=createRefreshGolderFlowResultResponse;
        list[15496-offSet]=createRefreshBuildingItemLimitTimeResponse;
        list[15497-offSet]=createReGolderFlowRewardCroupierSuccessResponse;
        list[15498-offSet]=createReLastWinReceiveScoreRewardResponse;
        list[15499-offSet]=createReLastWinReceiveTaskRewardResponse;
        list[15500-offSet]=createReReceiveBuildItemPreSaleRewardResponse;
        list[15501-offSet]=createRefreshAdventureItemResponse;
        list[15502-offSet]=createRefreshAdventureLevelResponse;
        list[15503-offSet]=createRefreshAdventureTaskResponse;
        list[15504-offSet]=createReceivePhasedAwardSuccessResponse;
        list[15505-offSet]=createTakeAllMailSuccessResponse;
        list[15506-offSet]=createReGetMyselfMemoryRewardResponse;
        list[15507-offSet]=createFruitSlotsSlotsTimesReceiveSuccessResponse;
        list[15508-offSet]=createRefreshFunctionBuildingMergeResponse;
        list[15509-offSet]=createRefreshFunctionBuildingExchangeStarResponse;
        list[15510-offSet]=createLimitTimePassDayRefResponse;
        list[15511-offSet]=createRefreshPersonalAdventureFurnitureLevelResponse;
        list[15512-offSet]=createRefreshPersonalAdventureRoomCDResponse;
        list[15513-offSet]=createRefreshPersonalAdventureRefreshLevelResponse;
        list[15514-offSet]=createReReceiveConstellRewardResponse;
        list[15515-offSet]=createRefreshConstellChallengeResponse;
        list[15516-offSet]=createRefreshMainLuckyStarResponse;
        list[15517-offSet]=createReGetGolfLoopRewardResponse;
        list[15518-offSet]=createReReceiveBuildItemPreSaleBuildRewardResponse;
        list[15519-offSet]=createReReceiveBuildItemPreSaleBuyScoreResponse;
        list[15520-offSet]=createReReceiveBuildItemPreSaleScoreRewardResponse;
        list[15521-offSet]=createResetPersonalAdventureRoomCDResponse;
        list[15522-offSet]=createReReceiveActivityReturnEncoreResponse;
        list[15523-offSet]=createChangeCountryTypeResponse;
        list[15524-offSet]=createReReceiveGiftPackNewTemplateRewardResponse;
        list[15525-offSet]=createRefreshGiftPackNewTemplateChargeResponse;
        list[15526-offSet]=createReGetSolitairePointRewardResponse;
        list[15527-offSet]=createReReceivePvpCollectExchangeCookingResponse;
        list[15528-offSet]=createReReceivePvpCollectExchangeGetInfosResponse;
        list[15529-offSet]=createReReceivePvpCollectExchangeSelectCampResponse;
        list[15530-offSet]=createReGetPVESubmitStageRewardResponse;
        list[15531-offSet]=createFuncOperationsActivitySmallAmountPackRefreshDataResponse;
        list[15532-offSet]=createRefreshAIConfigDataResponse;
        list[15533-offSet]=createReReceiveWinningStreakRankGainRewardResponse;
        list[15534-offSet]=createReReceivePuzzleGamePuzzlePictureResponse;
        list[15535-offSet]=createClearPlayerOrderResponse;
        // Slot 224. Like every other entry, the factory only creates an empty object here; nothing
        // is run at registration time.
        list[15536-offSet]=createForceCrashResponse;
        list[15537-offSet]=createReReceiveCloverSubRankGainScoreRewardResponse;
        list[15538-offSet]=createReReceiveTriggerSlotRewardResponse;
        list[15539-offSet]=createReReceiveMonoplyRewardResponse;
        list[15540-offSet]=createReReceiveTangramGameActivateDebrisResponse;
        list[15541-offSet]=createReReceiveTangramGameGainRewardResponse;
        list[15542-offSet]=createReReceiveTangramGamePuzzlePictureResponse;
        list[15543-offSet]=createReReceiveFlopCardGainRewardResponse;
        // Slot 232. It is distinct from the RefreshDlcDataResponse entry at 15447, so a message
        // with either id decodes into its own type.
        list[15544-offSet]=createRefreshDlcData2Response;
        list[15545-offSet]=createReReceiveSmashEggGainRewardResponse;
        list[15546-offSet]=createRefreshBattlePassStarNumResponse;
        list[15547-offSet]=createReReceiveBattlePassGainSpecialBoxRewardResponse;
        list[15548-offSet]=createReReceiveBattlePassGainStageRewardResponse;
        list[15549-offSet]=createRefreshBattlePassSpecialBoxInfoResponse;
        list[15550-offSet]=createReReceiveBattlePassOnekeyGainRewardResponse;
        list[15551-offSet]=createSendAnniversaryAcceptResponse;
        list[15552-offSet]=createSendAnniversaryClearTasksResponse;
        list[15553-offSet]=createReReceiveAnniversaryScoreRewardResponse;
        list[15554-offSet]=createReReceiveAnniversaryTaskScoreResponse;
        // Slot 243 (15555 - 15312).
        list[15555-offSet]=createRefundResponse;
        list[15556-offSet]=createSendAnniversaryCompleteResponse;
        list[15557-offSet]=createReReceiveNewPveCommitPropsGainLikabilityRewardResponse;
        list[15558-offSet]=createReReceiveNewPveCommitPropsGainRankRewardResponse;
        list[15559-offSet]=createReReceiveNewPveCommitPropsJoinActivityResponse;
        list[15560-offSet]=createReReceiveNewPveCommitPropsNextTurnResponse;
        list[15561-offSet]=createReBoardGameBuyHandCardResponse;
        list[15562-offSet]=createReBoardGameLuckSpinResponse;
        list[15563-offSet]=createReBoardGameReceiveHandCardResponse;
        list[15564-offSet]=createReBoardGameReduceHandCardCDResponse;
        list[15565-offSet]=createReReceiveNewPveCommitPropsAutoCommitResponse;
        list[15566-offSet]=createReReceiveEmigratedCompetitionNextTurnResponse;
        list[15567-offSet]=createReBoardGameReceiveLevelRewardResponse;
        list[15568-offSet]=createReGetCommunityResponse;
        list[15569-offSet]=createRefreshEmigratedCompetitionStarScoreResponse;
        list[15570-offSet]=createReGetCommunityListResponse;
        list[15571-offSet]=createReViewCommunityResponse;
        list[15572-offSet]=createReReceiveAirBalloonGainStageRewardResponse;
        list[15573-offSet]=createReReceiveAirBalloonGainWinningRewardResponse;
        list[15574-offSet]=createReReceiveAirBalloonJoinActivityResponse;
        list[15575-offSet]=createRefreshAirBallonWinningTaskInfoResponse;
        list[15576-offSet]=createRefreshAirBalloonHPInfoResponse;
        list[15577-offSet]=createRefreshAirBalloonStepRelatedInfoResponse;
        list[15578-offSet]=createDebrisExchangeShopBuyResultResponse;
        list[15579-offSet]=createReVisitCommunityHomeResponse;
        list[15580-offSet]=createReViewPlayerResponse;
        list[15581-offSet]=createRefreshExitCommunityResponse;
        list[15582-offSet]=createRefreshCommunitySendItemCDResponse;
        list[15583-offSet]=createAddCommunityMessageResponse;
        list[15584-offSet]=createRemoveCommunityMessageResponse;
        list[15585-offSet]=createRefreshCommunityMessageResponse;
        list[15586-offSet]=createRefreshCommunityHelpedItemInstanceIDResponse;
        list[15587-offSet]=createRefreshCommunityHelpPlayersResponse;
        list[15588-offSet]=createRefreshCommunityPlayerHelpTimesResponse;
        list[15589-offSet]=createExitCommunityResponse;
        list[15590-offSet]=createAddCommunityMemberDataResponse;
        list[15591-offSet]=createReRefreshBossKillInfoResponse;
        list[15592-offSet]=createCommunityReceiveGiftResultResponse;
        list[15593-offSet]=createResetCommunityTaskDataResponse;
        list[15594-offSet]=createRefreshCommunityTeamTreasureScoreRewardResponse;
        list[15595-offSet]=createReGetCommunityActivityDataResponse;
        list[15596-offSet]=createRefreshCommunityLevelResponse;
        list[15597-offSet]=createReGetCommunitySimpleInfoResponse;
        list[15598-offSet]=createReReceiveEatChickenGainWarGameRewardResponse;
        list[15599-offSet]=createReReceiveEatChickenStarWarGameResponse;
        list[15600-offSet]=createOpenCardCollectCardPackResultResponse;
        list[15601-offSet]=createReceivedCardCollectFinalRewardResultResponse;
        list[15602-offSet]=createReceivedCardCollectTopicRewardResultResponse;
        list[15603-offSet]=createDebrisExchangeRefreshCurrencyResponse;
        // Slot 292 (15604 - 15312).
        list[15604-offSet]=createBILogResponse;
        list[15605-offSet]=createDIYCollectJoinResultResponse;
        list[15606-offSet]=createDIYCollectOpenGiftResultResponse;
        list[15607-offSet]=createDIYCollectReceivedRewardResultResponse;
        list[15608-offSet]=createResetActivityTaskDataResponse;
        list[15609-offSet]=createActivityTaskReceivedRewardResultResponse;
        list[15610-offSet]=createRefreshCommunityTeamTreasureScoreSingleRewardResponse;
        list[15611-offSet]=createJewelMergeOpenSackResultResponse;
        list[15612-offSet]=createJewelMergeRefreshCheckerboardDataResponse;
        list[15613-offSet]=createJewelMergeConversionResultResponse;
        // Slot 302. DinnerPartyMergeMargeResultResponse, a different type, is registered at 15628
        // (slot 316).
        list[15614-offSet]=createJewelMergeMargeResultResponse;
        list[15615-offSet]=createJewelMergeTakeOutJewelResultResponse;
        list[15616-offSet]=createJewelMergeInstallRefreshResponse;
        list[15617-offSet]=createPvpMultipleRankParticipationSubRankResultResponse;
        list[15618-offSet]=createReceivePrerogativeSuccessResponse;
        list[15619-offSet]=createRefreshPrerogativeLastTimesResponse;
        list[15620-offSet]=createDreamFloristCompleteOrderResultResponse;
        list[15621-offSet]=createDreamFloristHarvestResultResponse;
        list[15622-offSet]=createDreamFloristOrderRefreshResponse;
        list[15623-offSet]=createDreamFloristPlantFlowerResultResponse;
        list[15624-offSet]=createDreamFloristReceivedRewardResultResponse;
        list[15625-offSet]=createDreamFloristOpenSackResultResponse;
        list[15626-offSet]=createDreamFloristUseWaterDropResultResponse;
        list[15627-offSet]=createDinnerPartyMergeConversionResultResponse;
        list[15628-offSet]=createDinnerPartyMergeMargeResultResponse;
        list[15629-offSet]=createDinnerPartyMergeOpenSackResultResponse;
        list[15630-offSet]=createDinnerPartyMergeRefreshCheckerboardDataResponse;
        list[15631-offSet]=createDinnerPartyMergeTakeOutJewelResultResponse;
        list[15632-offSet]=createDinnerPartyMergeTaskRefreshResponse;
        list[15633-offSet]=createDinnerPartyMergeGetScoreRewardResultResponse;
        list[15634-offSet]=createOpenDynamicActivityResponse;
        list[15635-offSet]=createRefreshAdventureDailyTaskResponse;
        list[15636-offSet]=createAdventureFindOnItemResultResponse;
        list[15637-offSet]=createAdventureDailyTaskGotRewardResultResponse;
        list[15638-offSet]=createThreeClearLevelCloseResultResponse;
        list[15639-offSet]=createThreeClearRefreshHpResponse;
        list[15640-offSet]=createThreeClearGotNodeRewardResultResponse;
        list[15641-offSet]=createAdventureDailyTaskCompleteResponse;
        list[15642-offSet]=createEscapeGotRewardResultResponse;
        list[15643-offSet]=createEscapeCDResponse;
        list[15644-offSet]=createEscapeRefreshTodayJoinNumResponse;
        list[15645-offSet]=createActivityBattlePassGotRewardResultResponse;
        list[15646-offSet]=createActivityBattlePassGotLoopRewardResultResponse;
        list[15647-offSet]=createBingoLotteryMachineResultResponse;
        list[15648-offSet]=createBingoRefreshCardResponse;
        list[15649-offSet]=createMiniGameGotNodeRewardResultResponse;
        list[15650-offSet]=createMiniGameLevelCloseResultResponse;
        list[15651-offSet]=createMiniGameRefreshHpResponse;
        list[15652-offSet]=createBingoRefreshLoopRewardResponse;
        list[15653-offSet]=createRefreshTreasureDoubleBuffTimeResponse;
        // Slot 342. The three excavate groups each have their own ids: the reward group starts
        // here, the maze group at 15667 and the map group at 15699.
        list[15654-offSet]=createExcavateRewardExcavateResultResponse;
        list[15655-offSet]=createExcavateRewardGotRewardResultResponse;
        list[15656-offSet]=createExcavateRewardResetRewardPoolResponse;
        list[15657-offSet]=createPeriodicGiftRefreshGiftResponse;
        list[15658-offSet]=createPeriodicGiftResetGiftResultResponse;
        list[15659-offSet]=createMiniGameGotChargeSkinResponse;
        list[15660-offSet]=createMiniGameEnterLevelResultResponse;
        list[15661-offSet]=createExcavateRewardRefreshUSDResponse;
        list[15662-offSet]=createPersonalAdventureCurrencyConversionResultResponse;
        list[15663-offSet]=createPersonalAdventureResidentTaskRefreshResponse;
        list[15664-offSet]=createPersonalAdventureUnlockResidentResponse;
        list[15665-offSet]=createFunctionBuildingLteCompensateResultResponse;
        list[15666-offSet]=createDicePkStartGameResultResponse;
        list[15667-offSet]=createExcavateMazeExcavateResultResponse;
        list[15668-offSet]=createActivityBoxResetBoxResponse;
        list[15669-offSet]=createExcavateMazeResetRewardPoolResponse;
        list[15670-offSet]=createExcavateMazeRefreshGridResponse;
        list[15671-offSet]=createExcavateMazeGotRewardResultResponse;
        list[15672-offSet]=createActivityBoxRefreshKeyNumResponse;
        // Slot 361. This group and the one starting at 15689 (slot 377) are separate from the
        // BattlePass entries around 15546, so similar names still map to different ids and types.
        list[15673-offSet]=createReReceiveBattlePassNewGainSpecialBoxRewardResponse;
        list[15674-offSet]=createReReceiveBattlePassNewGainStageRewardResponse;
        list[15675-offSet]=createReReceiveBattlePassNewOnekeyGainRewardResponse;
        list[15676-offSet]=createRefreshBattlePassNewSpecialBoxInfoResponse;
        list[15677-offSet]=createRefreshBattlePassNewStarNumResponse;
        list[15678-offSet]=createMainLevelCollectMakeResultResponse;
        list[15679-offSet]=createSubGameLevelCloseResultResponse;
        list[15680-offSet]=createSubGameGotNodeRewardResultResponse;
        list[15681-offSet]=createReGridTaskFinishRewardResponse;
        list[15682-offSet]=createReGridTaskGiftRewardResponse;
        list[15683-offSet]=createReGridTaskScoreRewardResponse;
        list[15684-offSet]=createReGridTaskSupplementResponse;
        list[15685-offSet]=createRefreshGridTaskDayResponse;
        list[15686-offSet]=createPigSavingPotRefreshResponse;
        list[15687-offSet]=createNewTownGotRewardResultResponse;
        list[15688-offSet]=createNewTownUnlockRoomResultResponse;
        list[15689-offSet]=createReReceiveBattlePassProGainSpecialBoxRewardResponse;
        list[15690-offSet]=createReReceiveBattlePassProGainStageRewardResponse;
        list[15691-offSet]=createReReceiveBattlePassProOneKeyGainRewardResponse;
        list[15692-offSet]=createRefreshBattlePassProSpecialBoxInfoResponse;
        list[15693-offSet]=createRefreshBattlePassProStarNumResponse;
        list[15694-offSet]=createRefreshNewAbnTestTypeResponse;
        list[15695-offSet]=createForestAdventureRefreshDataResponse;
        list[15696-offSet]=createForestAdventureResurrectionResultResponse;
        list[15697-offSet]=createForestAdventureSelectCardResultResponse;
        list[15698-offSet]=createForestAdventureGotRewardResultResponse;
        list[15699-offSet]=createExcavateMapExcavateResultResponse;
        list[15700-offSet]=createExcavateMapRefreshGridResponse;
        list[15701-offSet]=createExcavateMapGotRewardResultResponse;
        list[15702-offSet]=createBoxCollectGotCollectRewardResultResponse;
        list[15703-offSet]=createBoxCollectGotGlobalRewardResultResponse;
        list[15704-offSet]=createBoxCollectOpenBoxResultResponse;
        list[15705-offSet]=createBoxCollectOpenUIResultResponse;
        list[15706-offSet]=createBoxCollectStartBoxCdResultResponse;
        // Slot 395, which is separate from LevelLevelUpResponse at slot 30.
        list[15707-offSet]=createMultiCoreLevelLevelUpResponse;
        list[15708-offSet]=createBoxCollectRefreshBoxListResponse;
        list[15709-offSet]=createOlympicJoinCampResultResponse;
        list[15710-offSet]=createOlympicGotStageRewardResultResponse;
        list[15711-offSet]=createOlympicBeUpBetResultResponse;
        list[15712-offSet]=createOlympicGetGuessInfoResultResponse;
        list[15713-offSet]=createOlympicGotGuessRewardResultResponse;
        list[15714-offSet]=createPkGotRewardResultResponse;
        list[15715-offSet]=createPkJoinResultResponse;
        list[15716-offSet]=createRefreshBuffDataResponse;
        list[15717-offSet]=createBoxCollectBuyIncentiveResultResponse;
        list[15718-offSet]=createFishingGainResultResponse;
        list[15719-offSet]=createFishingGotCollectRewardResultResponse;
        list[15720-offSet]=createFishingGotStageRewardResultResponse;
        list[15721-offSet]=createFishingConvertResultResponse;
        list[15722-offSet]=createSignInResultResponse;
        list[15723-offSet]=createThrowBetDiceNewResultResponse;
        list[15724-offSet]=createMonopolyNewConvertResultResponse;
        // Last entry: 15725 - 15312 = 413, the final index of the 414-element array. A new
        // response id has to go after this line as 15726, and the 15726 bound above has to be
        // raised with it.
        list[15725-offSet]=createMonopolyNewExchangeResultResponse;
    }

    /// <summary>
    /// Delegate target for slot 41 (id 15353). The slot is fixed by the constructor line that names
    /// this method, not by where the method appears in the class, and these methods are listed in a
    /// different order than the ids.
    /// </summary>
    private BaseData createReGetPlayerFloorListResponse()
    {
        return new ReGetPlayerFloorListResponse();
    }

    /// <summary>
    /// Target of slot 42 (id 15354). Each call allocates a new object, so a caller that fills one
    /// instance does not change what the next call returns.
    /// </summary>
    private BaseData createReGetPlayerRecommendResponse()
    {
        return new ReGetPlayerRecommendResponse();
    }

    /// <summary>
    /// Target of slot 43 (id 15355), the third of three adjacent player-related ids starting at
    /// 15353.
    /// </summary>
    private BaseData createReGetPlayerVisitDataResponse()
    {
        return new ReGetPlayerVisitDataResponse();
    }

    /// <summary>
    /// Target of slot 112 (id 15424); the matching lock response is built by the factory for slot
    /// 31.
    /// </summary>
    private BaseData createUnLockRoleSkinResponse()
    {
        return new UnLockRoleSkinResponse();
    }

    /// <summary>
    /// Target of slot 30 (id 15342).
    /// </summary>
    private BaseData createLevelLevelUpResponse()
    {
        return new LevelLevelUpResponse();
    }

    /// <summary>
    /// Target of slot 10 (id 15322).
    /// </summary>
    private BaseData createChangeRoleNameByCostResponse()
    {
        return new ChangeRoleNameByCostResponse();
    }

    /// <summary>
    /// Target of slot 111 (id 15423).
    /// </summary>
    private BaseData createSelectRoleSkinResponse()
    {
        return new SelectRoleSkinResponse();
    }

    private BaseData createRefreshDonutResponse()
    {
        return new RefreshDonutResponse();
    }

    private BaseData createRefreshLevelLastWinTimesResponse()
    {
        return new RefreshLevelLastWinTimesResponse();
    }

    private BaseData createInitDailyRewardResponse()
    {
        return new InitDailyRewardResponse();
    }

    private BaseData createRefreshDailyRewardItemResponse()
    {
        return new RefreshDailyRewardItemResponse();
    }

    private BaseData createRefreshCardTowerResponse()
    {
        return new RefreshCardTowerResponse();
    }

    private BaseData createRefreshPiggyBankResponse()
    {
        return new RefreshPiggyBankResponse();
    }

    private BaseData createReManulBundleResponse()
    {
        return new ReManulBundleResponse();
    }

    private BaseData createUnlockBuildingItemResponse()
    {
        return new UnlockBuildingItemResponse();
    }

    private BaseData createRefreshBuildingItemSKinResponse()
    {
        return new RefreshBuildingItemSKinResponse();
    }

    /// <summary>
    /// Target of slot 0, the lowest id in the block (15312).
    /// </summary>
    private BaseData createAcceptBuildingTaskResponse()
    {
        return new AcceptBuildingTaskResponse();
    }

    /// <summary>
    /// Target of slot 13 (id 15325). The accept response for the same kind of task is at slot 0.
    /// </summary>
    private BaseData createCompleteBuildingTaskResponse()
    {
        return new CompleteBuildingTaskResponse();
    }

    private BaseData createRemoveBuildingGarbageResponse()
    {
        return new RemoveBuildingGarbageResponse();
    }

    /// <summary>
    /// Target of slot 53 (id 15365).
    /// </summary>
    private BaseData createRePurchaseResponse()
    {
        return new RePurchaseResponse();
    }

    private BaseData createReCostCurrencyResponse()
    {
        return new ReCostCurrencyResponse();
    }

    private BaseData createRefreshItemBuffResponse()
    {
        return new RefreshItemBuffResponse();
    }

    private BaseData createRewardTipsResponse()
    {
        return new RewardTipsResponse();
    }

    private BaseData createRefreshGMTypeResponse()
    {
        return new RefreshGMTypeResponse();
    }

    private BaseData createReRefAccChargeResponse()
    {
        return new ReRefAccChargeResponse();
    }

    private BaseData createReRefSubStatusResponse()
    {
        return new ReRefSubStatusResponse();
    }

    /// <summary>
    /// Target of slot 2 (id 15314). Its completion counterpart is at slot 18 (id 15330).
    /// </summary>
    private BaseData createAcceptSpecialBuildingTaskResponse()
    {
        return new AcceptSpecialBuildingTaskResponse();
    }

    private BaseData createCompleteSpecialBuildingTaskResponse()
    {
        return new CompleteSpecialBuildingTaskResponse();
    }

    /// <summary>
    /// Target of slot 31 (id 15343).
    /// </summary>
    private BaseData createLockRoleSkinResponse()
    {
        return new LockRoleSkinResponse();
    }

    private BaseData createRefreshKiteResponse()
    {
        return new RefreshKiteResponse();
    }

    /// <summary>
    /// Target of slot 60 (id 15372).
    /// </summary>
    private BaseData createReWatchAdFinishResponse()
    {
        return new ReWatchAdFinishResponse();
    }

    private BaseData createRefreshDailyChallengeResponse()
    {
        return new RefreshDailyChallengeResponse();
    }

    private BaseData createReplyReceiveRewardTowerResponse()
    {
        return new ReplyReceiveRewardTowerResponse();
    }

    private BaseData createRefCurrencyBuffResponse()
    {
        return new RefCurrencyBuffResponse();
    }

    private BaseData createReplyBuyDailyChallengeShopItemResponse()
    {
        return new ReplyBuyDailyChallengeShopItemResponse();
    }

    private BaseData createReplyDailyChallengeShopResponse()
    {
        return new ReplyDailyChallengeShopResponse();
    }

    private BaseData createFuncOperationsActivity1CheckSuccessResponse()
    {
        return new FuncOperationsActivity1CheckSuccessResponse();
    }

    private BaseData createFuncRefreshOperationsActivity1Response()
    {
        return new FuncRefreshOperationsActivity1Response();
    }

    private BaseData createFuncResetOperationsActivity1Response()
    {
        return new FuncResetOperationsActivity1Response();
    }

    private BaseData createRefreshShakeInfoResponse()
    {
        return new RefreshShakeInfoResponse();
    }

    private BaseData createReplyShakeResponse()
    {
        return new ReplyShakeResponse();
    }

    private BaseData createPushBeHelloResponse()
    {
        return new PushBeHelloResponse();
    }

    private BaseData createRefreshRadarInfoResponse()
    {
        return new RefreshRadarInfoResponse();
    }

    private BaseData createReplyRadarHelloResponse()
    {
        return new ReplyRadarHelloResponse();
    }

    /// <summary>
    /// Target of slot 104 (id 15416). The two related radar responses are at slots 102 and 103.
    /// </summary>
    private BaseData createReplyRadarResponse()
    {
        return new ReplyRadarResponse();
    }

    private BaseData createReInviteByCodeResponse()
    {
        return new ReInviteByCodeResponse();
    }

    private BaseData createReplyRadarExchangeResponse()
    {
        return new ReplyRadarExchangeResponse();
    }

    private BaseData createCompleteInviteTaskResponse()
    {
        return new CompleteInviteTaskResponse();
    }

    private BaseData createReGetInviteTaskRewardResponse()
    {
        return new ReGetInviteTaskRewardResponse();
    }

    private BaseData createPeachRewardResponse()
    {
        return new PeachRewardResponse();
    }

    private BaseData createCompleteDiaryDailyTaskResponse()
    {
        return new CompleteDiaryDailyTaskResponse();
    }

    private BaseData createResetDiaryDailyTaskDataResponse()
    {
        return new ResetDiaryDailyTaskDataResponse();
    }

    private BaseData createRefreshExchangeShopDataResponse()
    {
        return new RefreshExchangeShopDataResponse();
    }

    private BaseData createRefRemoteConfigResponse()
    {
        return new RefRemoteConfigResponse();
    }

    /// <summary>
    /// Target of slot 116 (id 15428).
    /// </summary>
    private BaseData createChangeCampaignResponse()
    {
        return new ChangeCampaignResponse();
    }

    private BaseData createInitLimitTimePassLevelResponse()
    {
        return new InitLimitTimePassLevelResponse();
    }

    private BaseData createReReceiveLimitTimePassLevelRewardResponse()
    {
        return new ReReceiveLimitTimePassLevelRewardResponse();
    }

    private BaseData createRefreshBagExchangeTimesResponse()
    {
        return new RefreshBagExchangeTimesResponse();
    }

    private BaseData createRefreshAnnounceResponse()
    {
        return new RefreshAnnounceResponse();
    }

    /// <summary>
    /// Target of slot 114 (id 15426).
    /// </summary>
    private BaseData createWatchAdResultResponse()
    {
        return new WatchAdResultResponse();
    }

    private BaseData createNoticeAddSalvageDriftingBottleResponse()
    {
        return new NoticeAddSalvageDriftingBottleResponse();
    }

    private BaseData createRefreshDriftingBottleSalvageTimesResponse()
    {
        return new RefreshDriftingBottleSalvageTimesResponse();
    }

    private BaseData createRefreshDriftingBottleSystemBattleResponse()
    {
        return new RefreshDriftingBottleSystemBattleResponse();
    }

    private BaseData createRefreshDriftingBottleThrowTimesResponse()
    {
        return new RefreshDriftingBottleThrowTimesResponse();
    }

    /// <summary>
    /// Target of slot 3 (id 15315); the remove response for the same object is at slot 99 (id
    /// 15411).
    /// </summary>
    private BaseData createAddDriftingBottleResponse()
    {
        return new AddDriftingBottleResponse();
    }

    private BaseData createRefreshDriftingBottleDailyThrowTimesResponse()
    {
        return new RefreshDriftingBottleDailyThrowTimesResponse();
    }

    private BaseData createRemoveDriftingBottleResponse()
    {
        return new RemoveDriftingBottleResponse();
    }

    private BaseData createAddDriftingBottlePlayerBattleChatResponse()
    {
        return new AddDriftingBottlePlayerBattleChatResponse();
    }

    private BaseData createRefreshBuildingItemSuitIncomeResponse()
    {
        return new RefreshBuildingItemSuitIncomeResponse();
    }

    private BaseData createAddFriendMomentMessageResponse()
    {
        return new AddFriendMomentMessageResponse();
    }

    private BaseData createAddFriendMomentPlayerIDResponse()
    {
        return new AddFriendMomentPlayerIDResponse();
    }

    private BaseData createAddFriendMomentsResponse()
    {
        return new AddFriendMomentsResponse();
    }

    private BaseData createFuncRefreshOperationsActivity1IDsResponse()
    {
        return new FuncRefreshOperationsActivity1IDsResponse();
    }

    private BaseData createRefreshDriftingBottleDailyReplyBottleTimesResponse()
    {
        return new RefreshDriftingBottleDailyReplyBottleTimesResponse();
    }

    private BaseData createRefreshBuildingBranchTaskResponse()
    {
        return new RefreshBuildingBranchTaskResponse();
    }

    private BaseData createCompleteBuildingBranchTaskResponse()
    {
        return new CompleteBuildingBranchTaskResponse();
    }

    private BaseData createInitBuildingGroupSkinResponse()
    {
        return new InitBuildingGroupSkinResponse();
    }

    private BaseData createRefreshBuildingGroupSkinKeysResponse()
    {
        return new RefreshBuildingGroupSkinKeysResponse();
    }

    private BaseData createRefreshBuildingGroupSkinLevelLevelResponse()
    {
        return new RefreshBuildingGroupSkinLevelLevelResponse();
    }

    /// <summary>
    /// Target of slot 48 (id 15360); the reset response is at slot 109 (id 15421).
    /// </summary>
    private BaseData createReMonthSignResponse()
    {
        return new ReMonthSignResponse();
    }

    private BaseData createReSpinFinishResponse()
    {
        return new ReSpinFinishResponse();
    }

    /// <summary>
    /// Target of slot 117 (id 15429).
    /// </summary>
    private BaseData createChangePlayerAccountResponse()
    {
        return new ChangePlayerAccountResponse();
    }

    private BaseData createRefreshDriftingBottleThrowTimesWithTimeResponse()
    {
        return new RefreshDriftingBottleThrowTimesWithTimeResponse();
    }

    private BaseData createReHarvestCoinResponse()
    {
        return new ReHarvestCoinResponse();
    }

    private BaseData createZoneDailyResponse()
    {
        return new ZoneDailyResponse();
    }

    private BaseData createReBuyDiceResponse()
    {
        return new ReBuyDiceResponse();
    }

    private BaseData createReGeneratePathResponse()
    {
        return new ReGeneratePathResponse();
    }

    /// <summary>
    /// Target of slot 59 (id 15371).
    /// </summary>
    private BaseData createReThrowDiceResponse()
    {
        return new ReThrowDiceResponse();
    }

    private BaseData createReShareFinishResponse()
    {
        return new ReShareFinishResponse();
    }

    private BaseData createAcceptDiaryDailyTaskResponse()
    {
        return new AcceptDiaryDailyTaskResponse();
    }

    private BaseData createReceiveCompleteDiaryDailyTaskResponse()
    {
        return new ReceiveCompleteDiaryDailyTaskResponse();
    }

    private BaseData createRemoveDiaryDailyTaskResponse()
    {
        return new RemoveDiaryDailyTaskResponse();
    }

    private BaseData createAddWardrobeItemsResponse()
    {
        return new AddWardrobeItemsResponse();
    }

    private BaseData createRefreshWardrobeItemsResponse()
    {
        return new RefreshWardrobeItemsResponse();
    }

    private BaseData createReNpcInteractiveChooseActionResponse()
    {
        return new ReNpcInteractiveChooseActionResponse();
    }

    private BaseData createReNpcInteractiveChooseOptionResponse()
    {
        return new ReNpcInteractiveChooseOptionResponse();
    }

    private BaseData createReNpcInteractiveSpecialRewardResponse()
    {
        return new ReNpcInteractiveSpecialRewardResponse();
    }

    /// <summary>
    /// Target of slot 19 (id 15331).
    /// </summary>
    private BaseData createCreateNewBuildingResponse()
    {
        return new CreateNewBuildingResponse();
    }

    private BaseData createBuildingTaskLevelUpResponse()
    {
        return new BuildingTaskLevelUpResponse();
    }

    /// <summary>
    /// Target of slot 20 (id 15332).
    /// </summary>
    private BaseData createFruitSlotsLotteryFinishResponse()
    {
        return new FruitSlotsLotteryFinishResponse();
    }

    private BaseData createCompleteFunEventGroupResponse()
    {
        return new CompleteFunEventGroupResponse();
    }

    private BaseData createCloseFunEventGroupItemResponse()
    {
        return new CloseFunEventGroupItemResponse();
    }

    private BaseData createOpenFunEventGroupItemResponse()
    {
        return new OpenFunEventGroupItemResponse();
    }

    private BaseData createFunEventGroupItemWaitOpenResponse()
    {
        return new FunEventGroupItemWaitOpenResponse();
    }

    private BaseData createCompleteGolfTaskResponse()
    {
        return new CompleteGolfTaskResponse();
    }

    private BaseData createReGetGolfTaskRewardResponse()
    {
        return new ReGetGolfTaskRewardResponse();
    }

    private BaseData createRefreshGolfTaskResponse()
    {
        return new RefreshGolfTaskResponse();
    }

    private BaseData createRefreshTowerTicketAndIndexResponse()
    {
        return new RefreshTowerTicketAndIndexResponse();
    }

    private BaseData createInitTowerActivityResponse()
    {
        return new InitTowerActivityResponse();
    }

    private BaseData createResetMonthSignResponse()
    {
        return new ResetMonthSignResponse();
    }

    private BaseData createRefreshDlcBuildingItemSKinResponse()
    {
        return new RefreshDlcBuildingItemSKinResponse();
    }

    /// <summary>
    /// Target of slot 118 (id 15430). The non-DLC unlock response is at slot 113 (id 15425).
    /// </summary>
    private BaseData createUnlockDlcBuildingItemResponse()
    {
        return new UnlockDlcBuildingItemResponse();
    }

    private BaseData createCompleteDlcBuildingTaskResponse()
    {
        return new CompleteDlcBuildingTaskResponse();
    }

    private BaseData createRemoveDlcBuildingGarbageResponse()
    {
        return new RemoveDlcBuildingGarbageResponse();
    }

    private BaseData createAcceptDlcBuildingTaskResponse()
    {
        return new AcceptDlcBuildingTaskResponse();
    }

    /// <summary>
    /// Target of slot 123 (id 15435).
    /// </summary>
    private BaseData createInitFruitSlotsLotteryResponse()
    {
        return new InitFruitSlotsLotteryResponse();
    }

    private BaseData createInitSpinLotteryDataResponse()
    {
        return new InitSpinLotteryDataResponse();
    }

    private BaseData createRefreshSpinLotterySpinNumResponse()
    {
        return new RefreshSpinLotterySpinNumResponse();
    }

    private BaseData createInitBuildingGroupSkinPostResponse()
    {
        return new InitBuildingGroupSkinPostResponse();
    }

    private BaseData createRefreshPVESubmitPropResponse()
    {
        return new RefreshPVESubmitPropResponse();
    }

    private BaseData createInitPVESubmitPropResponse()
    {
        return new InitPVESubmitPropResponse();
    }

    private BaseData createRefreshFruitSlotsNumResponse()
    {
        return new RefreshFruitSlotsNumResponse();
    }

    private BaseData createRefreshGashaponResponse()
    {
        return new RefreshGashaponResponse();
    }

    private BaseData createInitGashaponResponse()
    {
        return new InitGashaponResponse();
    }

    private BaseData createRefreshGashaponNextGroupResponse()
    {
        return new RefreshGashaponNextGroupResponse();
    }

    private BaseData createStartGashaponCheckSuccessResponse()
    {
        return new StartGashaponCheckSuccessResponse();
    }

    private BaseData createRefreshKeepSaveIntResponse()
    {
        return new RefreshKeepSaveIntResponse();
    }

    /// <summary>
    /// Target of slot 135 (id 15447).
    /// </summary>
    private BaseData createRefreshDlcDataResponse()
    {
        return new RefreshDlcDataResponse();
    }

    private BaseData createInitDailyChallengeLevelLevelResponse()
    {
        return new InitDailyChallengeLevelLevelResponse();
    }

    private BaseData createReUnlockDlcResponse()
    {
        return new ReUnlockDlcResponse();
    }

    private BaseData createRefreshVipLvDataResponse()
    {
        return new RefreshVipLvDataResponse();
    }

    private BaseData createInitFunctionBuildingLevelUPResponse()
    {
        return new InitFunctionBuildingLevelUPResponse();
    }

    private BaseData createRefreshFunctionBuildingLevelUPCDResponse()
    {
        return new RefreshFunctionBuildingLevelUPCDResponse();
    }

    private BaseData createRefreshDiaryDailyTaskIDOrderResponse()
    {
        return new RefreshDiaryDailyTaskIDOrderResponse();
    }

    private BaseData createRefreshFunctionBuildingLevelUPLevelResponse()
    {
        return new RefreshFunctionBuildingLevelUPLevelResponse();
    }

    /// <summary>
    /// Target of slot 144 (id 15456).
    /// </summary>
    private BaseData createClearHarvestCDResponse()
    {
        return new ClearHarvestCDResponse();
    }

    private BaseData createRefreshBuffDiscountResponse()
    {
        return new RefreshBuffDiscountResponse();
    }

    private BaseData createAddColorEggResponse()
    {
        return new AddColorEggResponse();
    }

    private BaseData createReGetPVPCampScoreResponse()
    {
        return new ReGetPVPCampScoreResponse();
    }

    private BaseData createRefreshPVPCampTypeResponse()
    {
        return new RefreshPVPCampTypeResponse();
    }

    private BaseData createRefreshSinglePVPCampScoreResponse()
    {
        return new RefreshSinglePVPCampScoreResponse();
    }

    private BaseData createRefreshNpcFavorResponse()
    {
        return new RefreshNpcFavorResponse();
    }

    private BaseData createInitActivityLimitTimePassLevelResponse()
    {
        return new InitActivityLimitTimePassLevelResponse();
    }

    private BaseData createRefreshActivityLimitTimePassLevelResponse()
    {
        return new RefreshActivityLimitTimePassLevelResponse();
    }

    private BaseData createRefreshGashaponScoreResponse()
    {
        return new RefreshGashaponScoreResponse();
    }

    private BaseData createRefreshSpinLotterySpinScoreResponse()
    {
        return new RefreshSpinLotterySpinScoreResponse();
    }

    /// <summary>
    /// Target of slot 155 (id 15467), separate from the factory for slot 59.
    /// </summary>
    private BaseData createReThrowDiceNewResponse()
    {
        return new ReThrowDiceNewResponse();
    }

    private BaseData createReMonoplyPathResponse()
    {
        return new ReMonoplyPathResponse();
    }

    /// <summary>
    /// Target of slot 157 (id 15469).
    /// </summary>
    private BaseData createSendCMDToClientResponse()
    {
        return new SendCMDToClientResponse();
    }

    private BaseData createReTiggerSlotSpinResponse()
    {
        return new ReTiggerSlotSpinResponse();
    }

    private BaseData createRefreshDiaryDailyTaskRefreshTimesResponse()
    {
        return new RefreshDiaryDailyTaskRefreshTimesResponse();
    }

    private BaseData createReUnlockBuildingResponse()
    {
        return new ReUnlockBuildingResponse();
    }

    private BaseData createRefreshProsperityResponse()
    {
        return new RefreshProsperityResponse();
    }

    private BaseData createInitGolfResponse()
    {
        return new InitGolfResponse();
    }

    /// <summary>
    /// Target of slot 165 (id 15477); the finish response comes from the next factory, at slot 166.
    /// </summary>
    private BaseData createReStartJackBlackResponse()
    {
        return new ReStartJackBlackResponse();
    }

    /// <summary>
    /// Target of slot 166 (id 15478).
    /// </summary>
    private BaseData createReFinishBlackJackResponse()
    {
        return new ReFinishBlackJackResponse();
    }

    private BaseData createChAdLayerTypeResponse()
    {
        return new ChAdLayerTypeResponse();
    }

    private BaseData createInitSmashEggResponse()
    {
        return new InitSmashEggResponse();
    }

    private BaseData createRefreshSmashEggResponse()
    {
        return new RefreshSmashEggResponse();
    }

    private BaseData createRefreshSmashEggNextGroupResponse()
    {
        return new RefreshSmashEggNextGroupResponse();
    }

    private BaseData createRefreshSmashEggScoreResponse()
    {
        return new RefreshSmashEggScoreResponse();
    }

    private BaseData createStartSmashEggCheckSuccessResponse()
    {
        return new StartSmashEggCheckSuccessResponse();
    }

    private BaseData createRefreshGuessColorOneDataResponse()
    {
        return new RefreshGuessColorOneDataResponse();
    }

    private BaseData createRefreshTreasureOneDataResponse()
    {
        return new RefreshTreasureOneDataResponse();
    }

    private BaseData createRefreshTreasureTaskDataResponse()
    {
        return new RefreshTreasureTaskDataResponse();
    }

    private BaseData createRefreshSubsectionRankTaskDataResponse()
    {
        return new RefreshSubsectionRankTaskDataResponse();
    }

    private BaseData createReStartPlayDotsBoxesResponse()
    {
        return new ReStartPlayDotsBoxesResponse();
    }

    private BaseData createReDotsBoxesStepResponse()
    {
        return new ReDotsBoxesStepResponse();
    }

    private BaseData createReStartPlayGolderFlowResponse()
    {
        return new ReStartPlayGolderFlowResponse();
    }

    private BaseData createReGolderFlowDropResponse()
    {
        return new ReGolderFlowDropResponse();
    }

    private BaseData createReGolderFlowFollowResponse()
    {
        return new ReGolderFlowFollowResponse();
    }

    private BaseData createReGolderFlowCompareResponse()
    {
        return new ReGolderFlowCompareResponse();
    }

    private BaseData createRefreshGolderFlowResultResponse()
    {
        return new RefreshGolderFlowResultResponse();
    }

    /// <summary>
    /// Target of slot 184 (id 15496).
    /// </summary>
    private BaseData createRefreshBuildingItemLimitTimeResponse()
    {
        return new RefreshBuildingItemLimitTimeResponse();
    }

    private BaseData createReGolderFlowRewardCroupierSuccessResponse()
    {
        return new ReGolderFlowRewardCroupierSuccessResponse();
    }

    private BaseData createReReceiveBuildItemPreSaleRewardResponse()
    {
        return new ReReceiveBuildItemPreSaleRewardResponse();
    }

    /// <summary>
    /// Target of slot 136 (id 15448).
    /// </summary>
    private BaseData createGetAllAdPigRewardResponse()
    {
        return new GetAllAdPigRewardResponse();
    }

    private BaseData createRefreshAdventureItemResponse()
    {
        return new RefreshAdventureItemResponse();
    }

    private BaseData createRefreshAdventureLevelResponse()
    {
        return new RefreshAdventureLevelResponse();
    }

    private BaseData createRefreshAdventureTaskResponse()
    {
        return new RefreshAdventureTaskResponse();
    }

    private BaseData createReceivePhasedAwardSuccessResponse()
    {
        return new ReceivePhasedAwardSuccessResponse();
    }

    private BaseData createTakeAllMailSuccessResponse()
    {
        return new TakeAllMailSuccessResponse();
    }

    private BaseData createReGetMyselfMemoryRewardResponse()
    {
        return new ReGetMyselfMemoryRewardResponse();
    }

    private BaseData createFruitSlotsSlotsTimesReceiveSuccessResponse()
    {
        return new FruitSlotsSlotsTimesReceiveSuccessResponse();
    }

    private BaseData createRefreshAdventureScoreRewardIndexResponse()
    {
        return new RefreshAdventureScoreRewardIndexResponse();
    }

    private BaseData createRefreshFunctionBuildingExchangeStarResponse()
    {
        return new RefreshFunctionBuildingExchangeStarResponse();
    }

    private BaseData createRefreshAdventureTaskRewardIndexResponse()
    {
        return new RefreshAdventureTaskRewardIndexResponse();
    }

    private BaseData createRefreshFunctionBuildingMergeResponse()
    {
        return new RefreshFunctionBuildingMergeResponse();
    }

    private BaseData createLimitTimePassDayRefResponse()
    {
        return new LimitTimePassDayRefResponse();
    }

    private BaseData createRefreshPersonalAdventureFurnitureLevelResponse()
    {
        return new RefreshPersonalAdventureFurnitureLevelResponse();
    }

    private BaseData createRefreshPersonalAdventureRoomCDResponse()
    {
        return new RefreshPersonalAdventureRoomCDResponse();
    }

    private BaseData createRefreshPersonalAdventureRefreshLevelResponse()
    {
        return new RefreshPersonalAdventureRefreshLevelResponse();
    }

    private BaseData createReReceiveConstellRewardResponse()
    {
        return new ReReceiveConstellRewardResponse();
    }

    /// <summary>
    /// Target of slot 203 (id 15515).
    /// </summary>
    private BaseData createRefreshConstellChallengeResponse()
    {
        return new RefreshConstellChallengeResponse();
    }

    private BaseData createRefreshMainLuckyStarResponse()
    {
        return new RefreshMainLuckyStarResponse();
    }

    private BaseData createReGetGolfLoopRewardResponse()
    {
        return new ReGetGolfLoopRewardResponse();
    }

    private BaseData createReReceiveBuildItemPreSaleBuildRewardResponse()
    {
        return new ReReceiveBuildItemPreSaleBuildRewardResponse();
    }

    private BaseData createReReceiveBuildItemPreSaleBuyScoreResponse()
    {
        return new ReReceiveBuildItemPreSaleBuyScoreResponse();
    }

    private BaseData createReReceiveBuildItemPreSaleScoreRewardResponse()
    {
        return new ReReceiveBuildItemPreSaleScoreRewardResponse();
    }

    private BaseData createReReceiveActivityReturnEncoreResponse()
    {
        return new ReReceiveActivityReturnEncoreResponse();
    }

    private BaseData createResetPersonalAdventureRoomCDResponse()
    {
        return new ResetPersonalAdventureRoomCDResponse();
    }

    private BaseData createChangeCountryTypeResponse()
    {
        return new ChangeCountryTypeResponse();
    }

    private BaseData createReReceiveGiftPackNewTemplateRewardResponse()
    {
        return new ReReceiveGiftPackNewTemplateRewardResponse();
    }

    private BaseData createRefreshGiftPackNewTemplateChargeResponse()
    {
        return new RefreshGiftPackNewTemplateChargeResponse();
    }

    /// <summary>
    /// Target of slot 215 (id 15527), the first of three consecutive ids, 15527 to 15529.
    /// </summary>
    private BaseData createReReceivePvpCollectExchangeCookingResponse()
    {
        return new ReReceivePvpCollectExchangeCookingResponse();
    }

    private BaseData createReReceivePvpCollectExchangeGetInfosResponse()
    {
        return new ReReceivePvpCollectExchangeGetInfosResponse();
    }

    private BaseData createReReceivePvpCollectExchangeSelectCampResponse()
    {
        return new ReReceivePvpCollectExchangeSelectCampResponse();
    }

    private BaseData createReGetPVESubmitStageRewardResponse()
    {
        return new ReGetPVESubmitStageRewardResponse();
    }

    private BaseData createReGetSolitairePointRewardResponse()
    {
        return new ReGetSolitairePointRewardResponse();
    }

    private BaseData createReReceivePuzzleGameGainRewardResponse()
    {
        return new ReReceivePuzzleGameGainRewardResponse();
    }

    private BaseData createReReceivePuzzleGameUnlockDebrisResponse()
    {
        return new ReReceivePuzzleGameUnlockDebrisResponse();
    }

    private BaseData createRefreshAIConfigDataResponse()
    {
        return new RefreshAIConfigDataResponse();
    }

    private BaseData createReReceiveWinningStreakRankGainRewardResponse()
    {
        return new ReReceiveWinningStreakRankGainRewardResponse();
    }

    private BaseData createReReceivePuzzleGamePuzzlePictureResponse()
    {
        return new ReReceivePuzzleGamePuzzlePictureResponse();
    }

    private BaseData createClearPlayerOrderResponse()
    {
        return new ClearPlayerOrderResponse();
    }

    /// <summary>
    /// Target of slot 224 (id 15536). It returns an empty instance like every factory here.
    /// </summary>
    private BaseData createForceCrashResponse()
    {
        return new ForceCrashResponse();
    }

    private BaseData createReReceiveCloverSubRankGainScoreRewardResponse()
    {
        return new ReReceiveCloverSubRankGainScoreRewardResponse();
    }

    private BaseData createReReceiveTriggerSlotRewardResponse()
    {
        return new ReReceiveTriggerSlotRewardResponse();
    }

    private BaseData createReReceiveMonoplyRewardResponse()
    {
        return new ReReceiveMonoplyRewardResponse();
    }

    private BaseData createReReceiveTangramGameActivateDebrisResponse()
    {
        return new ReReceiveTangramGameActivateDebrisResponse();
    }

    private BaseData createReReceiveTangramGameGainRewardResponse()
    {
        return new ReReceiveTangramGameGainRewardResponse();
    }

    private BaseData createReReceiveTangramGamePuzzlePictureResponse()
    {
        return new ReReceiveTangramGamePuzzlePictureResponse();
    }

    private BaseData createReReceiveFlopCardGainRewardResponse()
    {
        return new ReReceiveFlopCardGainRewardResponse();
    }

    /// <summary>
    /// Target of slot 232 (id 15544).
    /// </summary>
    private BaseData createRefreshDlcData2Response()
    {
        return new RefreshDlcData2Response();
    }

    private BaseData createReReceiveSmashEggGainRewardResponse()
    {
        return new ReReceiveSmashEggGainRewardResponse();
    }

    private BaseData createFuncOperationsActivitySmallAmountPackRefreshDataResponse()
    {
        return new FuncOperationsActivitySmallAmountPackRefreshDataResponse();
    }

    private BaseData createRefreshBattlePassStarNumResponse()
    {
        return new RefreshBattlePassStarNumResponse();
    }

    private BaseData createReReceiveBattlePassGainSpecialBoxRewardResponse()
    {
        return new ReReceiveBattlePassGainSpecialBoxRewardResponse();
    }

    private BaseData createReReceiveBattlePassGainStageRewardResponse()
    {
        return new ReReceiveBattlePassGainStageRewardResponse();
    }

    private BaseData createRefreshBattlePassSpecialBoxInfoResponse()
    {
        return new RefreshBattlePassSpecialBoxInfoResponse();
    }

    private BaseData createReLastWinReceiveScoreRewardResponse()
    {
        return new ReLastWinReceiveScoreRewardResponse();
    }

    private BaseData createReLastWinReceiveTaskRewardResponse()
    {
        return new ReLastWinReceiveTaskRewardResponse();
    }

    private BaseData createReReceiveEmigratedCompetitionGainRewardResponse()
    {
        return new ReReceiveEmigratedCompetitionGainRewardResponse();
    }

    private BaseData createReReceiveEmigratedCompetitionJoinActivityResponse()
    {
        return new ReReceiveEmigratedCompetitionJoinActivityResponse();
    }

    private BaseData createReGetCardRecordInfoResponse()
    {
        return new ReGetCardRecordInfoResponse();
    }

    private BaseData createReGetCardRecordListResponse()
    {
        return new ReGetCardRecordListResponse();
    }

    private BaseData createReReceiveActivityCalendarGiveLikeResponse()
    {
        return new ReReceiveActivityCalendarGiveLikeResponse();
    }

    private BaseData createReReceiveActivityCalendarGetLikeNumResponse()
    {
        return new ReReceiveActivityCalendarGetLikeNumResponse();
    }

    private BaseData createReReceiveBattlePassOnekeyGainRewardResponse()
    {
        return new ReReceiveBattlePassOnekeyGainRewardResponse();
    }

    private BaseData createSendAnniversaryAcceptResponse()
    {
        return new SendAnniversaryAcceptResponse();
    }

    private BaseData createSendAnniversaryClearTasksResponse()
    {
        return new SendAnniversaryClearTasksResponse();
    }

    private BaseData createReReceiveAnniversaryScoreRewardResponse()
    {
        return new ReReceiveAnniversaryScoreRewardResponse();
    }

    private BaseData createReReceiveAnniversaryTaskScoreResponse()
    {
        return new ReReceiveAnniversaryTaskScoreResponse();
    }

    /// <summary>
    /// Target of slot 243 (id 15555).
    /// </summary>
    private BaseData createRefundResponse()
    {
        return new RefundResponse();
    }

    private BaseData createSendAnniversaryCompleteResponse()
    {
        return new SendAnniversaryCompleteResponse();
    }

    private BaseData createReReceiveNewPveCommitPropsGainLikabilityRewardResponse()
    {
        return new ReReceiveNewPveCommitPropsGainLikabilityRewardResponse();
    }

    private BaseData createReReceiveNewPveCommitPropsGainRankRewardResponse()
    {
        return new ReReceiveNewPveCommitPropsGainRankRewardResponse();
    }

    private BaseData createReReceiveNewPveCommitPropsJoinActivityResponse()
    {
        return new ReReceiveNewPveCommitPropsJoinActivityResponse();
    }

    private BaseData createReReceiveNewPveCommitPropsNextTurnResponse()
    {
        return new ReReceiveNewPveCommitPropsNextTurnResponse();
    }

    private BaseData createReBoardGameBuyHandCardResponse()
    {
        return new ReBoardGameBuyHandCardResponse();
    }

    private BaseData createReBoardGameLuckSpinResponse()
    {
        return new ReBoardGameLuckSpinResponse();
    }

    private BaseData createReBoardGameReceiveHandCardResponse()
    {
        return new ReBoardGameReceiveHandCardResponse();
    }

    private BaseData createReBoardGameReduceHandCardCDResponse()
    {
        return new ReBoardGameReduceHandCardCDResponse();
    }

    private BaseData createReReceiveNewPveCommitPropsAutoCommitResponse()
    {
        return new ReReceiveNewPveCommitPropsAutoCommitResponse();
    }

    private BaseData createReReceiveEmigratedCompetitionNextTurnResponse()
    {
        return new ReReceiveEmigratedCompetitionNextTurnResponse();
    }

    private BaseData createReBoardGameReceiveLevelRewardResponse()
    {
        return new ReBoardGameReceiveLevelRewardResponse();
    }

    private BaseData createRefreshEmigratedCompetitionStarScoreResponse()
    {
        return new RefreshEmigratedCompetitionStarScoreResponse();
    }

    /// <summary>
    /// Target of slot 256 (id 15568). Most community responses lie between 15568 and 15610.
    /// </summary>
    private BaseData createReGetCommunityResponse()
    {
        return new ReGetCommunityResponse();
    }

    private BaseData createReGetCommunityListResponse()
    {
        return new ReGetCommunityListResponse();
    }

    private BaseData createReViewCommunityResponse()
    {
        return new ReViewCommunityResponse();
    }

    private BaseData createReReceiveAirBalloonGainStageRewardResponse()
    {
        return new ReReceiveAirBalloonGainStageRewardResponse();
    }

    private BaseData createReReceiveAirBalloonGainWinningRewardResponse()
    {
        return new ReReceiveAirBalloonGainWinningRewardResponse();
    }

    private BaseData createReReceiveAirBalloonJoinActivityResponse()
    {
        return new ReReceiveAirBalloonJoinActivityResponse();
    }

    private BaseData createRefreshAirBallonWinningTaskInfoResponse()
    {
        return new RefreshAirBallonWinningTaskInfoResponse();
    }

    private BaseData createRefreshAirBalloonHPInfoResponse()
    {
        return new RefreshAirBalloonHPInfoResponse();
    }

    private BaseData createRefreshAirBalloonStepRelatedInfoResponse()
    {
        return new RefreshAirBalloonStepRelatedInfoResponse();
    }

    private BaseData createDebrisExchangeShopBuyResultResponse()
    {
        return new DebrisExchangeShopBuyResultResponse();
    }

    private BaseData createReVisitCommunityHomeResponse()
    {
        return new ReVisitCommunityHomeResponse();
    }

    private BaseData createReViewPlayerResponse()
    {
        return new ReViewPlayerResponse();
    }

    private BaseData createRefreshExitCommunityResponse()
    {
        return new RefreshExitCommunityResponse();
    }

    private BaseData createRefreshCommunitySendItemCDResponse()
    {
        return new RefreshCommunitySendItemCDResponse();
    }

    private BaseData createAddCommunityMessageResponse()
    {
        return new AddCommunityMessageResponse();
    }

    private BaseData createRemoveCommunityMessageResponse()
    {
        return new RemoveCommunityMessageResponse();
    }

    private BaseData createRefreshCommunityMessageResponse()
    {
        return new RefreshCommunityMessageResponse();
    }

    private BaseData createRefreshCommunityHelpedItemInstanceIDResponse()
    {
        return new RefreshCommunityHelpedItemInstanceIDResponse();
    }

    private BaseData createRefreshCommunityHelpPlayersResponse()
    {
        return new RefreshCommunityHelpPlayersResponse();
    }

    private BaseData createRefreshCommunityPlayerHelpTimesResponse()
    {
        return new RefreshCommunityPlayerHelpTimesResponse();
    }

    private BaseData createExitCommunityResponse()
    {
        return new ExitCommunityResponse();
    }

    private BaseData createAddCommunityMemberDataResponse()
    {
        return new AddCommunityMemberDataResponse();
    }

    private BaseData createCommunityReceiveGiftResultResponse()
    {
        return new CommunityReceiveGiftResultResponse();
    }

    private BaseData createReRefreshBossKillInfoResponse()
    {
        return new ReRefreshBossKillInfoResponse();
    }

    private BaseData createResetCommunityTaskDataResponse()
    {
        return new ResetCommunityTaskDataResponse();
    }

    private BaseData createRefreshCommunityTeamTreasureScoreRewardResponse()
    {
        return new RefreshCommunityTeamTreasureScoreRewardResponse();
    }

    private BaseData createReGetCommunityActivityDataResponse()
    {
        return new ReGetCommunityActivityDataResponse();
    }

    private BaseData createRefreshCommunityLevelResponse()
    {
        return new RefreshCommunityLevelResponse();
    }

    private BaseData createReGetCommunitySimpleInfoResponse()
    {
        return new ReGetCommunitySimpleInfoResponse();
    }

    private BaseData createReReceiveEatChickenGainWarGameRewardResponse()
    {
        return new ReReceiveEatChickenGainWarGameRewardResponse();
    }

    private BaseData createReReceiveEatChickenStarWarGameResponse()
    {
        return new ReReceiveEatChickenStarWarGameResponse();
    }

    private BaseData createOpenCardCollectCardPackResultResponse()
    {
        return new OpenCardCollectCardPackResultResponse();
    }

    private BaseData createReceivedCardCollectFinalRewardResultResponse()
    {
        return new ReceivedCardCollectFinalRewardResultResponse();
    }

    private BaseData createReceivedCardCollectTopicRewardResultResponse()
    {
        return new ReceivedCardCollectTopicRewardResultResponse();
    }

    /// <summary>
    /// Target of slot 292 (id 15604).
    /// </summary>
    private BaseData createBILogResponse()
    {
        return new BILogResponse();
    }

    private BaseData createDebrisExchangeRefreshCurrencyResponse()
    {
        return new DebrisExchangeRefreshCurrencyResponse();
    }

    private BaseData createDIYCollectJoinResultResponse()
    {
        return new DIYCollectJoinResultResponse();
    }

    private BaseData createDIYCollectOpenGiftResultResponse()
    {
        return new DIYCollectOpenGiftResultResponse();
    }

    private BaseData createDIYCollectReceivedRewardResultResponse()
    {
        return new DIYCollectReceivedRewardResultResponse();
    }

    private BaseData createResetActivityTaskDataResponse()
    {
        return new ResetActivityTaskDataResponse();
    }

    private BaseData createActivityTaskReceivedRewardResultResponse()
    {
        return new ActivityTaskReceivedRewardResultResponse();
    }

    private BaseData createRefreshCommunityTeamTreasureScoreSingleRewardResponse()
    {
        return new RefreshCommunityTeamTreasureScoreSingleRewardResponse();
    }

    private BaseData createJewelMergeOpenSackResultResponse()
    {
        return new JewelMergeOpenSackResultResponse();
    }

    private BaseData createJewelMergeRefreshCheckerboardDataResponse()
    {
        return new JewelMergeRefreshCheckerboardDataResponse();
    }

    private BaseData createJewelMergeConversionResultResponse()
    {
        return new JewelMergeConversionResultResponse();
    }

    /// <summary>
    /// Target of slot 302 (id 15614).
    /// </summary>
    private BaseData createJewelMergeMargeResultResponse()
    {
        return new JewelMergeMargeResultResponse();
    }

    private BaseData createJewelMergeTakeOutJewelResultResponse()
    {
        return new JewelMergeTakeOutJewelResultResponse();
    }

    private BaseData createJewelMergeInstallRefreshResponse()
    {
        return new JewelMergeInstallRefreshResponse();
    }

    private BaseData createPvpMultipleRankParticipationSubRankResultResponse()
    {
        return new PvpMultipleRankParticipationSubRankResultResponse();
    }

    private BaseData createReceivePrerogativeSuccessResponse()
    {
        return new ReceivePrerogativeSuccessResponse();
    }

    private BaseData createRefreshPrerogativeLastTimesResponse()
    {
        return new RefreshPrerogativeLastTimesResponse();
    }

    private BaseData createDreamFloristCompleteOrderResultResponse()
    {
        return new DreamFloristCompleteOrderResultResponse();
    }

    private BaseData createDreamFloristHarvestResultResponse()
    {
        return new DreamFloristHarvestResultResponse();
    }

    private BaseData createDreamFloristOrderRefreshResponse()
    {
        return new DreamFloristOrderRefreshResponse();
    }

    private BaseData createDreamFloristPlantFlowerResultResponse()
    {
        return new DreamFloristPlantFlowerResultResponse();
    }

    private BaseData createDreamFloristReceivedRewardResultResponse()
    {
        return new DreamFloristReceivedRewardResultResponse();
    }

    private BaseData createDreamFloristOpenSackResultResponse()
    {
        return new DreamFloristOpenSackResultResponse();
    }

    private BaseData createDreamFloristUseWaterDropResultResponse()
    {
        return new DreamFloristUseWaterDropResultResponse();
    }

    private BaseData createDinnerPartyMergeConversionResultResponse()
    {
        return new DinnerPartyMergeConversionResultResponse();
    }

    /// <summary>
    /// Target of slot 316 (id 15628).
    /// </summary>
    private BaseData createDinnerPartyMergeMargeResultResponse()
    {
        return new DinnerPartyMergeMargeResultResponse();
    }

    private BaseData createDinnerPartyMergeOpenSackResultResponse()
    {
        return new DinnerPartyMergeOpenSackResultResponse();
    }

    private BaseData createDinnerPartyMergeRefreshCheckerboardDataResponse()
    {
        return new DinnerPartyMergeRefreshCheckerboardDataResponse();
    }

    private BaseData createDinnerPartyMergeTakeOutJewelResultResponse()
    {
        return new DinnerPartyMergeTakeOutJewelResultResponse();
    }

    private BaseData createDinnerPartyMergeTaskRefreshResponse()
    {
        return new DinnerPartyMergeTaskRefreshResponse();
    }

    private BaseData createDinnerPartyMergeGetScoreRewardResultResponse()
    {
        return new DinnerPartyMergeGetScoreRewardResultResponse();
    }

    private BaseData createOpenDynamicActivityResponse()
    {
        return new OpenDynamicActivityResponse();
    }

    private BaseData createRefreshAdventureDailyTaskResponse()
    {
        return new RefreshAdventureDailyTaskResponse();
    }

    private BaseData createAdventureFindOnItemResultResponse()
    {
        return new AdventureFindOnItemResultResponse();
    }

    private BaseData createAdventureDailyTaskGotRewardResultResponse()
    {
        return new AdventureDailyTaskGotRewardResultResponse();
    }

    private BaseData createThreeClearLevelCloseResultResponse()
    {
        return new ThreeClearLevelCloseResultResponse();
    }

    private BaseData createThreeClearRefreshHpResponse()
    {
        return new ThreeClearRefreshHpResponse();
    }

    private BaseData createThreeClearGotNodeRewardResultResponse()
    {
        return new ThreeClearGotNodeRewardResultResponse();
    }

    private BaseData createAdventureDailyTaskCompleteResponse()
    {
        return new AdventureDailyTaskCompleteResponse();
    }

    private BaseData createEscapeGotRewardResultResponse()
    {
        return new EscapeGotRewardResultResponse();
    }

    private BaseData createEscapeCDResponse()
    {
        return new EscapeCDResponse();
    }

    private BaseData createEscapeRefreshTodayJoinNumResponse()
    {
        return new EscapeRefreshTodayJoinNumResponse();
    }

    private BaseData createActivityBattlePassGotRewardResultResponse()
    {
        return new ActivityBattlePassGotRewardResultResponse();
    }

    private BaseData createActivityBattlePassGotLoopRewardResultResponse()
    {
        return new ActivityBattlePassGotLoopRewardResultResponse();
    }

    /// <summary>
    /// Target of slot 335 (id 15647).
    /// </summary>
    private BaseData createBingoLotteryMachineResultResponse()
    {
        return new BingoLotteryMachineResultResponse();
    }

    private BaseData createBingoRefreshCardResponse()
    {
        return new BingoRefreshCardResponse();
    }

    private BaseData createMiniGameGotNodeRewardResultResponse()
    {
        return new MiniGameGotNodeRewardResultResponse();
    }

    private BaseData createMiniGameLevelCloseResultResponse()
    {
        return new MiniGameLevelCloseResultResponse();
    }

    private BaseData createMiniGameRefreshHpResponse()
    {
        return new MiniGameRefreshHpResponse();
    }

    private BaseData createBingoRefreshLoopRewardResponse()
    {
        return new BingoRefreshLoopRewardResponse();
    }

    private BaseData createRefreshTreasureDoubleBuffTimeResponse()
    {
        return new RefreshTreasureDoubleBuffTimeResponse();
    }

    /// <summary>
    /// Target of slot 342 (id 15654).
    /// </summary>
    private BaseData createExcavateRewardExcavateResultResponse()
    {
        return new ExcavateRewardExcavateResultResponse();
    }

    private BaseData createExcavateRewardGotRewardResultResponse()
    {
        return new ExcavateRewardGotRewardResultResponse();
    }

    private BaseData createExcavateRewardResetRewardPoolResponse()
    {
        return new ExcavateRewardResetRewardPoolResponse();
    }

    private BaseData createPeriodicGiftRefreshGiftResponse()
    {
        return new PeriodicGiftRefreshGiftResponse();
    }

    private BaseData createPeriodicGiftResetGiftResultResponse()
    {
        return new PeriodicGiftResetGiftResultResponse();
    }

    private BaseData createMiniGameGotChargeSkinResponse()
    {
        return new MiniGameGotChargeSkinResponse();
    }

    private BaseData createMiniGameEnterLevelResultResponse()
    {
        return new MiniGameEnterLevelResultResponse();
    }

    private BaseData createExcavateRewardRefreshUSDResponse()
    {
        return new ExcavateRewardRefreshUSDResponse();
    }

    private BaseData createPersonalAdventureCurrencyConversionResultResponse()
    {
        return new PersonalAdventureCurrencyConversionResultResponse();
    }

    private BaseData createPersonalAdventureResidentTaskRefreshResponse()
    {
        return new PersonalAdventureResidentTaskRefreshResponse();
    }

    private BaseData createPersonalAdventureUnlockResidentResponse()
    {
        return new PersonalAdventureUnlockResidentResponse();
    }

    private BaseData createFunctionBuildingLteCompensateResultResponse()
    {
        return new FunctionBuildingLteCompensateResultResponse();
    }

    /// <summary>
    /// Target of slot 354 (id 15666).
    /// </summary>
    private BaseData createDicePkStartGameResultResponse()
    {
        return new DicePkStartGameResultResponse();
    }

    private BaseData createActivityBoxResetBoxResponse()
    {
        return new ActivityBoxResetBoxResponse();
    }

    /// <summary>
    /// Target of slot 355 (id 15667).
    /// </summary>
    private BaseData createExcavateMazeExcavateResultResponse()
    {
        return new ExcavateMazeExcavateResultResponse();
    }

    private BaseData createExcavateMazeResetRewardPoolResponse()
    {
        return new ExcavateMazeResetRewardPoolResponse();
    }

    private BaseData createExcavateMazeRefreshGridResponse()
    {
        return new ExcavateMazeRefreshGridResponse();
    }

    private BaseData createExcavateMazeGotRewardResultResponse()
    {
        return new ExcavateMazeGotRewardResultResponse();
    }

    private BaseData createActivityBoxRefreshKeyNumResponse()
    {
        return new ActivityBoxRefreshKeyNumResponse();
    }

    /// <summary>
    /// Target of slot 361 (id 15673).
    /// </summary>
    private BaseData createReReceiveBattlePassNewGainSpecialBoxRewardResponse()
    {
        return new ReReceiveBattlePassNewGainSpecialBoxRewardResponse();
    }

    private BaseData createReReceiveBattlePassNewGainStageRewardResponse()
    {
        return new ReReceiveBattlePassNewGainStageRewardResponse();
    }

    private BaseData createReReceiveBattlePassNewOnekeyGainRewardResponse()
    {
        return new ReReceiveBattlePassNewOnekeyGainRewardResponse();
    }

    private BaseData createRefreshBattlePassNewSpecialBoxInfoResponse()
    {
        return new RefreshBattlePassNewSpecialBoxInfoResponse();
    }

    private BaseData createRefreshBattlePassNewStarNumResponse()
    {
        return new RefreshBattlePassNewStarNumResponse();
    }

    private BaseData createMainLevelCollectMakeResultResponse()
    {
        return new MainLevelCollectMakeResultResponse();
    }

    private BaseData createSubGameLevelCloseResultResponse()
    {
        return new SubGameLevelCloseResultResponse();
    }

    private BaseData createSubGameGotNodeRewardResultResponse()
    {
        return new SubGameGotNodeRewardResultResponse();
    }

    private BaseData createReGridTaskFinishRewardResponse()
    {
        return new ReGridTaskFinishRewardResponse();
    }

    private BaseData createReGridTaskGiftRewardResponse()
    {
        return new ReGridTaskGiftRewardResponse();
    }

    private BaseData createReGridTaskScoreRewardResponse()
    {
        return new ReGridTaskScoreRewardResponse();
    }

    private BaseData createReGridTaskSupplementResponse()
    {
        return new ReGridTaskSupplementResponse();
    }

    private BaseData createRefreshGridTaskDayResponse()
    {
        return new RefreshGridTaskDayResponse();
    }

    private BaseData createPigSavingPotRefreshResponse()
    {
        return new PigSavingPotRefreshResponse();
    }

    private BaseData createNewTownGotRewardResultResponse()
    {
        return new NewTownGotRewardResultResponse();
    }

    private BaseData createNewTownUnlockRoomResultResponse()
    {
        return new NewTownUnlockRoomResultResponse();
    }

    /// <summary>
    /// Target of slot 377 (id 15689).
    /// </summary>
    private BaseData createReReceiveBattlePassProGainSpecialBoxRewardResponse()
    {
        return new ReReceiveBattlePassProGainSpecialBoxRewardResponse();
    }

    private BaseData createReReceiveBattlePassProGainStageRewardResponse()
    {
        return new ReReceiveBattlePassProGainStageRewardResponse();
    }

    private BaseData createReReceiveBattlePassProOneKeyGainRewardResponse()
    {
        return new ReReceiveBattlePassProOneKeyGainRewardResponse();
    }

    private BaseData createRefreshBattlePassProSpecialBoxInfoResponse()
    {
        return new RefreshBattlePassProSpecialBoxInfoResponse();
    }

    private BaseData createRefreshBattlePassProStarNumResponse()
    {
        return new RefreshBattlePassProStarNumResponse();
    }

    private BaseData createRefreshNewAbnTestTypeResponse()
    {
        return new RefreshNewAbnTestTypeResponse();
    }

    private BaseData createForestAdventureRefreshDataResponse()
    {
        return new ForestAdventureRefreshDataResponse();
    }

    private BaseData createForestAdventureResurrectionResultResponse()
    {
        return new ForestAdventureResurrectionResultResponse();
    }

    private BaseData createForestAdventureSelectCardResultResponse()
    {
        return new ForestAdventureSelectCardResultResponse();
    }

    private BaseData createForestAdventureGotRewardResultResponse()
    {
        return new ForestAdventureGotRewardResultResponse();
    }

    /// <summary>
    /// Target of slot 387 (id 15699).
    /// </summary>
    private BaseData createExcavateMapExcavateResultResponse()
    {
        return new ExcavateMapExcavateResultResponse();
    }

    private BaseData createExcavateMapRefreshGridResponse()
    {
        return new ExcavateMapRefreshGridResponse();
    }

    private BaseData createExcavateMapGotRewardResultResponse()
    {
        return new ExcavateMapGotRewardResultResponse();
    }

    private BaseData createBoxCollectGotCollectRewardResultResponse()
    {
        return new BoxCollectGotCollectRewardResultResponse();
    }

    private BaseData createBoxCollectGotGlobalRewardResultResponse()
    {
        return new BoxCollectGotGlobalRewardResultResponse();
    }

    private BaseData createBoxCollectOpenBoxResultResponse()
    {
        return new BoxCollectOpenBoxResultResponse();
    }

    private BaseData createBoxCollectOpenUIResultResponse()
    {
        return new BoxCollectOpenUIResultResponse();
    }

    private BaseData createBoxCollectStartBoxCdResultResponse()
    {
        return new BoxCollectStartBoxCdResultResponse();
    }

    /// <summary>
    /// Target of slot 395 (id 15707).
    /// </summary>
    private BaseData createMultiCoreLevelLevelUpResponse()
    {
        return new MultiCoreLevelLevelUpResponse();
    }

    private BaseData createBoxCollectRefreshBoxListResponse()
    {
        return new BoxCollectRefreshBoxListResponse();
    }

    private BaseData createOlympicJoinCampResultResponse()
    {
        return new OlympicJoinCampResultResponse();
    }

    private BaseData createOlympicGotStageRewardResultResponse()
    {
        return new OlympicGotStageRewardResultResponse();
    }

    private BaseData createOlympicBeUpBetResultResponse()
    {
        return new OlympicBeUpBetResultResponse();
    }

    private BaseData createOlympicGetGuessInfoResultResponse()
    {
        return new OlympicGetGuessInfoResultResponse();
    }

    private BaseData createOlympicGotGuessRewardResultResponse()
    {
        return new OlympicGotGuessRewardResultResponse();
    }

    private BaseData createPkGotRewardResultResponse()
    {
        return new PkGotRewardResultResponse();
    }

    private BaseData createPkJoinResultResponse()
    {
        return new PkJoinResultResponse();
    }

    private BaseData createRefreshBuffDataResponse()
    {
        return new RefreshBuffDataResponse();
    }

    private BaseData createBoxCollectBuyIncentiveResultResponse()
    {
        return new BoxCollectBuyIncentiveResultResponse();
    }

    private BaseData createFishingGainResultResponse()
    {
        return new FishingGainResultResponse();
    }

    private BaseData createFishingGotCollectRewardResultResponse()
    {
        return new FishingGotCollectRewardResultResponse();
    }

    private BaseData createFishingGotStageRewardResultResponse()
    {
        return new FishingGotStageRewardResultResponse();
    }

    private BaseData createFishingConvertResultResponse()
    {
        return new FishingConvertResultResponse();
    }

    /// <summary>
    /// Target of slot 410 (id 15722).
    /// </summary>
    private BaseData createSignInResultResponse()
    {
        return new SignInResultResponse();
    }

    private BaseData createThrowBetDiceNewResultResponse()
    {
        return new ThrowBetDiceNewResultResponse();
    }

    /// <summary>
    /// Target of slot 412 (id 15724).
    /// </summary>
    private BaseData createMonopolyNewConvertResultResponse()
    {
        return new MonopolyNewConvertResultResponse();
    }

    /// <summary>
    /// Target of slot 413 (id 15725), the highest id and last index in the table. A factory for a
    /// new id is added as another method like this one, plus a constructor line and a larger array
    /// bound.
    /// </summary>
    private BaseData createMonopolyNewExchangeResultResponse()
    {
        return new MonopolyNewExchangeResultResponse();
    }
}
