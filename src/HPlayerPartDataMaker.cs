/*
 * Registers a factory for each character part-data protocol type, so that these objects can be
 * created from a numeric slot instead of by naming the class. The constructor sets the inherited
 * offSet to 13110. It then fills the inherited list array with 130 delegates, slots 0 through 129,
 * each pointing at one private method below. Each of those methods only constructs and returns a
 * new instance of one concrete BaseData subtype, so each call yields a distinct object. How offSet
 * and list are consumed is left to DataMaker; this class only fills them, once, when it is
 * constructed.
 */
using ShineEngine;

/// <summary>
/// 角色分模块数据协议构造
/// </summary>
public class HPlayerPartDataMaker:DataMaker
{
	/// <summary>
	/// All table setup happens here, so a maker is ready as soon as it is constructed; nothing else
	/// in this class writes to offSet or list afterwards.
	/// </summary>
	public HPlayerPartDataMaker()
	{
		// offSet is not declared in this class, so it is a member of the base DataMaker. The value
		// 13110 is stored as is and is not read anywhere else in this file.
		offSet=13110;
		// The length must equal the highest assigned index plus one. Indices 0 to 129 are each
		// filled exactly once below, so no slot is left null. Assigning list[130] without
		// enlarging this array would throw IndexOutOfRangeException at construction.
		// Func<BaseData> lets one array hold factories for many different subtypes, because each
		// method returns its concrete object typed as BaseData.
		list=new System.Func<BaseData>[130];
		// The trailing path comments on these assignments are only labels. The type a slot
		// produces is decided by the method group assigned to it.
		list[0]=createBuildingPartData;//Part/Building
		list[1]=createBundlePartData;//Part/Bundle
		list[2]=createCardTowerPartData;//Part/CardTower
		list[3]=createDailyRewardPartData;//Part/DailyReward
		list[4]=createDonutPartData;//Part/Donut
		list[5]=createHAchievementPartData;//Part/HAchievement
		list[6]=createHActivityPartData;//Part/HActivity
		// Example: invoking list[7]() runs createHBagPartData and returns a new HBagPartData.
		// Invoking it twice gives two separate objects, because the method executes new on every
		// call.
		list[7]=createHBagPartData;//Part/HBag
		list[8]=createHCharacterPartData;//Part/HCharacter
		list[9]=createHFriendPartData;//Part/HFriend
		list[10]=createHFuncPartData;//Part/HFunc
		list[11]=createHGuidePartData;//Part/HGuide
		list[12]=createHMailPartData;//Part/HMail
		list[13]=createHQuestPartData;//Part/HQuest
		list[14]=createHRolePartData;//Part/HRole
		list[15]=createHScenePartData;//Part/HScene
		list[16]=createHSocialPartData;//Part/HSocial
		list[17]=createHSystemPartData;//Part/HSystem
		list[18]=createHUnionPartData;//Part/HUnion
		list[19]=createPiggyPartData;//Part/Piggy
		list[20]=createStorePartData;//Part/Store
		list[21]=createSubscribePartData;//Part/Subscribe
		list[22]=createKitePartData;//Part/kite
		list[23]=createTowerPartData;//Part/tower
		list[24]=createAdvertisePartData;//Part/Advertise
		list[25]=createDailyChallengePartData;//Part/DailyChallenge
		list[26]=createOperationsActivity1PartData;//Part/OperationsActivity1
		list[27]=createShakePartData;//Part/Shake
		list[28]=createRadarPartData;//Part/Radar
		list[29]=createPeachPartData;//Part/Peach
		list[30]=createDiaryDailyTaskPartData;//Part/DiaryDailyTask
		list[31]=createBattlePassSeasonPartData;//Part/BattlePassSeason
		list[32]=createLimitTimePassLevelPartData;//Part/limitTimePassLevel
		list[33]=createCollectExchangePartData;//Part/CollectExchange
		list[34]=createWhatsnewPartData;//Part/Whatsnew
		list[35]=createDriftingBottlePartData;//Part/DriftingBottle
		list[36]=createBuildingItemSuitIncomePartData;//Part/BuildingItemSuitIncome
		list[37]=createFriendMomentsPartData;//Part/FriendMoments
		list[38]=createBuildingGroupSkinPartData;//Part/BuildingGroupSkin
		list[39]=createMonthSignPartData;//Part/MonthSign
		list[40]=createLuckSpinPartData;//Part/LuckSpin
		list[41]=createMillionairePartData;//Part/Millionaire
		list[42]=createWardrobePartData;//Part/Wardrobe
		list[43]=createNpcInteractivePartData;//Part/NpcInteractive
		list[44]=createFruitSlotsPartData;//Part/FruitSlots
		list[45]=createFunEventGroupPartData;//Part/FunEventGroup
		list[46]=createGolfPartData;//Part/Golf
		list[47]=createDlcPartData;//Part/Dlc
		list[48]=createPVESubmitPropPartData;//Part/PVESubmitProp
		list[49]=createGashaponPartData;//Part/Gashapon
		list[50]=createGSubsectionRankPartData;//Part/GSubsectionRank
		list[51]=createFunctionBuildingLevelUPPartData;//Part/FunctionBuildingLevelUP
		list[52]=createVipLevelPartData;//Part/VipLevel
		list[53]=createNpcBranchPartData;//Part/NpcBranch
		list[54]=createPvpCampPartData;//Part/PvpCamp
		list[55]=createActivityLimitTimePassLevelPartData;//Part/ActivityLimitTimePassLevel
		// Slot 56 builds MonoplyPartData. Slot 129, at the end of this table, builds the separate
		// type MonopolyNewPartData even though its trailing label reads the same, so the two
		// indices are not interchangeable.
		list[56]=createMonoplyPartData;//Part/Monoply
		list[57]=createTiggerSlotsPartData;//Part/TiggerSlots
		list[58]=createTreasureHuntPartData;//Part/TreasureHunt
		list[59]=createNewTowerPartData;//Part/NewTower
		list[60]=createBlackJackPartData;//Part/BlackJack
		list[61]=createCardSolitairePartData;//Part/CardSolitaire
		list[62]=createSmashEggPartData;//Part/SmashEgg
		list[63]=createGuessColorPartData;//Part/GuessColor
		list[64]=createTreasureHunt2PartData;//Part/TreasureHunt2
		list[65]=createDotsBoxesPartData;//Part/DotsBoxes
		list[66]=createGoldenFlowerPartData;//Part/GoldenFlower
		list[67]=createLastWinPartData;//Part/LastWin
		list[68]=createBuildItemPreSalePartData;//Part/BuildItemPreSale
		list[69]=createAdventurePartData;//Part/Adventure
		list[70]=createPhasedAwardPartData;//Part/PhasedAward
		list[71]=createPersonalAdventurePartData;//Part/PersonalAdventure
		list[72]=createConstellChallengePartData;//Part/ConstellChallenge
		list[73]=createGiftPackNewTemplatePartData;//Part/GiftPackNewTemplate
		list[74]=createActivityReturnEncorePartData;//Part/ActivityReturnEncore
		list[75]=createPvpCollectExchangePartData;//Part/PvpCollectExchange
		list[76]=createFlopCardsPartData;//Part/FlopCards
		list[77]=createPuzzleGamePartData;//Part/PuzzleGame
		list[78]=createWinningStreakRankPartData;//Part/WinningStreakRank
		list[79]=createBeatBossPartData;//Part/BeatBoss
		list[80]=createTangramGamePartData;//Part/TangramGame
		list[81]=createEmigratedCompetitionPartData;//Part/EmigratedCompetition
		list[82]=createDecoratePartData;//Part/Decorate
		list[83]=createOtherPartData;//Part/Other
		list[84]=createAnniversaryPartData;//Part/Anniversary
		list[85]=createNewPveCommitPropsPartData;//Part/NewPveCommitProps
		list[86]=createDinnerPartyPartData;//Part/DinnerParty
		list[87]=createDegradedGiftPackPartData;//Part/DegradedGiftPack
		list[88]=createBoardGamePartData;//Part/BoardGame
		list[89]=createAirBalloonPartData;//Part/AirBalloon
		list[90]=createCommunityPartData;//Part/Community
		list[91]=createDebrisExchangeShopPartData;//Part/DebrisExchangeShop
		list[92]=createEatChickenPartData;//Part/EatChicken
		list[93]=createCardCollectPartData;//Part/CardCollect
		list[94]=createDIYCollectPartData;//Part/DIYCollect
		list[95]=createActivityTaskPartData;//Part/ActivityTask
		list[96]=createJewelMergePartData;//Part/JewelMerge
		list[97]=createPvpMultipleRankPartData;//Part/PvpMultipleRank
		list[98]=createDreamFloristPartData;//Part/DreamFlorist
		list[99]=createPrerogativePartData;//Part/Prerogative
		list[100]=createDinnerPartyMergePartData;//Part/DinnerPartyMerge
		list[101]=createThreeClearPartData;//Part/ThreeClear
		list[102]=createEscapePartData;//Part/Escape
		list[103]=createActivityBattlePassPartData;//Part/ActivityBattlePass
		list[104]=createBingoPartData;//Part/BingoPart
		list[105]=createMiniGamePartData;//Part/MiniGamePart
		list[106]=createExcavateRewardPartData;//Part/ExcavateRewardPart
		list[107]=createPeriodicGiftPartData;//Part/PeriodicGift
		list[108]=createDicePKPartData;//Part/DicePK
		list[109]=createActivityBoxPartData;//Part/ActivityBox
		list[110]=createExcavateMazePartData;//Part/ExcavateMaze
		list[111]=createBattlePassNewSeasonPartData;//Part/BattlePassNewSeason
		list[112]=createMainLevelCollectPartData;//Part/MainLevelCollect
		list[113]=createSubGamePartData;//Part/SubGamePart
		// Slot 114 produces GridTaskPartData, whatever the label beside it reads; only the
		// assigned method decides the type.
		list[114]=createGridTaskPartData;//Part/PersonalTask
		list[115]=createPigSavingPotPartData;//PigSavingPotPartData
		list[116]=createNewTownPartData;//NewTownPartData
		list[117]=createBattlePassProPartData;//Part/BattlePassPro
		list[118]=createForestAdventurePartData;//Part/ForestAdventure
		list[119]=createWinningCardPartData;//Part/WinningCard
		list[120]=createMultiCorePartData;//Part/MultiCore
		list[121]=createExcavateMapPartData;//Part/ExcavateMapPart
		list[122]=createBoxCollectPartData;//Part/BoxCollect
		list[123]=createOlympicPartData;//Part/OlympicActivity
		list[124]=createPkPartData;//Part/PKPart
		list[125]=createBuffActivityPartData;//Part/BuffActivity
		list[126]=createContinuousLevelPartData;//Part/ContinuousLevel
		list[127]=createFishingPartData;//Part/FishingPart
		list[128]=createSignInPartData;//Part/SignIn
		// Index 129 is the last slot, which is why the array length above is 130. Appending a part
		// type after it needs both a new assignment here and a larger allocation above.
		list[129]=createMonopolyNewPartData;//Part/Monoply
	}
	
	/// <summary>
	/// Declaration order of these factories does not follow slot order: this first method backs
	/// slot 20, not slot 0. Reordering methods has no effect on the table. Renumbering the
	/// assignments in the constructor changes which type each index yields.
	/// </summary>
	private BaseData createStorePartData()
	{
		// Each factory takes no arguments and reads no state. The returned object holds only what
		// its own constructor sets, so any further state must be set after it is returned.
		return new StorePartData();
	}
	/// <summary>
	/// These factories are private, so code outside this class reaches them only through the
	/// delegates the constructor stores in list.
	/// </summary>
	private BaseData createHUnionPartData()
	{
		return new HUnionPartData();
	}
	private BaseData createHActivityPartData()
	{
		return new HActivityPartData();
	}
	private BaseData createHScenePartData()
	{
		return new HScenePartData();
	}
	private BaseData createCardTowerPartData()
	{
		return new CardTowerPartData();
	}
	private BaseData createHSocialPartData()
	{
		return new HSocialPartData();
	}
	private BaseData createHFriendPartData()
	{
		return new HFriendPartData();
	}
	private BaseData createPiggyPartData()
	{
		return new PiggyPartData();
	}
	private BaseData createHCharacterPartData()
	{
		return new HCharacterPartData();
	}
	private BaseData createHRolePartData()
	{
		return new HRolePartData();
	}
	private BaseData createDonutPartData()
	{
		return new DonutPartData();
	}
	private BaseData createHAchievementPartData()
	{
		return new HAchievementPartData();
	}
	private BaseData createHFuncPartData()
	{
		return new HFuncPartData();
	}
	private BaseData createHQuestPartData()
	{
		return new HQuestPartData();
	}
	private BaseData createHBagPartData()
	{
		return new HBagPartData();
	}
	private BaseData createHSystemPartData()
	{
		return new HSystemPartData();
	}
	private BaseData createHMailPartData()
	{
		return new HMailPartData();
	}
	/// <summary>
	/// Backs slot 0, the first entry in the table, although it is declared well after other
	/// factories.
	/// </summary>
	private BaseData createBuildingPartData()
	{
		return new BuildingPartData();
	}
	private BaseData createBundlePartData()
	{
		return new BundlePartData();
	}
	private BaseData createDailyRewardPartData()
	{
		return new DailyRewardPartData();
	}
	private BaseData createHGuidePartData()
	{
		return new HGuidePartData();
	}
	private BaseData createSubscribePartData()
	{
		return new SubscribePartData();
	}
	private BaseData createKitePartData()
	{
		return new KitePartData();
	}
	private BaseData createTowerPartData()
	{
		return new TowerPartData();
	}
	private BaseData createAdvertisePartData()
	{
		return new AdvertisePartData();
	}
	private BaseData createDailyChallengePartData()
	{
		return new DailyChallengePartData();
	}
	private BaseData createOperationsActivity1PartData()
	{
		return new OperationsActivity1PartData();
	}
	private BaseData createShakePartData()
	{
		return new ShakePartData();
	}
	private BaseData createRadarPartData()
	{
		return new RadarPartData();
	}
	private BaseData createPeachPartData()
	{
		return new PeachPartData();
	}
	private BaseData createDiaryDailyTaskPartData()
	{
		return new DiaryDailyTaskPartData();
	}
	private BaseData createBattlePassSeasonPartData()
	{
		return new BattlePassSeasonPartData();
	}
	private BaseData createLimitTimePassLevelPartData()
	{
		return new LimitTimePassLevelPartData();
	}
	private BaseData createCollectExchangePartData()
	{
		return new CollectExchangePartData();
	}
	private BaseData createWhatsnewPartData()
	{
		return new WhatsnewPartData();
	}
	private BaseData createDriftingBottlePartData()
	{
		return new DriftingBottlePartData();
	}
	private BaseData createBuildingItemSuitIncomePartData()
	{
		return new BuildingItemSuitIncomePartData();
	}
	private BaseData createFriendMomentsPartData()
	{
		return new FriendMomentsPartData();
	}
	private BaseData createBuildingGroupSkinPartData()
	{
		return new BuildingGroupSkinPartData();
	}
	private BaseData createMonthSignPartData()
	{
		return new MonthSignPartData();
	}
	private BaseData createLuckSpinPartData()
	{
		return new LuckSpinPartData();
	}
	private BaseData createMillionairePartData()
	{
		return new MillionairePartData();
	}
	private BaseData createWardrobePartData()
	{
		return new WardrobePartData();
	}
	private BaseData createNpcInteractivePartData()
	{
		return new NpcInteractivePartData();
	}
	/// <summary>
	/// Declared before createFruitSlotsPartData yet backs slot 45, one after FruitSlots at slot 44.
	/// This is another case where method order and slot order differ.
	/// </summary>
	private BaseData createFunEventGroupPartData()
	{
		return new FunEventGroupPartData();
	}
	private BaseData createFruitSlotsPartData()
	{
		return new FruitSlotsPartData();
	}
	private BaseData createGolfPartData()
	{
		return new GolfPartData();
	}
	private BaseData createDlcPartData()
	{
		return new DlcPartData();
	}
	private BaseData createPVESubmitPropPartData()
	{
		return new PVESubmitPropPartData();
	}
	private BaseData createGashaponPartData()
	{
		return new GashaponPartData();
	}
	private BaseData createGSubsectionRankPartData()
	{
		return new GSubsectionRankPartData();
	}
	private BaseData createFunctionBuildingLevelUPPartData()
	{
		return new FunctionBuildingLevelUPPartData();
	}
	private BaseData createVipLevelPartData()
	{
		return new VipLevelPartData();
	}
	private BaseData createNpcBranchPartData()
	{
		return new NpcBranchPartData();
	}
	private BaseData createPvpCampPartData()
	{
		return new PvpCampPartData();
	}
	private BaseData createActivityLimitTimePassLevelPartData()
	{
		return new ActivityLimitTimePassLevelPartData();
	}
	/// <summary>
	/// Backs slot 56 and returns MonoplyPartData. Do not confuse it with createMonopolyNewPartData
	/// at the end of the class.
	/// </summary>
	private BaseData createMonoplyPartData()
	{
		return new MonoplyPartData();
	}
	private BaseData createTiggerSlotsPartData()
	{
		return new TiggerSlotsPartData();
	}
	private BaseData createTreasureHuntPartData()
	{
		return new TreasureHuntPartData();
	}
	private BaseData createNewTowerPartData()
	{
		return new NewTowerPartData();
	}
	private BaseData createBlackJackPartData()
	{
		return new BlackJackPartData();
	}
	private BaseData createCardSolitairePartData()
	{
		return new CardSolitairePartData();
	}
	private BaseData createSmashEggPartData()
	{
		return new SmashEggPartData();
	}
	private BaseData createGuessColorPartData()
	{
		return new GuessColorPartData();
	}
	private BaseData createTreasureHunt2PartData()
	{
		return new TreasureHunt2PartData();
	}
	private BaseData createDotsBoxesPartData()
	{
		return new DotsBoxesPartData();
	}
	private BaseData createGoldenFlowerPartData()
	{
		return new GoldenFlowerPartData();
	}
	private BaseData createLastWinPartData()
	{
		return new LastWinPartData();
	}
	private BaseData createBuildItemPreSalePartData()
	{
		return new BuildItemPreSalePartData();
	}
	private BaseData createAdventurePartData()
	{
		return new AdventurePartData();
	}
	private BaseData createPhasedAwardPartData()
	{
		return new PhasedAwardPartData();
	}
	private BaseData createPersonalAdventurePartData()
	{
		return new PersonalAdventurePartData();
	}
	private BaseData createConstellChallengePartData()
	{
		return new ConstellChallengePartData();
	}
	private BaseData createActivityReturnEncorePartData()
	{
		return new ActivityReturnEncorePartData();
	}
	private BaseData createGiftPackNewTemplatePartData()
	{
		return new GiftPackNewTemplatePartData();
	}
	private BaseData createPvpCollectExchangePartData()
	{
		return new PvpCollectExchangePartData();
	}
	private BaseData createFlopCardsPartData()
	{
		return new FlopCardsPartData();
	}
	private BaseData createPuzzleGamePartData()
	{
		return new PuzzleGamePartData();
	}
	private BaseData createWinningStreakRankPartData()
	{
		return new WinningStreakRankPartData();
	}
	private BaseData createBeatBossPartData()
	{
		return new BeatBossPartData();
	}
	private BaseData createTangramGamePartData()
	{
		return new TangramGamePartData();
	}
	/// <summary>
	/// Backs slot 82, while the next method, createEmigratedCompetitionPartData, backs slot 81.
	/// When tracing a slot, look up the index in the constructor rather than counting methods.
	/// </summary>
	private BaseData createDecoratePartData()
	{
		return new DecoratePartData();
	}
	private BaseData createEmigratedCompetitionPartData()
	{
		return new EmigratedCompetitionPartData();
	}
	private BaseData createOtherPartData()
	{
		return new OtherPartData();
	}
	private BaseData createAnniversaryPartData()
	{
		return new AnniversaryPartData();
	}
	private BaseData createNewPveCommitPropsPartData()
	{
		return new NewPveCommitPropsPartData();
	}
	private BaseData createDinnerPartyPartData()
	{
		return new DinnerPartyPartData();
	}
	private BaseData createDegradedGiftPackPartData()
	{
		return new DegradedGiftPackPartData();
	}
	private BaseData createBoardGamePartData()
	{
		return new BoardGamePartData();
	}
	private BaseData createAirBalloonPartData()
	{
		return new AirBalloonPartData();
	}
	private BaseData createDebrisExchangeShopPartData()
	{
		return new DebrisExchangeShopPartData();
	}
	private BaseData createCommunityPartData()
	{
		return new CommunityPartData();
	}
	private BaseData createEatChickenPartData()
	{
		return new EatChickenPartData();
	}
	private BaseData createCardCollectPartData()
	{
		return new CardCollectPartData();
	}
	private BaseData createDIYCollectPartData()
	{
		return new DIYCollectPartData();
	}
	private BaseData createActivityTaskPartData()
	{
		return new ActivityTaskPartData();
	}
	private BaseData createJewelMergePartData()
	{
		return new JewelMergePartData();
	}
	private BaseData createPvpMultipleRankPartData()
	{
		return new PvpMultipleRankPartData();
	}
	private BaseData createPrerogativePartData()
	{
		return new PrerogativePartData();
	}
	private BaseData createDreamFloristPartData()
	{
		return new DreamFloristPartData();
	}
	private BaseData createDinnerPartyMergePartData()
	{
		return new DinnerPartyMergePartData();
	}
	private BaseData createThreeClearPartData()
	{
		return new ThreeClearPartData();
	}
	private BaseData createEscapePartData()
	{
		return new EscapePartData();
	}
	private BaseData createActivityBattlePassPartData()
	{
		return new ActivityBattlePassPartData();
	}
	private BaseData createBingoPartData()
	{
		return new BingoPartData();
	}
	private BaseData createMiniGamePartData()
	{
		return new MiniGamePartData();
	}
	private BaseData createExcavateRewardPartData()
	{
		return new ExcavateRewardPartData();
	}
	private BaseData createPeriodicGiftPartData()
	{
		return new PeriodicGiftPartData();
	}
	private BaseData createDicePKPartData()
	{
		return new DicePKPartData();
	}
	private BaseData createActivityBoxPartData()
	{
		return new ActivityBoxPartData();
	}
	private BaseData createExcavateMazePartData()
	{
		return new ExcavateMazePartData();
	}
	private BaseData createBattlePassNewSeasonPartData()
	{
		return new BattlePassNewSeasonPartData();
	}
	private BaseData createMainLevelCollectPartData()
	{
		return new MainLevelCollectPartData();
	}
	private BaseData createSubGamePartData()
	{
		return new SubGamePartData();
	}
	/// <summary>
	/// Backs slot 114. When tracing where GridTaskPartData is registered, search for this method
	/// name, since the constructor's label for the slot uses different wording.
	/// </summary>
	private BaseData createGridTaskPartData()
	{
		return new GridTaskPartData();
	}
	/// <summary>
	/// Backs slot 115, and the next factory backs slot 116. Indices are written out explicitly, so
	/// inserting an entry mid-table means renumbering every later slot; appending at a new index
	/// leaves existing ones unchanged.
	/// </summary>
	private BaseData createPigSavingPotPartData()
	{
		return new PigSavingPotPartData();
	}
	private BaseData createNewTownPartData()
	{
		return new NewTownPartData();
	}
	private BaseData createBattlePassProPartData()
	{
		return new BattlePassProPartData();
	}
	private BaseData createForestAdventurePartData()
	{
		return new ForestAdventurePartData();
	}
	private BaseData createWinningCardPartData()
	{
		return new WinningCardPartData();
	}
	private BaseData createMultiCorePartData()
	{
		return new MultiCorePartData();
	}
	private BaseData createExcavateMapPartData()
	{
		return new ExcavateMapPartData();
	}
	private BaseData createBoxCollectPartData()
	{
		return new BoxCollectPartData();
	}
	private BaseData createOlympicPartData()
	{
		return new OlympicPartData();
	}
	private BaseData createPkPartData()
	{
		return new PkPartData();
	}
	private BaseData createBuffActivityPartData()
	{
		return new BuffActivityPartData();
	}
	private BaseData createContinuousLevelPartData()
	{
		return new ContinuousLevelPartData();
	}
	private BaseData createFishingPartData()
	{
		return new FishingPartData();
	}
	/// <summary>
	/// Backs slot 128, the second-to-last entry.
	/// </summary>
	private BaseData createSignInPartData()
	{
		return new SignInPartData();
	}
	/// <summary>
	/// Backs slot 129, the last one. It returns MonopolyNewPartData, a type distinct from the
	/// MonoplyPartData at slot 56 despite the shared trailing label in the constructor.
	/// </summary>
	private BaseData createMonopolyNewPartData()
	{
		return new MonopolyNewPartData();
	}
}
