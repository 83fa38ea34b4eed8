/*
 * Maps each request message ID from 15812 through 16140 to a factory that builds a new, empty
 * request object of the matching type. The constructor sets offSet and list, neither of which is
 * declared in this class, and fills one array slot per ID. A slot's index is the ID minus offSet,
 * so the 329 consecutive IDs fill indices 0 to 328 with no gaps. Each private method is turned
 * into a Func<BaseData> bound to this instance. Invoking a delegate allocates a fresh object, so
 * no two calls share an instance. The methods read no fields, so once the constructor has run they
 * can be invoked in any order.
 */
using System;
using ShineEngine;

/// <summary>
/// offSet and list are inherited from DataMaker. This class only assigns them, and its whole
/// ID-to-type mapping comes from the index expressions in its constructor.
/// </summary>
public class HGameRequestMaker : DataMaker
{
	/// <summary>
	/// Builds the whole table at construction time. A new delegate array starts with every element
	/// null, so slots hold no factory until their assignment line runs. Adding an ID needs three
	/// edits kept in step: the array bound, the slot assignment and a matching private factory. A
	/// rename that misses one of them fails to compile, but pointing a line at the wrong factory
	/// does not.
	/// </summary>
	public HGameRequestMaker()
	{
		// This assignment must come first, because every index expression below reads offSet. With
		// 15812, the first ID lands at index 0.
		offSet = 15812;  //msgID:15812
		// The bound is the highest ID plus one, minus offSet: 16141 − 15812 = 329 slots, indices 0
		// to 328. That is why the trailing comment names 16140, the last ID that fits. Registering
		// 16141 without raising this bound to 16142 would give index 329, which throws
		// IndexOutOfRangeException while the constructor is running.
		list=new Func<BaseData>[16141-offSet];  //msgID:16140
		// Each line converts a method group to Func<BaseData> bound to this instance; nothing is
		// created until the delegate is invoked. Here 15812 − 15812 = 0. Writing the same index
		// twice would silently keep only the later factory, so each ID must appear exactly once.
		list[15812 - offSet]= createAddFriendByUserIdRequest;  //msgID:15812
		list[15813 - offSet]= createAddLikeForFriendRequest;  //msgID:15813
		list[15814 - offSet]= createAutoAddFbFriendsRequest;  //msgID:15814
		list[15815 - offSet]= createAppleAuthCodeRequest;  //msgID:15815
		list[15816 - offSet]= createBeInvitedRequest;  //msgID:15816
		list[15817 - offSet]= createJoinFuncRequest;  //msgID:15817
		list[15818 - offSet]= createBuyBuildingItemSkinRequest;  //msgID:15818
		list[15819 - offSet]= createBuyDailyChallengeShopItemRequest;  //msgID:15819
		list[15820 - offSet]= createBuyDiceRequest;  //msgID:15820
		list[15821 - offSet]= createBuyShopItemArgsRequest;  //msgID:15821
		list[15822 - offSet]= createBuyShopItemRequest;  //msgID:15822
		list[15823 - offSet]= createBuyTowerTicketRequest;  //msgID:15823
		list[15824 - offSet]= createBuyWardrobeItemsRequest;  //msgID:15824
		list[15825 - offSet]= createChangeBuildingItemSkinRequest;  //msgID:15825
		list[15826 - offSet]= createChangeMultiBuildingItemSkinRequest;  //msgID:15826
		list[15827 - offSet]= createChangeTutorialIDRequest;  //msgID:15827
		list[15828 - offSet]= createCompleteBuildingBranchTaskRequest;  //msgID:15828
		list[15829 - offSet]= createCompleteBuildingTaskRequest;  //msgID:15829
		list[15830 - offSet]= createCompleteSpecialBuildingTaskRequest;  //msgID:15830
		list[15831 - offSet]= createBuyAllBuildingItemPostRequest;  //msgID:15831
		list[15832 - offSet]= createExchangeShopExchangeRequest;  //msgID:15832
		list[15833 - offSet]= createFinishMakeDonutRightNowRequest;  //msgID:15833
		list[15834 - offSet]= createFruitSlotsLotteryDrawRequest;  //msgID:15834
		list[15835 - offSet]= createFuncBuyOperationsActivity1Request;  //msgID:15835
		list[15836 - offSet]= createGeneratePathRequest;  //msgID:15836
		list[15837 - offSet]= createGetAnnounceRequest;  //msgID:15837
		list[15838 - offSet]= createBuyOneBuildingItemPostRequest;  //msgID:15838
		list[15839 - offSet]= createGetPVESubmitPropScoreRequest;  //msgID:15839
		list[15840 - offSet]= createGetFbLinkRewardRequest;  //msgID:15840
		list[15841 - offSet]= createGetFriendRecommendRequest;  //msgID:15841
		list[15842 - offSet]= createGetGolfTaskRewardRequest;  //msgID:15842
		list[15843 - offSet]= createGetInviteTaskRewardRequest;  //msgID:15843
		list[15844 - offSet]= createGetKiteInfoRequest;  //msgID:15844
		list[15845 - offSet]= createGetPlayerFloorListRequest;  //msgID:15845
		list[15846 - offSet]= createGetPlayerVisitDataRequest;  //msgID:15846
		list[15847 - offSet]= createGetRadarInfoRequest;  //msgID:15847
		list[15848 - offSet]= createGetRateRewardRequest;  //msgID:15848
		list[15849 - offSet]= createGetShakeInfoRequest;  //msgID:15849
		list[15850 - offSet]= createGetSubRewardRequest;  //msgID:15850
		list[15851 - offSet]= createHarvestCoinRequest;  //msgID:15851
		list[15852 - offSet]= createManulBundleRequest;  //msgID:15852
		list[15853 - offSet]= createDeleteAllMailRequest;  //msgID:15853
		list[15854 - offSet]= createMonthSignRequest;  //msgID:15854
		list[15855 - offSet]= createPersonalAdventureFurnitureLevelUpRequest;  //msgID:15855
		list[15856 - offSet]= createNpcInteractiveChooseActionRequest;  //msgID:15856
		list[15857 - offSet]= createNpcInteractiveChooseOptionRequest;  //msgID:15857
		list[15858 - offSet]= createNpcInteractiveSpecialRewardRequest;  //msgID:15858
		list[15859 - offSet]= createOpenDriftingBottleRequest;  //msgID:15859
		list[15860 - offSet]= createPutOnWardrobeItemsRequest;  //msgID:15860
		list[15861 - offSet]= createRadarExchangeRequest;  //msgID:15861
		list[15862 - offSet]= createRadarHelloRequest;  //msgID:15862
		list[15863 - offSet]= createRadarRequest;  //msgID:15863
		list[15864 - offSet]= createReceiveFunctionBuildingLevelUpRewardRequest;  //msgID:15864
		list[15865 - offSet]= createReceiveEmigratedCompetitionGainRewardRequest;  //msgID:15865
		list[15866 - offSet]= createReceiveBuildingItemSuitIncomeRequest;  //msgID:15866
		list[15867 - offSet]= createReceiveDailyRewardRequest;  //msgID:15867
		list[15868 - offSet]= createReceiveDiaryDailyTaskRewardRequest;  //msgID:15868
		list[15869 - offSet]= createReceiveDonutRewardRequest;  //msgID:15869
		list[15870 - offSet]= createReceiveLimitTimePassLevelRewardRequest;  //msgID:15870
		list[15871 - offSet]= createReceiveReturnRewardRequest;  //msgID:15871
		list[15872 - offSet]= createReceiveRewardTowerRequest;  //msgID:15872
		list[15873 - offSet]= createReceiveTowerRewardRequest;  //msgID:15873
		list[15874 - offSet]= createReceiveWhatsnewRewardRequest;  //msgID:15874
		list[15875 - offSet]= createRefAdTaskRequest;  //msgID:15875
		list[15876 - offSet]= createRefGolfTaskRequest;  //msgID:15876
		list[15877 - offSet]= createRefIdfvRequest;  //msgID:15877
		list[15878 - offSet]= createRefSubStatusRequest;  //msgID:15878
		list[15879 - offSet]= createRefreshDonutInfoRequest;  //msgID:15879
		list[15880 - offSet]= createRefreshFunEventGroupRequest;  //msgID:15880
		list[15881 - offSet]= createRefreshPiggyRequest;  //msgID:15881
		list[15882 - offSet]= createRefreshZoneOffTimeRequest;  //msgID:15882
		list[15883 - offSet]= createRemoveCloseFunEventRequest;  //msgID:15883
		list[15884 - offSet]= createRemoveDriftingBottleRequest;  //msgID:15884
		list[15885 - offSet]= createResetCardTowerRequest;  //msgID:15885
		list[15886 - offSet]= createResetDiaryDailyTaskRequest;  //msgID:15886
		list[15887 - offSet]= createRestoreSubRequest;  //msgID:15887
		list[15888 - offSet]= createSalvageDriftingBottleRequest;  //msgID:15888
		list[15889 - offSet]= createSelectRoleSkinRequest;  //msgID:15889
		list[15890 - offSet]= createSendDriftingBottleMessageRequest;  //msgID:15890
		list[15891 - offSet]= createSetExtraInfoRequest;  //msgID:15891
		list[15892 - offSet]= createShakeRequest;  //msgID:15892
		list[15893 - offSet]= createShareFinishRequest;  //msgID:15893
		list[15894 - offSet]= createSpinLotteryRequest;  //msgID:15894
		list[15895 - offSet]= createStartMakeDonutRequest;  //msgID:15895
		list[15896 - offSet]= createStorePurchaseRequest;  //msgID:15896
		list[15897 - offSet]= createThrowDiceRequest;  //msgID:15897
		list[15898 - offSet]= createThrowDriftingBottleRequest;  //msgID:15898
		list[15899 - offSet]= createTryAddFriendMomentsRequest;  //msgID:15899
		list[15900 - offSet]= createTryRefreshFriendMomentsRequest;  //msgID:15900
		// 15901 − 15812 = 89. The IDs rise by exactly one per line, so a skipped or repeated ID
		// shows up as a break in the sequence of trailing comments.
		list[15901 - offSet]= createUnLockRoleSkinRequest;  //msgID:15901
		list[15902 - offSet]= createUnlockAdRequest;  //msgID:15902
		list[15903 - offSet]= createUploadGeoRequest;  //msgID:15903
		list[15904 - offSet]= createWatchAdFinishRequest;  //msgID:15904
		list[15905 - offSet]= createBuyDlcBuildingItemSkinRequest;  //msgID:15905
		list[15906 - offSet]= createChangeDlcBuildingItemSkinRequest;  //msgID:15906
		list[15907 - offSet]= createCompleteDlcBuildingTaskRequest;  //msgID:15907
		list[15908 - offSet]= createCommitPVESubmitPropRequest;  //msgID:15908
		list[15909 - offSet]= createStartGashaponRequest;  //msgID:15909
		list[15910 - offSet]= createClearMainStarSpinRequest;  //msgID:15910
		list[15911 - offSet]= createReceiveDailyChallengeLevelRewardRequest;  //msgID:15911
		list[15912 - offSet]= createUnlockDlcRequest;  //msgID:15912
		list[15913 - offSet]= createFunctionBuildingLevelUPRequest;  //msgID:15913
		list[15914 - offSet]= createReceiveEmigratedCompetitionJoinActivityRequest;  //msgID:15914
		list[15915 - offSet]= createCheckAddColorEggRequest;  //msgID:15915
		list[15916 - offSet]= createCommitPVPCampItemRequest;  //msgID:15916
		list[15917 - offSet]= createGetPVPCampScoreRequest;  //msgID:15917
		list[15918 - offSet]= createJoinPVPCampRequest;  //msgID:15918
		list[15919 - offSet]= createReceiveActivityLimitTimePassLevelRequest;  //msgID:15919
		list[15920 - offSet]= createThrowBetDiceRequest;  //msgID:15920
		list[15921 - offSet]= createMakeMonoplyPathRequest;  //msgID:15921
		list[15922 - offSet]= createTiggerSlotSpinRequest;  //msgID:15922
		list[15923 - offSet]= createFunctionBuildingMergeRequest;  //msgID:15923
		list[15924 - offSet]= createGetProsperityLvRewardRequest;  //msgID:15924
		list[15925 - offSet]= createRefreshDiaryDailyTaskRequest;  //msgID:15925
		list[15926 - offSet]= createUnlockBuildingRequest;  //msgID:15926
		list[15927 - offSet]= createGetTreasureRewardRequest;  //msgID:15927
		list[15928 - offSet]= createManualCloseFunEventRequest;  //msgID:15928
		list[15929 - offSet]= createFinishBlackJackRequest;  //msgID:15929
		list[15930 - offSet]= createStartJackBlackRequest;  //msgID:15930
		list[15931 - offSet]= createStartPlayDotsBoxesRequest;  //msgID:15931
		list[15932 - offSet]= createStartSmashEggRequest;  //msgID:15932
		list[15933 - offSet]= createReceivePuzzleGameGainRewardRequest;  //msgID:15933
		list[15934 - offSet]= createReceivePuzzleGamePuzzlePictureRequest;  //msgID:15934
		list[15935 - offSet]= createFunctionBuildingExchangeStarRequest;  //msgID:15935
		list[15936 - offSet]= createGuessColorOnceRequest;  //msgID:15936
		list[15937 - offSet]= createBuyCardSolitairePropRequest;  //msgID:15937
		list[15938 - offSet]= createBuyAllTreasureRewardRequest;  //msgID:15938
		list[15939 - offSet]= createBuyTreasureRewardRequest;  //msgID:15939
		list[15940 - offSet]= createDotsBoxesStepRequest;  //msgID:15940
		list[15941 - offSet]= createGolderFlowCompareRequest;  //msgID:15941
		list[15942 - offSet]= createGolderFlowRewardCroupierRequest;  //msgID:15942
		list[15943 - offSet]= createGolderFlowDropRequest;  //msgID:15943
		list[15944 - offSet]= createGolderFlowFollowRequest;  //msgID:15944
		list[15945 - offSet]= createStartPlayGolderFlowRequest;  //msgID:15945
		list[15946 - offSet]= createLastWinReceiveScoreRewardRequest;  //msgID:15946
		list[15947 - offSet]= createLastWinReceiveTaskRewardRequest;  //msgID:15947
		list[15948 - offSet]= createReceiveBuildItemPreSaleRewardRequest;  //msgID:15948
		list[15949 - offSet]= createCollectionAdventureItemRequest;  //msgID:15949
		list[15950 - offSet]= createFuncUndoWildRequest;  //msgID:15950
		list[15951 - offSet]= createReceivePhasedAwardRequest;  //msgID:15951
		list[15952 - offSet]= createTakeAllMailRequest;  //msgID:15952
		list[15953 - offSet]= createGetMyselfMemoryRewardRequest;  //msgID:15953
		list[15954 - offSet]= createFruitSlotsGetSlotTimesRewardRequest;  //msgID:15954
		list[15955 - offSet]= createPersonalAdventureReceiveRewardRequest;  //msgID:15955
		list[15956 - offSet]= createReceiveConstellRewardRequest;  //msgID:15956
		list[15957 - offSet]= createGetGolfLoopRewardRequest;  //msgID:15957
		list[15958 - offSet]= createReceiveBuildItemPreSaleScoreRewardRequest;  //msgID:15958
		list[15959 - offSet]= createReceiveBuildItemPreSaleBuildRewardRequest;  //msgID:15959
		list[15960 - offSet]= createReceiveBuildItemPreSaleBuyScoreRequest;  //msgID:15960
		list[15961 - offSet]= createCountryRefTypeRequest;  //msgID:15961
		list[15962 - offSet]= createReceiveActivityReturnEncoreRequest;  //msgID:15962
		list[15963 - offSet]= createReceiveGiftPackNewTemplateRewardRequest;  //msgID:15963
		list[15964 - offSet]= createReceivePvpCollectExchangeBuyMaterialRequest;  //msgID:15964
		list[15965 - offSet]= createReceivePvpCollectExchangeCookingRequest;  //msgID:15965
		list[15966 - offSet]= createReceivePvpCollectExchangeGetInfosRequest;  //msgID:15966
		list[15967 - offSet]= createReceivePvpCollectExchangeSelectCampRequest;  //msgID:15967
		list[15968 - offSet]= createRateChapterRequest;  //msgID:15968
		list[15969 - offSet]= createTagChapterRequest;  //msgID:15969
		list[15970 - offSet]= createUrgeChapterRequest;  //msgID:15970
		list[15971 - offSet]= createGetPVESubmitStageRewardRequest;  //msgID:15971
		list[15972 - offSet]= createGetSolitairePointRewardRequest;  //msgID:15972
		list[15973 - offSet]= createReceiveBattlePassGainSpecialBoxRewardRequest;  //msgID:15973
		list[15974 - offSet]= createReceivePuzzleGameUnlockDebrisRequest;  //msgID:15974
		list[15975 - offSet]= createReceiveWinningStreakRankGainRewardRequest;  //msgID:15975
		list[15976 - offSet]= createReceiveCloverSubRankGainScoreRewardRequest;  //msgID:15976
		list[15977 - offSet]= createReceiveTriggerSlotRewardRequest;  //msgID:15977
		list[15978 - offSet]= createReceiveMonoplyRewardRequest;  //msgID:15978
		list[15979 - offSet]= createReceiveTangramGameActivateDebrisRequest;  //msgID:15979
		list[15980 - offSet]= createReceiveTangramGameGainRewardRequest;  //msgID:15980
		list[15981 - offSet]= createReceiveTangramGamePuzzlePictureRequest;  //msgID:15981
		list[15982 - offSet]= createBuyDlcBuildingRequest;  //msgID:15982
		list[15983 - offSet]= createReceiveFlopCardGainRewardRequest;  //msgID:15983
		list[15984 - offSet]= createReceiveSmashEggGainRewardRequest;  //msgID:15984
		list[15985 - offSet]= createCancelResetSuperPrizeRequest;  //msgID:15985
		list[15986 - offSet]= createReceiveBattlePassGainStageRewardRequest;  //msgID:15986
		list[15987 - offSet]= createReceiveBattlePassSetUiBoatProcessRequest;  //msgID:15987
		list[15988 - offSet]= createGetCardRecordInfoRequest;  //msgID:15988
		list[15989 - offSet]= createGetCardRecordListRequest;  //msgID:15989
		list[15990 - offSet]= createReceiveAnniversaryScoreRewardRequest;  //msgID:15990
		list[15991 - offSet]= createReceiveActivityCalendarGiveLikeRequest;  //msgID:15991
		list[15992 - offSet]= createReceiveBattlePassOnekeyGainRewardRequest;  //msgID:15992
		list[15993 - offSet]= createReceiveActivityCalendarGetLikeNumRequest;  //msgID:15993
		list[15994 - offSet]= createReceiveAnniversaryTaskScoreRequest;  //msgID:15994
		list[15995 - offSet]= createReceiveNewPveCommitPropsGainLikabilityRewardRequest;  //msgID:15995
		list[15996 - offSet]= createReceiveNewPveCommitPropsGainRankRewardRequest;  //msgID:15996
		list[15997 - offSet]= createReceiveNewPveCommitPropsJoinActivityRequest;  //msgID:15997
		list[15998 - offSet]= createReceiveNewPveCommitPropsNextTurnRequest;  //msgID:15998
		list[15999 - offSet]= createShowDegradedGiftPackCompleteRequest;  //msgID:15999
		// 16000 − 15812 = 188. Only the difference from offSet matters, so a round ID gets no
		// special position.
		list[16000 - offSet]= createBoardGameBuyHandCardRequest;  //msgID:16000
		list[16001 - offSet]= createBoardGameLuckSpinRequest;  //msgID:16001
		list[16002 - offSet]= createBoardGameReceiveHandCardRequest;  //msgID:16002
		list[16003 - offSet]= createBoardGameReduceHandCardCDRequest;  //msgID:16003
		list[16004 - offSet]= createReceiveNewPveCommitPropsAutoCommitRequest;  //msgID:16004
		list[16005 - offSet]= createReceiveEmigratedCompetitionNextTurnRequest;  //msgID:16005
		list[16006 - offSet]= createBoardGameReceiveLevelRewardRequest;  //msgID:16006
		list[16007 - offSet]= createCreateCommunityRequest;  //msgID:16007
		list[16008 - offSet]= createGetCommunityListRequest;  //msgID:16008
		list[16009 - offSet]= createGetCommunityRequest;  //msgID:16009
		list[16010 - offSet]= createViewCommunityRequest;  //msgID:16010
		list[16011 - offSet]= createJoinCommunityRequest;  //msgID:16011
		list[16012 - offSet]= createSearchCommunityRequest;  //msgID:16012
		list[16013 - offSet]= createReceiveAirBalloonGainStageRewardRequest;  //msgID:16013
		list[16014 - offSet]= createReceiveAirBalloonGainWinningRewardRequest;  //msgID:16014
		list[16015 - offSet]= createDebrisExchangeShopBuyRequest;  //msgID:16015
		list[16016 - offSet]= createExitCommunityRequest;  //msgID:16016
		list[16017 - offSet]= createKickCommunityPlayerRequest;  //msgID:16017
		list[16018 - offSet]= createLikeCommunityHomeRequest;  //msgID:16018
		list[16019 - offSet]= createHelpCommunityPlayerRequest;  //msgID:16019
		list[16020 - offSet]= createSendCommunityMsgRequest;  //msgID:16020
		list[16021 - offSet]= createSendCommunityPlayerMsgRequest;  //msgID:16021
		list[16022 - offSet]= createSendCommunityPlayerSysMsgRequest;  //msgID:16022
		list[16023 - offSet]= createViewPlayerRequest;  //msgID:16023
		list[16024 - offSet]= createVisitCommunityHomeRequest;  //msgID:16024
		list[16025 - offSet]= createUpdateCommunityCommunityInfoRequest;  //msgID:16025
		list[16026 - offSet]= createRefreshBossKillInfoRequest;  //msgID:16026
		list[16027 - offSet]= createCommunityReceiveGiftRequest;  //msgID:16027
		list[16028 - offSet]= createGetCommunityHelpItemRequest;  //msgID:16028
		list[16029 - offSet]= createGetCommunityActivityDataRequest;  //msgID:16029
		list[16030 - offSet]= createReceiveCommunityTeamTreasureScoreRewardRequest;  //msgID:16030
		list[16031 - offSet]= createGetCommunitySimpleInfoRequest;  //msgID:16031
		list[16032 - offSet]= createReceiveEatChickenGainWarGameRewardRequest;  //msgID:16032
		list[16033 - offSet]= createReceiveEatChickenStarWarGameRequest;  //msgID:16033
		list[16034 - offSet]= createOpenCardCollectCardPackRequest;  //msgID:16034
		list[16035 - offSet]= createReceivedCardCollectFinalRewardRequest;  //msgID:16035
		list[16036 - offSet]= createReceivedCardCollectTopicRewardRequest;  //msgID:16036
		list[16037 - offSet]= createLookOverCardTopicRequest;  //msgID:16037
		list[16038 - offSet]= createDIYCollectOpenGiftRequest;  //msgID:16038
		list[16039 - offSet]= createDIYCollectReceivedRewardRequest;  //msgID:16039
		list[16040 - offSet]= createActivityTaskReceivedRewardRequest;  //msgID:16040
		list[16041 - offSet]= createReceiveCommunityTeamTreasureScoreSingleRewardRequest;  //msgID:16041
		list[16042 - offSet]= createGetAllPigRewardRequest;  //msgID:16042
		list[16043 - offSet]= createJewelMergeOpenSackRequest;  //msgID:16043
		list[16044 - offSet]= createJewelMergeConversionRequest;  //msgID:16044
		list[16045 - offSet]= createJewelMergeMargeRequest;  //msgID:16045
		list[16046 - offSet]= createJewelMergeTakeOutJewelRequest;  //msgID:16046
		list[16047 - offSet]= createJewelMergeAutoMargeRequest;  //msgID:16047
		list[16048 - offSet]= createMonoplyWalkJokerDiceRequest;  //msgID:16048
		list[16049 - offSet]= createAutoThrowBetDiceRequest;  //msgID:16049
		list[16050 - offSet]= createPvpMultipleRankParticipationSubRankRequest;  //msgID:16050
		list[16051 - offSet]= createReceivePrerogativeRequest;  //msgID:16051
		list[16052 - offSet]= createDreamFloristCompleteOrderRequest;  //msgID:16052
		list[16053 - offSet]= createDreamFloristHarvestRequest;  //msgID:16053
		list[16054 - offSet]= createDreamFloristOpenRequest;  //msgID:16054
		list[16055 - offSet]= createDreamFloristPlantFlowerRequest;  //msgID:16055
		list[16056 - offSet]= createDreamFloristReceivedRewardRequest;  //msgID:16056
		list[16057 - offSet]= createDreamFloristRefreshOrderRequest;  //msgID:16057
		list[16058 - offSet]= createDreamFloristUseWaterDropRequest;  //msgID:16058
		list[16059 - offSet]= createDinnerPartyMergeCheckCheckerboardRequest;  //msgID:16059
		list[16060 - offSet]= createDinnerPartyMergeAutoMargeRequest;  //msgID:16060
		list[16061 - offSet]= createDinnerPartyMergeConversionRequest;  //msgID:16061
		list[16062 - offSet]= createDinnerPartyMergeMargeRequest;  //msgID:16062
		list[16063 - offSet]= createDinnerPartyMergeOpenSackRequest;  //msgID:16063
		list[16064 - offSet]= createDinnerPartyMergeTakeOutJewelRequest;  //msgID:16064
		list[16065 - offSet]= createDinnerPartyMergeGetScoreRewardRequest;  //msgID:16065
		list[16066 - offSet]= createAdventureFindOnItemRequest;  //msgID:16066
		list[16067 - offSet]= createAdventureDailyTaskGotRewardRequest;  //msgID:16067
		list[16068 - offSet]= createThreeClearLevelCloseRequest;  //msgID:16068
		list[16069 - offSet]= createThreeClearGotNodeRewardRequest;  //msgID:16069
		list[16070 - offSet]= createEscapeGotRewardRequest;  //msgID:16070
		list[16071 - offSet]= createEscapeJoinActivityRequest;  //msgID:16071
		list[16072 - offSet]= createEscapeLevelResultRequest;  //msgID:16072
		list[16073 - offSet]= createThreeClearBuyEnergyRequest;  //msgID:16073
		list[16074 - offSet]= createNewTowerJoinRequest;  //msgID:16074
		list[16075 - offSet]= createThreeClearRefreshHpRequest;  //msgID:16075
		list[16076 - offSet]= createActivityBattlePassGotRewardRequest;  //msgID:16076
		list[16077 - offSet]= createActivityBattlePassGotLoopRewardRequest;  //msgID:16077
		list[16078 - offSet]= createBingoLotteryMachineRequest;  //msgID:16078
		list[16079 - offSet]= createMiniGameGotNodeRewardRequest;  //msgID:16079
		list[16080 - offSet]= createMiniGameLevelCloseRequest;  //msgID:16080
		list[16081 - offSet]= createMiniGameRefreshHpRequest;  //msgID:16081
		list[16082 - offSet]= createMiniGameBuyEnergyRequest;  //msgID:16082
		list[16083 - offSet]= createReceiveAnniversaryCheckRefreshTaskRequest;  //msgID:16083
		list[16084 - offSet]= createExcavateRewardExcavateRequest;  //msgID:16084
		list[16085 - offSet]= createExcavateRewardGotRewardRequest;  //msgID:16085
		list[16086 - offSet]= createPeriodicGiftResetGiftRequest;  //msgID:16086
		list[16087 - offSet]= createMiniGameEnterLevelRequest;  //msgID:16087
		list[16088 - offSet]= createPersonalAdventureCurrencyConversionRequest;  //msgID:16088
		list[16089 - offSet]= createPersonalAdventureResidentTaskAccelerateRequest;  //msgID:16089
		list[16090 - offSet]= createPersonalAdventureResidentTaskGotRewardRequest;  //msgID:16090
		list[16091 - offSet]= createPersonalAdventureResidentTaskStartRequest;  //msgID:16091
		list[16092 - offSet]= createFunctionBuildingLteCompensateRequest;  //msgID:16092
		list[16093 - offSet]= createDicePkLevelEndRequest;  //msgID:16093
		list[16094 - offSet]= createDicePkStartGameRequest;  //msgID:16094
		list[16095 - offSet]= createActivityBoxOpenBoxRequest;  //msgID:16095
		list[16096 - offSet]= createExcavateMazeExcavateRequest;  //msgID:16096
		list[16097 - offSet]= createExcavateMazeUsePropRequest;  //msgID:16097
		list[16098 - offSet]= createReceiveBattlePassNewGainSpecialBoxRewardRequest;  //msgID:16098
		list[16099 - offSet]= createReceiveBattlePassNewGainStageRewardRequest;  //msgID:16099
		list[16100 - offSet]= createReceiveBattlePassNewOnekeyGainRewardRequest;  //msgID:16100
		list[16101 - offSet]= createReceiveBattlePassNewSetUiBoatProcessRequest;  //msgID:16101
		list[16102 - offSet]= createMainLevelCollectMakeRequest;  //msgID:16102
		list[16103 - offSet]= createGridTaskFinishRewardRequest;  //msgID:16103
		list[16104 - offSet]= createGridTaskGiftRewardRequest;  //msgID:16104
		list[16105 - offSet]= createGridTaskScoreRewardRequest;  //msgID:16105
		list[16106 - offSet]= createGridTaskSupplementRequest;  //msgID:16106
		list[16107 - offSet]= createNewTownGotRewardRequest;  //msgID:16107
		list[16108 - offSet]= createNewTownUnlockRoomRequest;  //msgID:16108
		list[16109 - offSet]= createReceiveBattlePassProGainSpecialBoxRewardRequest;  //msgID:16109
		list[16110 - offSet]= createReceiveBattlePassProGainStageRewardRequest;  //msgID:16110
		list[16111 - offSet]= createReceiveBattlePassProOneKeyGainRewardRequest;  //msgID:16111
		list[16112 - offSet]= createReceiveBattlePassProSetUiBoatProcessRequest;  //msgID:16112
		list[16113 - offSet]= createForestAdventureResurrectionRequest;  //msgID:16113
		list[16114 - offSet]= createForestAdventureSelectCardRequest;  //msgID:16114
		list[16115 - offSet]= createForestAdventureExitRequest;  //msgID:16115
		list[16116 - offSet]= createForestAdventureStartRequest;  //msgID:16116
		list[16117 - offSet]= createForestAdventureVoluntaryWithdrawalRequest;  //msgID:16117
		list[16118 - offSet]= createExcavateMapExcavateRequest;  //msgID:16118
		list[16119 - offSet]= createBoxCollectGotCollectRewardRequest;  //msgID:16119
		list[16120 - offSet]= createBoxCollectGotGlobalRewardRequest;  //msgID:16120
		list[16121 - offSet]= createBoxCollectOpenBoxRequest;  //msgID:16121
		list[16122 - offSet]= createBoxCollectOpenUIRequest;  //msgID:16122
		list[16123 - offSet]= createBoxCollectStartBoxCdRequest;  //msgID:16123
		list[16124 - offSet]= createOlympicJoinCampRequest;  //msgID:16124
		list[16125 - offSet]= createOlympicGotStageRewardRequest;  //msgID:16125
		list[16126 - offSet]= createOlympicBeUpBetRequest;  //msgID:16126
		list[16127 - offSet]= createOlympicGetGuessInfoRequest;  //msgID:16127
		list[16128 - offSet]= createOlympicGotGuessRewardRequest;  //msgID:16128
		list[16129 - offSet]= createPkGotRewardRequest;  //msgID:16129
		list[16130 - offSet]= createPkJoinRequest;  //msgID:16130
		list[16131 - offSet]= createBoxCollectBuyIncentiveRequest;  //msgID:16131
		list[16132 - offSet]= createFishingGainRequest;  //msgID:16132
		list[16133 - offSet]= createFishingGotCollectRewardRequest;  //msgID:16133
		list[16134 - offSet]= createFishingGotStageRewardRequest;  //msgID:16134
		list[16135 - offSet]= createFishingConvertRequest;  //msgID:16135
		list[16136 - offSet]= createSignInRequest;  //msgID:16136
		list[16137 - offSet]= createThrowBetDiceNewRequest;  //msgID:16137
		list[16138 - offSet]= createMonopolyNewConvertRequest;  //msgID:16138
		list[16139 - offSet]= createMonopolyNewExchangeRequest;  //msgID:16139
		// 16140 − 15812 = 328 = 329 − 1, the slot the bound above is sized for. With this line,
		// all 329 slots are assigned, so no index from 0 to 328 is left null.
		list[16140 - offSet]= createMonopolyNewGameOverRequest;  //msgID:16140
	}
	/// <summary>
	/// Declared first but registered at 15813, slot 1. Only the constructor's index expressions
	/// place a factory, so reordering these methods changes no mapping.
	/// </summary>
	private BaseData createAddLikeForFriendRequest()
	{
		return new AddLikeForFriendRequest();
	}

	/// <summary>
	/// Slot 6 (15818 − 15812). The Dlc skin purchase is a different request type at slot 93
	/// (15905), so the two factories are not interchangeable.
	/// </summary>
	private BaseData createBuyBuildingItemSkinRequest()
	{
		return new BuyBuildingItemSkinRequest();
	}

	/// <summary>
	/// Slot 9 (15821 − 15812), just before the plain shop-item factory at slot 10. Both return
	/// BaseData, so swapping their two constructor lines would compile and hand each ID the other's
	/// object.
	/// </summary>
	private BaseData createBuyShopItemArgsRequest()
	{
		return new BuyShopItemArgsRequest();
	}

	/// <summary>
	/// Slot 10 (15822 − 15812). Compare the daily-challenge shop factory at slot 7 (15819) and the
	/// exchange-shop factory at slot 20 (15832).
	/// </summary>
	private BaseData createBuyShopItemRequest()
	{
		return new BuyShopItemRequest();
	}

	/// <summary>
	/// Slot 13 (15825 − 15812). The multi-item variant is right after it at slot 14, and the Dlc
	/// variant is at slot 94 (15906).
	/// </summary>
	private BaseData createChangeBuildingItemSkinRequest()
	{
		return new ChangeBuildingItemSkinRequest();
	}

	/// <summary>
	/// Slot 15 (15827 − 15812). Like every factory here, it takes no argument and reads no field.
	/// Each invocation of its delegate therefore yields an independent object holding only what its
	/// own constructor sets.
	/// </summary>
	private BaseData createChangeTutorialIDRequest()
	{
		return new ChangeTutorialIDRequest();
	}

	/// <summary>
	/// Slot 17 (15829 − 15812). The branch and special building-task factories fill the
	/// neighbouring slots 16 and 18, and the Dlc building-task factory is at slot 95 (15907).
	/// </summary>
	private BaseData createCompleteBuildingTaskRequest()
	{
		return new CompleteBuildingTaskRequest();
	}

	/// <summary>
	/// Declared among the building methods but registered at 15820, slot 8, just ahead of the
	/// shop-item slots 9 and 10. ThrowDiceRequest is far off at slot 85 (15897).
	/// </summary>
	private BaseData createBuyDiceRequest()
	{
		return new BuyDiceRequest();
	}

	/// <summary>
	/// Slot 29 (15841 − 15812), between slots 28 and 30.
	/// </summary>
	private BaseData createGetFriendRecommendRequest()
	{
		return new GetFriendRecommendRequest();
	}

	/// <summary>
	/// This factory and the visit-data factory below fill slots 33 and 34 (15845, 15846), a stretch
	/// where declaration order matches slot order.
	/// </summary>
	private BaseData createGetPlayerFloorListRequest()
	{
		return new GetPlayerFloorListRequest();
	}

	private BaseData createGetPlayerVisitDataRequest()
	{
		return new GetPlayerVisitDataRequest();
	}

	/// <summary>
	/// Slot 40 (15852 − 15812), between HarvestCoinRequest at slot 39 and DeleteAllMailRequest at
	/// slot 41.
	/// </summary>
	private BaseData createManulBundleRequest()
	{
		return new ManulBundleRequest();
	}

	/// <summary>
	/// Slot 55 (15867 − 15812), inside the unbroken run of Receive factories from slot 52 (15864)
	/// through slot 62 (15874).
	/// </summary>
	private BaseData createReceiveDailyRewardRequest()
	{
		return new ReceiveDailyRewardRequest();
	}

	/// <summary>
	/// Slot 57 (15869 − 15812). The other donut factories sit at slots 21, 67 and 83 (15833, 15879,
	/// 15895), so related requests are spread across the ID range.
	/// </summary>
	private BaseData createReceiveDonutRewardRequest()
	{
		return new ReceiveDonutRewardRequest();
	}

	/// <summary>
	/// Slot 61 (15873 − 15812). ReceiveRewardTowerRequest at slot 60 (15872) is a separate type
	/// with a near-identical name, so an edit to either constructor line must check which type it
	/// references.
	/// </summary>
	private BaseData createReceiveTowerRewardRequest()
	{
		return new ReceiveTowerRewardRequest();
	}

	/// <summary>
	/// Slot 24 (15836 − 15812). MakeMonoplyPathRequest is a separate entry at slot 109 (15921).
	/// </summary>
	private BaseData createGeneratePathRequest()
	{
		return new GeneratePathRequest();
	}

	/// <summary>
	/// Slot 73 (15885 − 15812). The two tower-reward factories sit at slots 60 and 61, and the
	/// tower-ticket purchase at slot 11 (15823).
	/// </summary>
	private BaseData createResetCardTowerRequest()
	{
		return new ResetCardTowerRequest();
	}

	/// <summary>
	/// Slot 77 (15889 − 15812). UnLockRoleSkinRequest is at slot 89 (15901).
	/// </summary>
	private BaseData createSelectRoleSkinRequest()
	{
		return new SelectRoleSkinRequest();
	}

	/// <summary>
	/// Slot 84 (15896 − 15812), between StartMakeDonutRequest at slot 83 and ThrowDiceRequest at
	/// slot 85.
	/// </summary>
	private BaseData createStorePurchaseRequest()
	{
		return new StorePurchaseRequest();
	}

	/// <summary>
	/// Slot 89 (15901 − 15812). UnlockAdRequest, which follows at slot 90, is a different type
	/// despite the similar verb.
	/// </summary>
	private BaseData createUnLockRoleSkinRequest()
	{
		return new UnLockRoleSkinRequest();
	}

	/// <summary>
	/// Slot 85 (15897 − 15812). The bet-dice factories are separate entries at slots 108, 237 and
	/// 325 (15920, 16049, 16137), and each builds its own type.
	/// </summary>
	private BaseData createThrowDiceRequest()
	{
		return new ThrowDiceRequest();
	}

	/// <summary>
	/// Slot 74 (15886 − 15812). The refresh factory for the same task kind is at slot 113 (15925),
	/// and the reward factory at slot 56 (15868).
	/// </summary>
	private BaseData createResetDiaryDailyTaskRequest()
	{
		return new ResetDiaryDailyTaskRequest();
	}

	/// <summary>
	/// Slot 4 (15816 − 15812). GetInviteTaskRewardRequest is at slot 31 (15843).
	/// </summary>
	private BaseData createBeInvitedRequest()
	{
		return new BeInvitedRequest();
	}

	/// <summary>
	/// Slot 2 (15814 − 15812).
	/// </summary>
	private BaseData createAutoAddFbFriendsRequest()
	{
		return new AutoAddFbFriendsRequest();
	}

	/// <summary>
	/// Slot 66 (15878 − 15812). The other factories with Sub in their names are at slots 38 and 75
	/// (15850, 15887).
	/// </summary>
	private BaseData createRefSubStatusRequest()
	{
		return new RefSubStatusRequest();
	}

	private BaseData createGetSubRewardRequest()
	{
		return new GetSubRewardRequest();
	}

	/// <summary>
	/// Slot 18 (15830 − 15812), the last of the building-task slots 16 to 18.
	/// BuyAllBuildingItemPostRequest follows at slot 19.
	/// </summary>
	private BaseData createCompleteSpecialBuildingTaskRequest()
	{
		return new CompleteSpecialBuildingTaskRequest();
	}

	private BaseData createRestoreSubRequest()
	{
		return new RestoreSubRequest();
	}

	/// <summary>
	/// Slot 21 (15833 − 15812). Only the line at msgID 15833 ties this method to its ID, and the
	/// compiler reports a rename that misses it.
	/// </summary>
	private BaseData createFinishMakeDonutRightNowRequest()
	{
		return new FinishMakeDonutRightNowRequest();
	}

	/// <summary>
	/// Slot 83 (15895 − 15812), whereas FinishMakeDonutRightNowRequest is at slot 21, so the two
	/// are not adjacent in the array.
	/// </summary>
	private BaseData createStartMakeDonutRequest()
	{
		return new StartMakeDonutRequest();
	}

	/// <summary>
	/// Slot 67 (15879 − 15812).
	/// </summary>
	private BaseData createRefreshDonutInfoRequest()
	{
		return new RefreshDonutInfoRequest();
	}

	/// <summary>
	/// Slot 12 (15824 − 15812). PutOnWardrobeItemsRequest is at slot 48 (15860).
	/// </summary>
	private BaseData createBuyWardrobeItemsRequest()
	{
		return new BuyWardrobeItemsRequest();
	}

	/// <summary>
	/// Slot 32 (15844 − 15812).
	/// </summary>
	private BaseData createGetKiteInfoRequest()
	{
		return new GetKiteInfoRequest();
	}

	/// <summary>
	/// Slot 92 (15904 − 15812), the last entry before the Dlc factories begin at slot 93 (15905).
	/// </summary>
	private BaseData createWatchAdFinishRequest()
	{
		return new WatchAdFinishRequest();
	}

	private BaseData createPutOnWardrobeItemsRequest()
	{
		return new PutOnWardrobeItemsRequest();
	}

	/// <summary>
	/// This factory and the option factory below occupy slots 44 and 45 (15856, 15857). The
	/// special-reward factory at slot 46 completes the group.
	/// </summary>
	private BaseData createNpcInteractiveChooseActionRequest()
	{
		return new NpcInteractiveChooseActionRequest();
	}

	/// <summary>
	/// Slot 11 (15823 − 15812).
	/// </summary>
	private BaseData createBuyTowerTicketRequest()
	{
		return new BuyTowerTicketRequest();
	}

	/// <summary>
	/// Slot 60 (15872 − 15812). See slot 61 for the separate type with a near-identical name.
	/// </summary>
	private BaseData createReceiveRewardTowerRequest()
	{
		return new ReceiveRewardTowerRequest();
	}

	private BaseData createNpcInteractiveChooseOptionRequest()
	{
		return new NpcInteractiveChooseOptionRequest();
	}

	/// <summary>
	/// Slot 63 (15875 − 15812). RefGolfTaskRequest follows at slot 64.
	/// </summary>
	private BaseData createRefAdTaskRequest()
	{
		return new RefAdTaskRequest();
	}

	/// <summary>
	/// Slot 46 (15858 − 15812), closing the three-slot group that starts at slot 44.
	/// </summary>
	private BaseData createNpcInteractiveSpecialRewardRequest()
	{
		return new NpcInteractiveSpecialRewardRequest();
	}

	/// <summary>
	/// Slot 7 (15819 − 15812). ReceiveDailyChallengeLevelRewardRequest is at slot 99 (15911).
	/// </summary>
	private BaseData createBuyDailyChallengeShopItemRequest()
	{
		return new BuyDailyChallengeShopItemRequest();
	}

	/// <summary>
	/// Slot 23 (15835 − 15812).
	/// </summary>
	private BaseData createFuncBuyOperationsActivity1Request()
	{
		return new FuncBuyOperationsActivity1Request();
	}

	/// <summary>
	/// Slot 37 (15849 − 15812). ShakeRequest itself is at slot 80 (15892).
	/// </summary>
	private BaseData createGetShakeInfoRequest()
	{
		return new GetShakeInfoRequest();
	}

	private BaseData createShakeRequest()
	{
		return new ShakeRequest();
	}

	/// <summary>
	/// Slot 91 (15903 − 15812).
	/// </summary>
	private BaseData createUploadGeoRequest()
	{
		return new UploadGeoRequest();
	}

	/// <summary>
	/// The four radar factories declared here map to slots 35, 50, 51 and 49 (15847, 15862, 15863,
	/// 15861), so their declaration order differs from their slot order.
	/// </summary>
	private BaseData createGetRadarInfoRequest()
	{
		return new GetRadarInfoRequest();
	}

	private BaseData createRadarHelloRequest()
	{
		return new RadarHelloRequest();
	}

	private BaseData createRadarRequest()
	{
		return new RadarRequest();
	}

	private BaseData createRadarExchangeRequest()
	{
		return new RadarExchangeRequest();
	}

	/// <summary>
	/// Slot 0 (15812 − 15812), the first index. It is declared near the middle of the class, yet it
	/// is the factory the table starts with.
	/// </summary>
	private BaseData createAddFriendByUserIdRequest()
	{
		return new AddFriendByUserIdRequest();
	}

	/// <summary>
	/// Slot 31 (15843 − 15812).
	/// </summary>
	private BaseData createGetInviteTaskRewardRequest()
	{
		return new GetInviteTaskRewardRequest();
	}

	/// <summary>
	/// Slot 65 (15877 − 15812).
	/// </summary>
	private BaseData createRefIdfvRequest()
	{
		return new RefIdfvRequest();
	}

	/// <summary>
	/// Slot 36 (15848 − 15812). RateChapterRequest at slot 156 (15968) is a separate type.
	/// </summary>
	private BaseData createGetRateRewardRequest()
	{
		return new GetRateRewardRequest();
	}

	/// <summary>
	/// Slot 59 (15871 − 15812). ReceiveActivityReturnEncoreRequest is a different type at slot 150
	/// (15962).
	/// </summary>
	private BaseData createReceiveReturnRewardRequest()
	{
		return new ReceiveReturnRewardRequest();
	}

	/// <summary>
	/// Slot 56 (15868 − 15812).
	/// </summary>
	private BaseData createReceiveDiaryDailyTaskRewardRequest()
	{
		return new ReceiveDiaryDailyTaskRewardRequest();
	}

	/// <summary>
	/// Slot 70 (15882 − 15812).
	/// </summary>
	private BaseData createRefreshZoneOffTimeRequest()
	{
		return new RefreshZoneOffTimeRequest();
	}

	/// <summary>
	/// Slot 20 (15832 − 15812).
	/// </summary>
	private BaseData createExchangeShopExchangeRequest()
	{
		return new ExchangeShopExchangeRequest();
	}

	/// <summary>
	/// Slot 69 (15881 − 15812). GetAllPigRewardRequest at slot 230 (16042) builds a different type.
	/// </summary>
	private BaseData createRefreshPiggyRequest()
	{
		return new RefreshPiggyRequest();
	}

	/// <summary>
	/// Slot 90 (15902 − 15812).
	/// </summary>
	private BaseData createUnlockAdRequest()
	{
		return new UnlockAdRequest();
	}

	/// <summary>
	/// Slot 58 (15870 − 15812). ReceiveActivityLimitTimePassLevelRequest, with a similar name, is
	/// at slot 107 (15919).
	/// </summary>
	private BaseData createReceiveLimitTimePassLevelRewardRequest()
	{
		return new ReceiveLimitTimePassLevelRewardRequest();
	}

	/// <summary>
	/// Slot 25 (15837 − 15812).
	/// </summary>
	private BaseData createGetAnnounceRequest()
	{
		return new GetAnnounceRequest();
	}

	/// <summary>
	/// Slot 79 (15891 − 15812).
	/// </summary>
	private BaseData createSetExtraInfoRequest()
	{
		return new SetExtraInfoRequest();
	}

	/// <summary>
	/// The drifting-bottle factories declared from here map to slots 72, 76, 78 and 86 (15884,
	/// 15888, 15890, 15898). After one unrelated method comes the last of them, at slot 47 (15859).
	/// </summary>
	private BaseData createRemoveDriftingBottleRequest()
	{
		return new RemoveDriftingBottleRequest();
	}

	private BaseData createSalvageDriftingBottleRequest()
	{
		return new SalvageDriftingBottleRequest();
	}

	private BaseData createSendDriftingBottleMessageRequest()
	{
		return new SendDriftingBottleMessageRequest();
	}

	private BaseData createThrowDriftingBottleRequest()
	{
		return new ThrowDriftingBottleRequest();
	}

	/// <summary>
	/// Slot 28 (15840 − 15812).
	/// </summary>
	private BaseData createGetFbLinkRewardRequest()
	{
		return new GetFbLinkRewardRequest();
	}

	private BaseData createOpenDriftingBottleRequest()
	{
		return new OpenDriftingBottleRequest();
	}

	/// <summary>
	/// Slot 54 (15866 − 15812).
	/// </summary>
	private BaseData createReceiveBuildingItemSuitIncomeRequest()
	{
		return new ReceiveBuildingItemSuitIncomeRequest();
	}

	/// <summary>
	/// This factory and the refresh factory below fill the adjacent slots 87 and 88 (15899, 15900).
	/// </summary>
	private BaseData createTryAddFriendMomentsRequest()
	{
		return new TryAddFriendMomentsRequest();
	}

	private BaseData createTryRefreshFriendMomentsRequest()
	{
		return new TryRefreshFriendMomentsRequest();
	}

	/// <summary>
	/// Slot 16 (15828 − 15812).
	/// </summary>
	private BaseData createCompleteBuildingBranchTaskRequest()
	{
		return new CompleteBuildingBranchTaskRequest();
	}

	/// <summary>
	/// Slot 14 (15826 − 15812), directly after the single-item skin factory at slot 13.
	/// </summary>
	private BaseData createChangeMultiBuildingItemSkinRequest()
	{
		return new ChangeMultiBuildingItemSkinRequest();
	}

	/// <summary>
	/// Slot 62 (15874 − 15812), the last of the Receive run that starts at slot 52.
	/// </summary>
	private BaseData createReceiveWhatsnewRewardRequest()
	{
		return new ReceiveWhatsnewRewardRequest();
	}

	/// <summary>
	/// Slot 42 (15854 − 15812). SignInRequest is a separate type at slot 324 (16136).
	/// </summary>
	private BaseData createMonthSignRequest()
	{
		return new MonthSignRequest();
	}

	/// <summary>
	/// Slot 82 (15894 − 15812).
	/// </summary>
	private BaseData createSpinLotteryRequest()
	{
		return new SpinLotteryRequest();
	}

	/// <summary>
	/// Slot 39 (15851 − 15812).
	/// </summary>
	private BaseData createHarvestCoinRequest()
	{
		return new HarvestCoinRequest();
	}

	/// <summary>
	/// Slot 81 (15893 − 15812).
	/// </summary>
	private BaseData createShareFinishRequest()
	{
		return new ShareFinishRequest();
	}

	/// <summary>
	/// Slot 22 (15834 − 15812). The other fruit-slots factory is at slot 142 (15954).
	/// </summary>
	private BaseData createFruitSlotsLotteryDrawRequest()
	{
		return new FruitSlotsLotteryDrawRequest();
	}

	/// <summary>
	/// Slot 68 (15880 − 15812). ManualCloseFunEventRequest and RemoveCloseFunEventRequest are at
	/// slots 116 and 71 (15928, 15883).
	/// </summary>
	private BaseData createRefreshFunEventGroupRequest()
	{
		return new RefreshFunEventGroupRequest();
	}

	private BaseData createRemoveCloseFunEventRequest()
	{
		return new RemoveCloseFunEventRequest();
	}

	/// <summary>
	/// This factory and the refresh factory below fill slots 30 and 64 (15842, 15876).
	/// GetGolfLoopRewardRequest is at slot 145 (15957).
	/// </summary>
	private BaseData createGetGolfTaskRewardRequest()
	{
		return new GetGolfTaskRewardRequest();
	}

	private BaseData createRefGolfTaskRequest()
	{
		return new RefGolfTaskRequest();
	}

	/// <summary>
	/// The three Dlc factories declared here fill consecutive slots 93, 94 and 95 (15905 to 15907).
	/// UnlockDlcRequest and BuyDlcBuildingRequest are at slots 100 and 170 (15912, 15982).
	/// </summary>
	private BaseData createBuyDlcBuildingItemSkinRequest()
	{
		return new BuyDlcBuildingItemSkinRequest();
	}

	private BaseData createChangeDlcBuildingItemSkinRequest()
	{
		return new ChangeDlcBuildingItemSkinRequest();
	}

	private BaseData createCompleteDlcBuildingTaskRequest()
	{
		return new CompleteDlcBuildingTaskRequest();
	}

	/// <summary>
	/// Slot 19 (15831 − 15812). The one-item counterpart below sits at slot 26 (15838).
	/// </summary>
	private BaseData createBuyAllBuildingItemPostRequest()
	{
		return new BuyAllBuildingItemPostRequest();
	}

	private BaseData createBuyOneBuildingItemPostRequest()
	{
		return new BuyOneBuildingItemPostRequest();
	}

	/// <summary>
	/// Slot 96 (15908 − 15812). The score factory below is slot 27 (15839), and
	/// GetPVESubmitStageRewardRequest is slot 159 (15971).
	/// </summary>
	private BaseData createCommitPVESubmitPropRequest()
	{
		return new CommitPVESubmitPropRequest();
	}

	private BaseData createGetPVESubmitPropScoreRequest()
	{
		return new GetPVESubmitPropScoreRequest();
	}

	/// <summary>
	/// Slot 97 (15909 − 15812).
	/// </summary>
	private BaseData createStartGashaponRequest()
	{
		return new StartGashaponRequest();
	}

	/// <summary>
	/// Slot 99 (15911 − 15812).
	/// </summary>
	private BaseData createReceiveDailyChallengeLevelRewardRequest()
	{
		return new ReceiveDailyChallengeLevelRewardRequest();
	}

	/// <summary>
	/// Slot 100 (15912 − 15812).
	/// </summary>
	private BaseData createUnlockDlcRequest()
	{
		return new UnlockDlcRequest();
	}

	/// <summary>
	/// Slot 101 (15913 − 15812). The other FunctionBuilding factories are at slots 52, 111, 123 and
	/// 280 (15864, 15923, 15935, 16092).
	/// </summary>
	private BaseData createFunctionBuildingLevelUPRequest()
	{
		return new FunctionBuildingLevelUPRequest();
	}

	/// <summary>
	/// Slot 103 (15915 − 15812).
	/// </summary>
	private BaseData createCheckAddColorEggRequest()
	{
		return new CheckAddColorEggRequest();
	}

	/// <summary>
	/// The three camp factories declared here map to slots 104, 105 and 106 (15916 to 15918), in
	/// declaration order.
	/// </summary>
	private BaseData createCommitPVPCampItemRequest()
	{
		return new CommitPVPCampItemRequest();
	}

	private BaseData createGetPVPCampScoreRequest()
	{
		return new GetPVPCampScoreRequest();
	}

	private BaseData createJoinPVPCampRequest()
	{
		return new JoinPVPCampRequest();
	}

	/// <summary>
	/// Slot 107 (15919 − 15812).
	/// </summary>
	private BaseData createReceiveActivityLimitTimePassLevelRequest()
	{
		return new ReceiveActivityLimitTimePassLevelRequest();
	}

	/// <summary>
	/// Slot 108 (15920 − 15812). AutoThrowBetDiceRequest at slot 237 and ThrowBetDiceNewRequest at
	/// slot 325 are separate types with their own IDs.
	/// </summary>
	private BaseData createThrowBetDiceRequest()
	{
		return new ThrowBetDiceRequest();
	}

	/// <summary>
	/// Slot 109 (15921 − 15812). The other Monoply and Monopoly factories are at slots 166, 236,
	/// 326, 327 and 328.
	/// </summary>
	private BaseData createMakeMonoplyPathRequest()
	{
		return new MakeMonoplyPathRequest();
	}

	/// <summary>
	/// Slot 110 (15922 − 15812). ReceiveTriggerSlotRewardRequest is a separate type at slot 165
	/// (15977).
	/// </summary>
	private BaseData createTiggerSlotSpinRequest()
	{
		return new TiggerSlotSpinRequest();
	}

	/// <summary>
	/// Slot 112 (15924 − 15812).
	/// </summary>
	private BaseData createGetProsperityLvRewardRequest()
	{
		return new GetProsperityLvRewardRequest();
	}

	/// <summary>
	/// Slot 113 (15925 − 15812).
	/// </summary>
	private BaseData createRefreshDiaryDailyTaskRequest()
	{
		return new RefreshDiaryDailyTaskRequest();
	}

	/// <summary>
	/// Slot 114 (15926 − 15812).
	/// </summary>
	private BaseData createUnlockBuildingRequest()
	{
		return new UnlockBuildingRequest();
	}

	/// <summary>
	/// Slot 115 (15927 − 15812). The two buy-treasure factories are at slots 126 and 127 (15938,
	/// 15939).
	/// </summary>
	private BaseData createGetTreasureRewardRequest()
	{
		return new GetTreasureRewardRequest();
	}

	/// <summary>
	/// Slot 116 (15928 − 15812).
	/// </summary>
	private BaseData createManualCloseFunEventRequest()
	{
		return new ManualCloseFunEventRequest();
	}

	/// <summary>
	/// This factory and the start factory below fill slots 117 and 118 (15929, 15930).
	/// </summary>
	private BaseData createFinishBlackJackRequest()
	{
		return new FinishBlackJackRequest();
	}

	private BaseData createStartJackBlackRequest()
	{
		return new StartJackBlackRequest();
	}

	/// <summary>
	/// Slot 120 (15932 − 15812). ReceiveSmashEggGainRewardRequest is at slot 172 (15984).
	/// </summary>
	private BaseData createStartSmashEggRequest()
	{
		return new StartSmashEggRequest();
	}

	/// <summary>
	/// Slot 124 (15936 − 15812).
	/// </summary>
	private BaseData createGuessColorOnceRequest()
	{
		return new GuessColorOnceRequest();
	}

	/// <summary>
	/// Slot 125 (15937 − 15812). GetSolitairePointRewardRequest is at slot 160 (15972).
	/// </summary>
	private BaseData createBuyCardSolitairePropRequest()
	{
		return new BuyCardSolitairePropRequest();
	}

	/// <summary>
	/// This factory and the next fill slots 126 and 127 (15938, 15939), in declaration order.
	/// </summary>
	private BaseData createBuyAllTreasureRewardRequest()
	{
		return new BuyAllTreasureRewardRequest();
	}

	private BaseData createBuyTreasureRewardRequest()
	{
		return new BuyTreasureRewardRequest();
	}

	/// <summary>
	/// Slot 119 (15931 − 15812). The step factory below is slot 128 (15940), nine slots later.
	/// </summary>
	private BaseData createStartPlayDotsBoxesRequest()
	{
		return new StartPlayDotsBoxesRequest();
	}

	private BaseData createDotsBoxesStepRequest()
	{
		return new DotsBoxesStepRequest();
	}

	/// <summary>
	/// The five Golder factories declared here map to slots 129, 131, 132, 133 and 130 (15941,
	/// 15943, 15944, 15945, 15942). The last one declared is therefore the second of the group in
	/// the array.
	/// </summary>
	private BaseData createGolderFlowCompareRequest()
	{
		return new GolderFlowCompareRequest();
	}

	private BaseData createGolderFlowDropRequest()
	{
		return new GolderFlowDropRequest();
	}

	private BaseData createGolderFlowFollowRequest()
	{
		return new GolderFlowFollowRequest();
	}

	private BaseData createStartPlayGolderFlowRequest()
	{
		return new StartPlayGolderFlowRequest();
	}

	private BaseData createGolderFlowRewardCroupierRequest()
	{
		return new GolderFlowRewardCroupierRequest();
	}

	/// <summary>
	/// Slot 136 (15948 − 15812). The other pre-sale factories are at slots 146, 147 and 148 (15958
	/// to 15960).
	/// </summary>
	private BaseData createReceiveBuildItemPreSaleRewardRequest()
	{
		return new ReceiveBuildItemPreSaleRewardRequest();
	}

	/// <summary>
	/// Slot 138 (15950 − 15812).
	/// </summary>
	private BaseData createFuncUndoWildRequest()
	{
		return new FuncUndoWildRequest();
	}

	/// <summary>
	/// Slot 98 (15910 − 15812), declared here among much higher slots.
	/// </summary>
	private BaseData createClearMainStarSpinRequest()
	{
		return new ClearMainStarSpinRequest();
	}

	/// <summary>
	/// Slot 137 (15949 − 15812).
	/// </summary>
	private BaseData createCollectionAdventureItemRequest()
	{
		return new CollectionAdventureItemRequest();
	}

	/// <summary>
	/// Slot 139 (15951 − 15812).
	/// </summary>
	private BaseData createReceivePhasedAwardRequest()
	{
		return new ReceivePhasedAwardRequest();
	}

	/// <summary>
	/// Slot 140 (15952 − 15812). DeleteAllMailRequest is at slot 41 (15853).
	/// </summary>
	private BaseData createTakeAllMailRequest()
	{
		return new TakeAllMailRequest();
	}

	/// <summary>
	/// Slot 141 (15953 − 15812).
	/// </summary>
	private BaseData createGetMyselfMemoryRewardRequest()
	{
		return new GetMyselfMemoryRewardRequest();
	}

	/// <summary>
	/// Slot 142 (15954 − 15812).
	/// </summary>
	private BaseData createFruitSlotsGetSlotTimesRewardRequest()
	{
		return new FruitSlotsGetSlotTimesRewardRequest();
	}

	/// <summary>
	/// This factory and the exchange-star factory below fill slots 111 and 123 (15923, 15935).
	/// </summary>
	private BaseData createFunctionBuildingMergeRequest()
	{
		return new FunctionBuildingMergeRequest();
	}

	private BaseData createFunctionBuildingExchangeStarRequest()
	{
		return new FunctionBuildingExchangeStarRequest();
	}

	/// <summary>
	/// Slot 41 (15853 − 15812), declared far below its slot neighbours at 40 and 42.
	/// </summary>
	private BaseData createDeleteAllMailRequest()
	{
		return new DeleteAllMailRequest();
	}

	/// <summary>
	/// Slot 43 (15855 − 15812). The other PersonalAdventure factories are at slot 143 (15955) and
	/// at slots 276 to 279 (16088 to 16091).
	/// </summary>
	private BaseData createPersonalAdventureFurnitureLevelUpRequest()
	{
		return new PersonalAdventureFurnitureLevelUpRequest();
	}

	private BaseData createPersonalAdventureReceiveRewardRequest()
	{
		return new PersonalAdventureReceiveRewardRequest();
	}

	/// <summary>
	/// Slot 144 (15956 − 15812).
	/// </summary>
	private BaseData createReceiveConstellRewardRequest()
	{
		return new ReceiveConstellRewardRequest();
	}

	/// <summary>
	/// Slot 145 (15957 − 15812).
	/// </summary>
	private BaseData createGetGolfLoopRewardRequest()
	{
		return new GetGolfLoopRewardRequest();
	}

	/// <summary>
	/// The three pre-sale factories declared here map to consecutive slots 146, 147 and 148 (15958
	/// to 15960).
	/// </summary>
	private BaseData createReceiveBuildItemPreSaleScoreRewardRequest()
	{
		return new ReceiveBuildItemPreSaleScoreRewardRequest();
	}

	private BaseData createReceiveBuildItemPreSaleBuildRewardRequest()
	{
		return new ReceiveBuildItemPreSaleBuildRewardRequest();
	}

	private BaseData createReceiveBuildItemPreSaleBuyScoreRequest()
	{
		return new ReceiveBuildItemPreSaleBuyScoreRequest();
	}

	/// <summary>
	/// Slot 150 (15962 − 15812), one after CountryRefTypeRequest at slot 149, even though it is
	/// declared first.
	/// </summary>
	private BaseData createReceiveActivityReturnEncoreRequest()
	{
		return new ReceiveActivityReturnEncoreRequest();
	}

	private BaseData createCountryRefTypeRequest()
	{
		return new CountryRefTypeRequest();
	}

	/// <summary>
	/// Slot 151 (15963 − 15812).
	/// </summary>
	private BaseData createReceiveGiftPackNewTemplateRewardRequest()
	{
		return new ReceiveGiftPackNewTemplateRewardRequest();
	}

	/// <summary>
	/// The four PvpCollectExchange factories map to slots 152 to 155 (15964 to 15967), in
	/// declaration order.
	/// </summary>
	private BaseData createReceivePvpCollectExchangeBuyMaterialRequest()
	{
		return new ReceivePvpCollectExchangeBuyMaterialRequest();
	}

	private BaseData createReceivePvpCollectExchangeCookingRequest()
	{
		return new ReceivePvpCollectExchangeCookingRequest();
	}

	private BaseData createReceivePvpCollectExchangeGetInfosRequest()
	{
		return new ReceivePvpCollectExchangeGetInfosRequest();
	}

	private BaseData createReceivePvpCollectExchangeSelectCampRequest()
	{
		return new ReceivePvpCollectExchangeSelectCampRequest();
	}

	/// <summary>
	/// The rate, tag and urge chapter factories fill slots 156, 157 and 158 (15968 to 15970).
	/// </summary>
	private BaseData createRateChapterRequest()
	{
		return new RateChapterRequest();
	}

	private BaseData createTagChapterRequest()
	{
		return new TagChapterRequest();
	}

	private BaseData createUrgeChapterRequest()
	{
		return new UrgeChapterRequest();
	}

	/// <summary>
	/// Slot 159 (15971 − 15812).
	/// </summary>
	private BaseData createGetPVESubmitStageRewardRequest()
	{
		return new GetPVESubmitStageRewardRequest();
	}

	/// <summary>
	/// Slot 160 (15972 − 15812).
	/// </summary>
	private BaseData createGetSolitairePointRewardRequest()
	{
		return new GetSolitairePointRewardRequest();
	}

	/// <summary>
	/// These two puzzle factories fill slots 121 and 122 (15933, 15934), but the debris factory
	/// declared third is at slot 162 (15974).
	/// </summary>
	private BaseData createReceivePuzzleGameGainRewardRequest()
	{
		return new ReceivePuzzleGameGainRewardRequest();
	}

	private BaseData createReceivePuzzleGamePuzzlePictureRequest()
	{
		return new ReceivePuzzleGamePuzzlePictureRequest();
	}

	private BaseData createReceivePuzzleGameUnlockDebrisRequest()
	{
		return new ReceivePuzzleGameUnlockDebrisRequest();
	}

	/// <summary>
	/// Slot 163 (15975 − 15812).
	/// </summary>
	private BaseData createReceiveWinningStreakRankGainRewardRequest()
	{
		return new ReceiveWinningStreakRankGainRewardRequest();
	}

	/// <summary>
	/// Slot 164 (15976 − 15812).
	/// </summary>
	private BaseData createReceiveCloverSubRankGainScoreRewardRequest()
	{
		return new ReceiveCloverSubRankGainScoreRewardRequest();
	}

	/// <summary>
	/// Slot 165 (15977 − 15812).
	/// </summary>
	private BaseData createReceiveTriggerSlotRewardRequest()
	{
		return new ReceiveTriggerSlotRewardRequest();
	}

	/// <summary>
	/// Slot 166 (15978 − 15812).
	/// </summary>
	private BaseData createReceiveMonoplyRewardRequest()
	{
		return new ReceiveMonoplyRewardRequest();
	}

	/// <summary>
	/// The three tangram factories map to slots 167, 168 and 169 (15979 to 15981).
	/// </summary>
	private BaseData createReceiveTangramGameActivateDebrisRequest()
	{
		return new ReceiveTangramGameActivateDebrisRequest();
	}

	private BaseData createReceiveTangramGameGainRewardRequest()
	{
		return new ReceiveTangramGameGainRewardRequest();
	}

	private BaseData createReceiveTangramGamePuzzlePictureRequest()
	{
		return new ReceiveTangramGamePuzzlePictureRequest();
	}

	/// <summary>
	/// Slot 170 (15982 − 15812). UnlockDlcRequest is at slot 100.
	/// </summary>
	private BaseData createBuyDlcBuildingRequest()
	{
		return new BuyDlcBuildingRequest();
	}

	/// <summary>
	/// Slot 171 (15983 − 15812).
	/// </summary>
	private BaseData createReceiveFlopCardGainRewardRequest()
	{
		return new ReceiveFlopCardGainRewardRequest();
	}

	private BaseData createReceiveSmashEggGainRewardRequest()
	{
		return new ReceiveSmashEggGainRewardRequest();
	}

	/// <summary>
	/// Slot 173 (15985 − 15812).
	/// </summary>
	private BaseData createCancelResetSuperPrizeRequest()
	{
		return new CancelResetSuperPrizeRequest();
	}

	/// <summary>
	/// The ReceiveBattlePass factories without New or Pro in the name are spread out. Special box
	/// is slot 161 (15973), stage 174 (15986) and boat process 175 (15987), and the one-key factory
	/// declared later is slot 180 (15992).
	/// </summary>
	private BaseData createReceiveBattlePassGainSpecialBoxRewardRequest()
	{
		return new ReceiveBattlePassGainSpecialBoxRewardRequest();
	}

	private BaseData createReceiveBattlePassGainStageRewardRequest()
	{
		return new ReceiveBattlePassGainStageRewardRequest();
	}

	private BaseData createReceiveBattlePassSetUiBoatProcessRequest()
	{
		return new ReceiveBattlePassSetUiBoatProcessRequest();
	}

	/// <summary>
	/// These two LastWin factories fill slots 134 and 135 (15946, 15947).
	/// </summary>
	private BaseData createLastWinReceiveScoreRewardRequest()
	{
		return new LastWinReceiveScoreRewardRequest();
	}

	private BaseData createLastWinReceiveTaskRewardRequest()
	{
		return new LastWinReceiveTaskRewardRequest();
	}

	/// <summary>
	/// Slot 3 (15815 − 15812), declared far from the other low slots.
	/// </summary>
	private BaseData createAppleAuthCodeRequest()
	{
		return new AppleAuthCodeRequest();
	}

	/// <summary>
	/// Slot 5 (15817 − 15812).
	/// </summary>
	private BaseData createJoinFuncRequest()
	{
		return new JoinFuncRequest();
	}

	/// <summary>
	/// Slot 52 (15864 − 15812), the first slot of the Receive run that ends at slot 62.
	/// </summary>
	private BaseData createReceiveFunctionBuildingLevelUpRewardRequest()
	{
		return new ReceiveFunctionBuildingLevelUpRewardRequest();
	}

	/// <summary>
	/// The EmigratedCompetition factories fill slots 53, 102 and 193 (15865, 15914, 16005).
	/// </summary>
	private BaseData createReceiveEmigratedCompetitionGainRewardRequest()
	{
		return new ReceiveEmigratedCompetitionGainRewardRequest();
	}

	private BaseData createReceiveEmigratedCompetitionJoinActivityRequest()
	{
		return new ReceiveEmigratedCompetitionJoinActivityRequest();
	}

	/// <summary>
	/// The card record info and list factories occupy adjacent slots 176 and 177 (15988, 15989).
	/// </summary>
	private BaseData createGetCardRecordInfoRequest()
	{
		return new GetCardRecordInfoRequest();
	}

	private BaseData createGetCardRecordListRequest()
	{
		return new GetCardRecordListRequest();
	}

	/// <summary>
	/// The two calendar factories fill slots 179 and 181 (15991, 15993). The one-key battle-pass
	/// factory at slot 180 sits between them.
	/// </summary>
	private BaseData createReceiveActivityCalendarGiveLikeRequest()
	{
		return new ReceiveActivityCalendarGiveLikeRequest();
	}

	private BaseData createReceiveBattlePassOnekeyGainRewardRequest()
	{
		return new ReceiveBattlePassOnekeyGainRewardRequest();
	}

	private BaseData createReceiveActivityCalendarGetLikeNumRequest()
	{
		return new ReceiveActivityCalendarGetLikeNumRequest();
	}

	/// <summary>
	/// The anniversary score reward is slot 178 (15990) and the task score is slot 182 (15994). The
	/// refresh-task check is far later, at slot 271 (16083).
	/// </summary>
	private BaseData createReceiveAnniversaryScoreRewardRequest()
	{
		return new ReceiveAnniversaryScoreRewardRequest();
	}

	private BaseData createReceiveAnniversaryTaskScoreRequest()
	{
		return new ReceiveAnniversaryTaskScoreRequest();
	}

	/// <summary>
	/// The NewPveCommitProps factories map to slots 183 to 186 (15995 to 15998). The auto-commit
	/// one, declared later, maps to slot 192 (16004).
	/// </summary>
	private BaseData createReceiveNewPveCommitPropsGainLikabilityRewardRequest()
	{
		return new ReceiveNewPveCommitPropsGainLikabilityRewardRequest();
	}

	private BaseData createReceiveNewPveCommitPropsGainRankRewardRequest()
	{
		return new ReceiveNewPveCommitPropsGainRankRewardRequest();
	}

	private BaseData createReceiveNewPveCommitPropsJoinActivityRequest()
	{
		return new ReceiveNewPveCommitPropsJoinActivityRequest();
	}

	private BaseData createReceiveNewPveCommitPropsNextTurnRequest()
	{
		return new ReceiveNewPveCommitPropsNextTurnRequest();
	}

	/// <summary>
	/// Slot 187 (15999 − 15812), the slot just before 16000.
	/// </summary>
	private BaseData createShowDegradedGiftPackCompleteRequest()
	{
		return new ShowDegradedGiftPackCompleteRequest();
	}

	/// <summary>
	/// The four BoardGame factories declared here fill slots 188 to 191 (16000 to 16003). The
	/// level-reward one is at slot 194 (16006).
	/// </summary>
	private BaseData createBoardGameBuyHandCardRequest()
	{
		return new BoardGameBuyHandCardRequest();
	}

	private BaseData createBoardGameLuckSpinRequest()
	{
		return new BoardGameLuckSpinRequest();
	}

	private BaseData createBoardGameReceiveHandCardRequest()
	{
		return new BoardGameReceiveHandCardRequest();
	}

	private BaseData createBoardGameReduceHandCardCDRequest()
	{
		return new BoardGameReduceHandCardCDRequest();
	}

	/// <summary>
	/// Slot 192 (16004 − 15812).
	/// </summary>
	private BaseData createReceiveNewPveCommitPropsAutoCommitRequest()
	{
		return new ReceiveNewPveCommitPropsAutoCommitRequest();
	}

	private BaseData createReceiveEmigratedCompetitionNextTurnRequest()
	{
		return new ReceiveEmigratedCompetitionNextTurnRequest();
	}

	/// <summary>
	/// Slot 194 (16006 − 15812).
	/// </summary>
	private BaseData createBoardGameReceiveLevelRewardRequest()
	{
		return new BoardGameReceiveLevelRewardRequest();
	}

	/// <summary>
	/// The create, list, get, view, join and search community factories fill slots 195 to 200
	/// (16007 to 16012), in declaration order.
	/// </summary>
	private BaseData createCreateCommunityRequest()
	{
		return new CreateCommunityRequest();
	}

	private BaseData createGetCommunityListRequest()
	{
		return new GetCommunityListRequest();
	}

	private BaseData createGetCommunityRequest()
	{
		return new GetCommunityRequest();
	}

	private BaseData createViewCommunityRequest()
	{
		return new ViewCommunityRequest();
	}

	private BaseData createJoinCommunityRequest()
	{
		return new JoinCommunityRequest();
	}

	private BaseData createSearchCommunityRequest()
	{
		return new SearchCommunityRequest();
	}

	/// <summary>
	/// The AirBalloon stage and winning rewards fill slots 201 and 202 (16013, 16014).
	/// </summary>
	private BaseData createReceiveAirBalloonGainStageRewardRequest()
	{
		return new ReceiveAirBalloonGainStageRewardRequest();
	}

	private BaseData createReceiveAirBalloonGainWinningRewardRequest()
	{
		return new ReceiveAirBalloonGainWinningRewardRequest();
	}

	/// <summary>
	/// Slot 203 (16015 − 15812).
	/// </summary>
	private BaseData createDebrisExchangeShopBuyRequest()
	{
		return new DebrisExchangeShopBuyRequest();
	}

	/// <summary>
	/// The exit, kick and like factories fill slots 204, 205 and 206 (16016 to 16018). View-player
	/// and visit-home, below, are slots 211 and 212.
	/// </summary>
	private BaseData createExitCommunityRequest()
	{
		return new ExitCommunityRequest();
	}

	private BaseData createKickCommunityPlayerRequest()
	{
		return new KickCommunityPlayerRequest();
	}

	private BaseData createLikeCommunityHomeRequest()
	{
		return new LikeCommunityHomeRequest();
	}

	private BaseData createViewPlayerRequest()
	{
		return new ViewPlayerRequest();
	}

	private BaseData createVisitCommunityHomeRequest()
	{
		return new VisitCommunityHomeRequest();
	}

	/// <summary>
	/// Slot 213 (16025 − 15812).
	/// </summary>
	private BaseData createUpdateCommunityCommunityInfoRequest()
	{
		return new UpdateCommunityCommunityInfoRequest();
	}

	/// <summary>
	/// Help and the three send factories fill slots 207 to 210 (16019 to 16022).
	/// </summary>
	private BaseData createHelpCommunityPlayerRequest()
	{
		return new HelpCommunityPlayerRequest();
	}

	private BaseData createSendCommunityMsgRequest()
	{
		return new SendCommunityMsgRequest();
	}

	private BaseData createSendCommunityPlayerMsgRequest()
	{
		return new SendCommunityPlayerMsgRequest();
	}

	private BaseData createSendCommunityPlayerSysMsgRequest()
	{
		return new SendCommunityPlayerSysMsgRequest();
	}

	/// <summary>
	/// Slot 215 (16027 − 15812), one after RefreshBossKillInfoRequest at slot 214, although the two
	/// are declared in the opposite order.
	/// </summary>
	private BaseData createCommunityReceiveGiftRequest()
	{
		return new CommunityReceiveGiftRequest();
	}

	private BaseData createRefreshBossKillInfoRequest()
	{
		return new RefreshBossKillInfoRequest();
	}

	/// <summary>
	/// Help item, team treasure score, activity data and simple info map to slots 216, 218, 217 and
	/// 219 (16028, 16030, 16029, 16031).
	/// </summary>
	private BaseData createGetCommunityHelpItemRequest()
	{
		return new GetCommunityHelpItemRequest();
	}

	private BaseData createReceiveCommunityTeamTreasureScoreRewardRequest()
	{
		return new ReceiveCommunityTeamTreasureScoreRewardRequest();
	}

	private BaseData createGetCommunityActivityDataRequest()
	{
		return new GetCommunityActivityDataRequest();
	}

	private BaseData createGetCommunitySimpleInfoRequest()
	{
		return new GetCommunitySimpleInfoRequest();
	}

	/// <summary>
	/// The two EatChicken factories fill slots 220 and 221 (16032, 16033).
	/// </summary>
	private BaseData createReceiveEatChickenGainWarGameRewardRequest()
	{
		return new ReceiveEatChickenGainWarGameRewardRequest();
	}

	private BaseData createReceiveEatChickenStarWarGameRequest()
	{
		return new ReceiveEatChickenStarWarGameRequest();
	}

	/// <summary>
	/// The four card-collect factories map to slots 222 to 225 (16034 to 16037).
	/// </summary>
	private BaseData createOpenCardCollectCardPackRequest()
	{
		return new OpenCardCollectCardPackRequest();
	}

	private BaseData createReceivedCardCollectFinalRewardRequest()
	{
		return new ReceivedCardCollectFinalRewardRequest();
	}

	private BaseData createReceivedCardCollectTopicRewardRequest()
	{
		return new ReceivedCardCollectTopicRewardRequest();
	}

	private BaseData createLookOverCardTopicRequest()
	{
		return new LookOverCardTopicRequest();
	}

	/// <summary>
	/// The DIY collect factories fill slots 226 and 227, and the activity-task one fills slot 228
	/// (16038 to 16040).
	/// </summary>
	private BaseData createDIYCollectOpenGiftRequest()
	{
		return new DIYCollectOpenGiftRequest();
	}

	private BaseData createDIYCollectReceivedRewardRequest()
	{
		return new DIYCollectReceivedRewardRequest();
	}

	private BaseData createActivityTaskReceivedRewardRequest()
	{
		return new ActivityTaskReceivedRewardRequest();
	}

	/// <summary>
	/// Slot 229 (16041 − 15812). The factory without Single in its name is at slot 218 (16030).
	/// </summary>
	private BaseData createReceiveCommunityTeamTreasureScoreSingleRewardRequest()
	{
		return new ReceiveCommunityTeamTreasureScoreSingleRewardRequest();
	}

	/// <summary>
	/// Slot 230 (16042 − 15812).
	/// </summary>
	private BaseData createGetAllPigRewardRequest()
	{
		return new GetAllPigRewardRequest();
	}

	/// <summary>
	/// The five JewelMerge factories fill slots 231 to 235 (16043 to 16047), in declaration order.
	/// </summary>
	private BaseData createJewelMergeOpenSackRequest()
	{
		return new JewelMergeOpenSackRequest();
	}

	private BaseData createJewelMergeConversionRequest()
	{
		return new JewelMergeConversionRequest();
	}

	private BaseData createJewelMergeMargeRequest()
	{
		return new JewelMergeMargeRequest();
	}

	private BaseData createJewelMergeTakeOutJewelRequest()
	{
		return new JewelMergeTakeOutJewelRequest();
	}

	private BaseData createJewelMergeAutoMargeRequest()
	{
		return new JewelMergeAutoMargeRequest();
	}

	/// <summary>
	/// Slot 236 (16048 − 15812).
	/// </summary>
	private BaseData createMonoplyWalkJokerDiceRequest()
	{
		return new MonoplyWalkJokerDiceRequest();
	}

	/// <summary>
	/// Slot 237 (16049 − 15812).
	/// </summary>
	private BaseData createAutoThrowBetDiceRequest()
	{
		return new AutoThrowBetDiceRequest();
	}

	/// <summary>
	/// Slot 238 (16050 − 15812).
	/// </summary>
	private BaseData createPvpMultipleRankParticipationSubRankRequest()
	{
		return new PvpMultipleRankParticipationSubRankRequest();
	}

	/// <summary>
	/// Slot 239 (16051 − 15812).
	/// </summary>
	private BaseData createReceivePrerogativeRequest()
	{
		return new ReceivePrerogativeRequest();
	}

	/// <summary>
	/// The seven DreamFlorist factories fill slots 240 to 246 (16052 to 16058), in declaration
	/// order.
	/// </summary>
	private BaseData createDreamFloristCompleteOrderRequest()
	{
		return new DreamFloristCompleteOrderRequest();
	}

	private BaseData createDreamFloristHarvestRequest()
	{
		return new DreamFloristHarvestRequest();
	}

	private BaseData createDreamFloristOpenRequest()
	{
		return new DreamFloristOpenRequest();
	}

	private BaseData createDreamFloristPlantFlowerRequest()
	{
		return new DreamFloristPlantFlowerRequest();
	}

	private BaseData createDreamFloristReceivedRewardRequest()
	{
		return new DreamFloristReceivedRewardRequest();
	}

	private BaseData createDreamFloristRefreshOrderRequest()
	{
		return new DreamFloristRefreshOrderRequest();
	}

	private BaseData createDreamFloristUseWaterDropRequest()
	{
		return new DreamFloristUseWaterDropRequest();
	}

	/// <summary>
	/// The DinnerPartyMerge factories declared from here map to slots 248 to 253 (16060 to 16065).
	/// The checkerboard one, declared last, maps to slot 247 (16059).
	/// </summary>
	private BaseData createDinnerPartyMergeAutoMargeRequest()
	{
		return new DinnerPartyMergeAutoMargeRequest();
	}

	private BaseData createDinnerPartyMergeConversionRequest()
	{
		return new DinnerPartyMergeConversionRequest();
	}

	private BaseData createDinnerPartyMergeMargeRequest()
	{
		return new DinnerPartyMergeMargeRequest();
	}

	private BaseData createDinnerPartyMergeOpenSackRequest()
	{
		return new DinnerPartyMergeOpenSackRequest();
	}

	private BaseData createDinnerPartyMergeTakeOutJewelRequest()
	{
		return new DinnerPartyMergeTakeOutJewelRequest();
	}

	private BaseData createDinnerPartyMergeGetScoreRewardRequest()
	{
		return new DinnerPartyMergeGetScoreRewardRequest();
	}

	private BaseData createDinnerPartyMergeCheckCheckerboardRequest()
	{
		return new DinnerPartyMergeCheckCheckerboardRequest();
	}

	/// <summary>
	/// This factory and the daily-task reward factory below take slots 254 and 255 (16066, 16067).
	/// </summary>
	private BaseData createAdventureFindOnItemRequest()
	{
		return new AdventureFindOnItemRequest();
	}

	private BaseData createAdventureDailyTaskGotRewardRequest()
	{
		return new AdventureDailyTaskGotRewardRequest();
	}

	/// <summary>
	/// The ThreeClear factories are split: level close is 256 and node reward 257 (16068, 16069),
	/// buy energy 261 (16073) and refresh hp 263 (16075). The escape factories at 258 to 260 sit
	/// between them.
	/// </summary>
	private BaseData createThreeClearLevelCloseRequest()
	{
		return new ThreeClearLevelCloseRequest();
	}

	private BaseData createThreeClearGotNodeRewardRequest()
	{
		return new ThreeClearGotNodeRewardRequest();
	}

	private BaseData createEscapeGotRewardRequest()
	{
		return new EscapeGotRewardRequest();
	}

	private BaseData createEscapeJoinActivityRequest()
	{
		return new EscapeJoinActivityRequest();
	}

	private BaseData createEscapeLevelResultRequest()
	{
		return new EscapeLevelResultRequest();
	}

	private BaseData createThreeClearBuyEnergyRequest()
	{
		return new ThreeClearBuyEnergyRequest();
	}

	/// <summary>
	/// Slot 262 (16074 − 15812).
	/// </summary>
	private BaseData createNewTowerJoinRequest()
	{
		return new NewTowerJoinRequest();
	}

	private BaseData createThreeClearRefreshHpRequest()
	{
		return new ThreeClearRefreshHpRequest();
	}

	/// <summary>
	/// This factory and the loop-reward factory below take slots 264 and 265 (16076, 16077).
	/// </summary>
	private BaseData createActivityBattlePassGotRewardRequest()
	{
		return new ActivityBattlePassGotRewardRequest();
	}

	private BaseData createActivityBattlePassGotLoopRewardRequest()
	{
		return new ActivityBattlePassGotLoopRewardRequest();
	}

	/// <summary>
	/// Slot 266 (16078 − 15812).
	/// </summary>
	private BaseData createBingoLotteryMachineRequest()
	{
		return new BingoLotteryMachineRequest();
	}

	/// <summary>
	/// The MiniGame factories map to slots 267 to 270 (16079 to 16082), and the enter-level one
	/// maps to slot 275 (16087).
	/// </summary>
	private BaseData createMiniGameGotNodeRewardRequest()
	{
		return new MiniGameGotNodeRewardRequest();
	}

	private BaseData createMiniGameLevelCloseRequest()
	{
		return new MiniGameLevelCloseRequest();
	}

	private BaseData createMiniGameRefreshHpRequest()
	{
		return new MiniGameRefreshHpRequest();
	}

	private BaseData createMiniGameBuyEnergyRequest()
	{
		return new MiniGameBuyEnergyRequest();
	}

	/// <summary>
	/// Slot 271 (16083 − 15812).
	/// </summary>
	private BaseData createReceiveAnniversaryCheckRefreshTaskRequest()
	{
		return new ReceiveAnniversaryCheckRefreshTaskRequest();
	}

	/// <summary>
	/// This factory and the reward factory below take slots 272 and 273 (16084, 16085).
	/// </summary>
	private BaseData createExcavateRewardExcavateRequest()
	{
		return new ExcavateRewardExcavateRequest();
	}

	private BaseData createExcavateRewardGotRewardRequest()
	{
		return new ExcavateRewardGotRewardRequest();
	}

	/// <summary>
	/// Slot 274 (16086 − 15812).
	/// </summary>
	private BaseData createPeriodicGiftResetGiftRequest()
	{
		return new PeriodicGiftResetGiftRequest();
	}

	/// <summary>
	/// Slot 275 (16087 − 15812).
	/// </summary>
	private BaseData createMiniGameEnterLevelRequest()
	{
		return new MiniGameEnterLevelRequest();
	}

	/// <summary>
	/// This factory and the three resident-task factories below take slots 276 to 279 (16088 to
	/// 16091).
	/// </summary>
	private BaseData createPersonalAdventureCurrencyConversionRequest()
	{
		return new PersonalAdventureCurrencyConversionRequest();
	}

	private BaseData createPersonalAdventureResidentTaskAccelerateRequest()
	{
		return new PersonalAdventureResidentTaskAccelerateRequest();
	}

	private BaseData createPersonalAdventureResidentTaskGotRewardRequest()
	{
		return new PersonalAdventureResidentTaskGotRewardRequest();
	}

	private BaseData createPersonalAdventureResidentTaskStartRequest()
	{
		return new PersonalAdventureResidentTaskStartRequest();
	}

	/// <summary>
	/// Slot 280 (16092 − 15812).
	/// </summary>
	private BaseData createFunctionBuildingLteCompensateRequest()
	{
		return new FunctionBuildingLteCompensateRequest();
	}

	/// <summary>
	/// DicePk level end and start game fill slots 281 and 282 (16093, 16094).
	/// </summary>
	private BaseData createDicePkLevelEndRequest()
	{
		return new DicePkLevelEndRequest();
	}

	private BaseData createDicePkStartGameRequest()
	{
		return new DicePkStartGameRequest();
	}

	/// <summary>
	/// Slot 283 (16095 − 15812).
	/// </summary>
	private BaseData createActivityBoxOpenBoxRequest()
	{
		return new ActivityBoxOpenBoxRequest();
	}

	/// <summary>
	/// This factory and the use-prop factory below take slots 284 and 285 (16096, 16097).
	/// </summary>
	private BaseData createExcavateMazeExcavateRequest()
	{
		return new ExcavateMazeExcavateRequest();
	}

	private BaseData createExcavateMazeUsePropRequest()
	{
		return new ExcavateMazeUsePropRequest();
	}

	/// <summary>
	/// The New battle-pass factories fill slots 286 to 289 (16098 to 16101). They parallel in name
	/// the four at slots 161, 174, 175 and 180.
	/// </summary>
	private BaseData createReceiveBattlePassNewGainSpecialBoxRewardRequest()
	{
		return new ReceiveBattlePassNewGainSpecialBoxRewardRequest();
	}

	private BaseData createReceiveBattlePassNewGainStageRewardRequest()
	{
		return new ReceiveBattlePassNewGainStageRewardRequest();
	}

	private BaseData createReceiveBattlePassNewOnekeyGainRewardRequest()
	{
		return new ReceiveBattlePassNewOnekeyGainRewardRequest();
	}

	private BaseData createReceiveBattlePassNewSetUiBoatProcessRequest()
	{
		return new ReceiveBattlePassNewSetUiBoatProcessRequest();
	}

	/// <summary>
	/// Slot 290 (16102 − 15812).
	/// </summary>
	private BaseData createMainLevelCollectMakeRequest()
	{
		return new MainLevelCollectMakeRequest();
	}

	/// <summary>
	/// The four GridTask factories fill slots 291 to 294 (16103 to 16106).
	/// </summary>
	private BaseData createGridTaskFinishRewardRequest()
	{
		return new GridTaskFinishRewardRequest();
	}

	private BaseData createGridTaskGiftRewardRequest()
	{
		return new GridTaskGiftRewardRequest();
	}

	private BaseData createGridTaskScoreRewardRequest()
	{
		return new GridTaskScoreRewardRequest();
	}

	private BaseData createGridTaskSupplementRequest()
	{
		return new GridTaskSupplementRequest();
	}

	/// <summary>
	/// This factory and the unlock-room factory below take slots 295 and 296 (16107, 16108).
	/// </summary>
	private BaseData createNewTownGotRewardRequest()
	{
		return new NewTownGotRewardRequest();
	}

	private BaseData createNewTownUnlockRoomRequest()
	{
		return new NewTownUnlockRoomRequest();
	}

	/// <summary>
	/// The Pro battle-pass factories fill slots 297 to 300 (16109 to 16112).
	/// </summary>
	private BaseData createReceiveBattlePassProGainSpecialBoxRewardRequest()
	{
		return new ReceiveBattlePassProGainSpecialBoxRewardRequest();
	}

	private BaseData createReceiveBattlePassProGainStageRewardRequest()
	{
		return new ReceiveBattlePassProGainStageRewardRequest();
	}

	private BaseData createReceiveBattlePassProOneKeyGainRewardRequest()
	{
		return new ReceiveBattlePassProOneKeyGainRewardRequest();
	}

	private BaseData createReceiveBattlePassProSetUiBoatProcessRequest()
	{
		return new ReceiveBattlePassProSetUiBoatProcessRequest();
	}

	/// <summary>
	/// The five ForestAdventure factories map to slots 301 to 305 (16113 to 16117).
	/// </summary>
	private BaseData createForestAdventureResurrectionRequest()
	{
		return new ForestAdventureResurrectionRequest();
	}

	private BaseData createForestAdventureSelectCardRequest()
	{
		return new ForestAdventureSelectCardRequest();
	}

	private BaseData createForestAdventureExitRequest()
	{
		return new ForestAdventureExitRequest();
	}

	private BaseData createForestAdventureStartRequest()
	{
		return new ForestAdventureStartRequest();
	}

	private BaseData createForestAdventureVoluntaryWithdrawalRequest()
	{
		return new ForestAdventureVoluntaryWithdrawalRequest();
	}

	/// <summary>
	/// Slot 306 (16118 − 15812).
	/// </summary>
	private BaseData createExcavateMapExcavateRequest()
	{
		return new ExcavateMapExcavateRequest();
	}

	/// <summary>
	/// The five BoxCollect factories declared here fill slots 307 to 311 (16119 to 16123). The
	/// incentive one, declared later, is slot 319 (16131).
	/// </summary>
	private BaseData createBoxCollectGotCollectRewardRequest()
	{
		return new BoxCollectGotCollectRewardRequest();
	}

	private BaseData createBoxCollectGotGlobalRewardRequest()
	{
		return new BoxCollectGotGlobalRewardRequest();
	}

	private BaseData createBoxCollectOpenBoxRequest()
	{
		return new BoxCollectOpenBoxRequest();
	}

	private BaseData createBoxCollectOpenUIRequest()
	{
		return new BoxCollectOpenUIRequest();
	}

	private BaseData createBoxCollectStartBoxCdRequest()
	{
		return new BoxCollectStartBoxCdRequest();
	}

	/// <summary>
	/// The five Olympic factories fill slots 312 to 316 (16124 to 16128).
	/// </summary>
	private BaseData createOlympicJoinCampRequest()
	{
		return new OlympicJoinCampRequest();
	}

	private BaseData createOlympicGotStageRewardRequest()
	{
		return new OlympicGotStageRewardRequest();
	}

	private BaseData createOlympicBeUpBetRequest()
	{
		return new OlympicBeUpBetRequest();
	}

	private BaseData createOlympicGetGuessInfoRequest()
	{
		return new OlympicGetGuessInfoRequest();
	}

	private BaseData createOlympicGotGuessRewardRequest()
	{
		return new OlympicGotGuessRewardRequest();
	}

	/// <summary>
	/// The Pk reward and join factories fill slots 317 and 318 (16129, 16130).
	/// </summary>
	private BaseData createPkGotRewardRequest()
	{
		return new PkGotRewardRequest();
	}

	private BaseData createPkJoinRequest()
	{
		return new PkJoinRequest();
	}

	/// <summary>
	/// Slot 319 (16131 − 15812).
	/// </summary>
	private BaseData createBoxCollectBuyIncentiveRequest()
	{
		return new BoxCollectBuyIncentiveRequest();
	}

	/// <summary>
	/// The four Fishing factories fill slots 320 to 323 (16132 to 16135).
	/// </summary>
	private BaseData createFishingGainRequest()
	{
		return new FishingGainRequest();
	}

	private BaseData createFishingGotCollectRewardRequest()
	{
		return new FishingGotCollectRewardRequest();
	}

	private BaseData createFishingGotStageRewardRequest()
	{
		return new FishingGotStageRewardRequest();
	}

	private BaseData createFishingConvertRequest()
	{
		return new FishingConvertRequest();
	}

	/// <summary>
	/// Slot 324 (16136 − 15812).
	/// </summary>
	private BaseData createSignInRequest()
	{
		return new SignInRequest();
	}

	/// <summary>
	/// Slot 325 (16137 − 15812).
	/// </summary>
	private BaseData createThrowBetDiceNewRequest()
	{
		return new ThrowBetDiceNewRequest();
	}

	/// <summary>
	/// The MonopolyNew convert and exchange factories fill slots 326 and 327 (16138, 16139).
	/// </summary>
	private BaseData createMonopolyNewConvertRequest()
	{
		return new MonopolyNewConvertRequest();
	}

	private BaseData createMonopolyNewExchangeRequest()
	{
		return new MonopolyNewExchangeRequest();
	}

	/// <summary>
	/// Slot 328 (16140 − 15812), the final index of the 329-slot array. A factory registered after
	/// this one needs a larger bound in the constructor's array allocation.
	/// </summary>
	private BaseData createMonopolyNewGameOverRequest()
	{
		return new MonopolyNewGameOverRequest();
	}
}
