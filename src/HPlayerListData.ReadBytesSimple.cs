/*
 * Restores a player's state from a byte stream by reading a fixed sequence of part objects in the
 * compact "simple" form, one object per field. The single override pulls each object with
 * readDataSimpleNotNull, casts it to that field's part type and stores it, so the byte layout is
 * exactly the order of the assignments below. Reads are positional: the sequence is a contract
 * between this code and whatever wrote the bytes. Reordering lines, inserting a part anywhere but
 * the end, or dropping one misaligns every later read.
 */
using UnityEngine;
using Shine;
using ShineEngine;
using Game;

public partial class HPlayerListData:GPlayerListData
{
	/// <summary>
	/// Consumes the stream strictly front to back in 130 reads; on return the stream sits just past
	/// the last part. Fields are replaced one at a time, so if a read or cast throws partway, the
	/// fields already assigned hold new objects while all later fields keep their previous values.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// First slot in the layout. Each explicit cast throws InvalidCastException when the
		// returned object is of another type, and that is how a misaligned stream usually shows
		// itself. For example, if the returned object were an HFuncPartData, this cast to
		// HSystemPartData would fail before any later field is touched.
		hsystem=(HSystemPartData)stream.readDataSimpleNotNull();
		hfunc=(HFuncPartData)stream.readDataSimpleNotNull();
		hactivity=(HActivityPartData)stream.readDataSimpleNotNull();
		hrole=(HRolePartData)stream.readDataSimpleNotNull();
		hscene=(HScenePartData)stream.readDataSimpleNotNull();
		hcharacter=(HCharacterPartData)stream.readDataSimpleNotNull();
		hsocial=(HSocialPartData)stream.readDataSimpleNotNull();
		hbag=(HBagPartData)stream.readDataSimpleNotNull();
		hmail=(HMailPartData)stream.readDataSimpleNotNull();
		hquest=(HQuestPartData)stream.readDataSimpleNotNull();
		hguide=(HGuidePartData)stream.readDataSimpleNotNull();
		hfriend=(HFriendPartData)stream.readDataSimpleNotNull();
		hachievement=(HAchievementPartData)stream.readDataSimpleNotNull();
		// From here on the part types drop the H prefix used by the first thirteen reads. What
		// must match the object at each position is the cast type, not the field name.
		building=(BuildingPartData)stream.readDataSimpleNotNull();
		store=(StorePartData)stream.readDataSimpleNotNull();
		hunion=(HUnionPartData)stream.readDataSimpleNotNull();
		bundle=(BundlePartData)stream.readDataSimpleNotNull();
		dailyReward=(DailyRewardPartData)stream.readDataSimpleNotNull();
		cardTower=(CardTowerPartData)stream.readDataSimpleNotNull();
		// The field name and the type name differ here: piggyBank holds a PiggyPartData. When
		// moving or adding parts, line them up by cast type.
		piggyBank=(PiggyPartData)stream.readDataSimpleNotNull();
		donut=(DonutPartData)stream.readDataSimpleNotNull();
		subscribe=(SubscribePartData)stream.readDataSimpleNotNull();
		kite=(KitePartData)stream.readDataSimpleNotNull();
		tower=(TowerPartData)stream.readDataSimpleNotNull();
		advertise=(AdvertisePartData)stream.readDataSimpleNotNull();
		dailyChallenge=(DailyChallengePartData)stream.readDataSimpleNotNull();
		operationsActivity1=(OperationsActivity1PartData)stream.readDataSimpleNotNull();
		shake=(ShakePartData)stream.readDataSimpleNotNull();
		radar=(RadarPartData)stream.readDataSimpleNotNull();
		peach=(PeachPartData)stream.readDataSimpleNotNull();
		diaryDailyTask=(DiaryDailyTaskPartData)stream.readDataSimpleNotNull();
		battlePassSeason=(BattlePassSeasonPartData)stream.readDataSimpleNotNull();
		limitTimePassLevel=(LimitTimePassLevelPartData)stream.readDataSimpleNotNull();
		collectExchange=(CollectExchangePartData)stream.readDataSimpleNotNull();
		whatsnew=(WhatsnewPartData)stream.readDataSimpleNotNull();
		driftingBottle=(DriftingBottlePartData)stream.readDataSimpleNotNull();
		buildingItemSuitIncome=(BuildingItemSuitIncomePartData)stream.readDataSimpleNotNull();
		friendMoments=(FriendMomentsPartData)stream.readDataSimpleNotNull();
		buildingGroupSkin=(BuildingGroupSkinPartData)stream.readDataSimpleNotNull();
		monthSign=(MonthSignPartData)stream.readDataSimpleNotNull();
		luckSpin=(LuckSpinPartData)stream.readDataSimpleNotNull();
		millionaire=(MillionairePartData)stream.readDataSimpleNotNull();
		wardrobe=(WardrobePartData)stream.readDataSimpleNotNull();
		npcInteractive=(NpcInteractivePartData)stream.readDataSimpleNotNull();
		funEventGroup=(FunEventGroupPartData)stream.readDataSimpleNotNull();
		fruitSlots=(FruitSlotsPartData)stream.readDataSimpleNotNull();
		golf=(GolfPartData)stream.readDataSimpleNotNull();
		dlc=(DlcPartData)stream.readDataSimpleNotNull();
		pveSubmitProp=(PVESubmitPropPartData)stream.readDataSimpleNotNull();
		gashapon=(GashaponPartData)stream.readDataSimpleNotNull();
		// This cast uses the G-prefixed GSubsectionRankPartData rather than an H- or unprefixed
		// type. The subsectionRank field's declared type must accept that object, or the
		// assignment would not compile.
		subsectionRank=(GSubsectionRankPartData)stream.readDataSimpleNotNull();
		functionBuildingLevelUP=(FunctionBuildingLevelUPPartData)stream.readDataSimpleNotNull();
		vipLevel=(VipLevelPartData)stream.readDataSimpleNotNull();
		npcBranch=(NpcBranchPartData)stream.readDataSimpleNotNull();
		pvpCamp=(PvpCampPartData)stream.readDataSimpleNotNull();
		activityLimitTimePassLevel=(ActivityLimitTimePassLevelPartData)stream.readDataSimpleNotNull();
		monoply=(MonoplyPartData)stream.readDataSimpleNotNull();
		tiggerSlots=(TiggerSlotsPartData)stream.readDataSimpleNotNull();
		treasureHunt=(TreasureHuntPartData)stream.readDataSimpleNotNull();
		newTower=(NewTowerPartData)stream.readDataSimpleNotNull();
		blackJack=(BlackJackPartData)stream.readDataSimpleNotNull();
		cardSolitaire=(CardSolitairePartData)stream.readDataSimpleNotNull();
		smashEgg=(SmashEggPartData)stream.readDataSimpleNotNull();
		guessColor=(GuessColorPartData)stream.readDataSimpleNotNull();
		// treasureHunt2 has its own field and its own slot, separate from treasureHunt above. The
		// two reads are not interchangeable, and swapping them would trip the casts.
		treasureHunt2=(TreasureHunt2PartData)stream.readDataSimpleNotNull();
		dotsBoxes=(DotsBoxesPartData)stream.readDataSimpleNotNull();
		goldenFlower=(GoldenFlowerPartData)stream.readDataSimpleNotNull();
		lastWin=(LastWinPartData)stream.readDataSimpleNotNull();
		buildItemPreSale=(BuildItemPreSalePartData)stream.readDataSimpleNotNull();
		adventure=(AdventurePartData)stream.readDataSimpleNotNull();
		phasedAward=(PhasedAwardPartData)stream.readDataSimpleNotNull();
		personalAdventure=(PersonalAdventurePartData)stream.readDataSimpleNotNull();
		constellChallenge=(ConstellChallengePartData)stream.readDataSimpleNotNull();
		activityReturnEncore=(ActivityReturnEncorePartData)stream.readDataSimpleNotNull();
		giftPackNewTemplate=(GiftPackNewTemplatePartData)stream.readDataSimpleNotNull();
		pvpCollectExchange=(PvpCollectExchangePartData)stream.readDataSimpleNotNull();
		flopCards=(FlopCardsPartData)stream.readDataSimpleNotNull();
		puzzleGame=(PuzzleGamePartData)stream.readDataSimpleNotNull();
		winningStreakRank=(WinningStreakRankPartData)stream.readDataSimpleNotNull();
		beatBoss=(BeatBossPartData)stream.readDataSimpleNotNull();
		tangramGame=(TangramGamePartData)stream.readDataSimpleNotNull();
		decorate=(DecoratePartData)stream.readDataSimpleNotNull();
		emigratedCompetition=(EmigratedCompetitionPartData)stream.readDataSimpleNotNull();
		// The part named other is an ordinary slot in the middle of the sequence and not a
		// catch-all. Removing it would shift anniversary and every later read by one position.
		other=(OtherPartData)stream.readDataSimpleNotNull();
		anniversary=(AnniversaryPartData)stream.readDataSimpleNotNull();
		newPveCommitProps=(NewPveCommitPropsPartData)stream.readDataSimpleNotNull();
		degradedGiftPack=(DegradedGiftPackPartData)stream.readDataSimpleNotNull();
		dinnerParty=(DinnerPartyPartData)stream.readDataSimpleNotNull();
		boardGame=(BoardGamePartData)stream.readDataSimpleNotNull();
		airBalloon=(AirBalloonPartData)stream.readDataSimpleNotNull();
		community=(CommunityPartData)stream.readDataSimpleNotNull();
		debrisExchangeShop=(DebrisExchangeShopPartData)stream.readDataSimpleNotNull();
		eatChicken=(EatChickenPartData)stream.readDataSimpleNotNull();
		cardCollect=(CardCollectPartData)stream.readDataSimpleNotNull();
		diyCollect=(DIYCollectPartData)stream.readDataSimpleNotNull();
		activityTask=(ActivityTaskPartData)stream.readDataSimpleNotNull();
		jewelMerge=(JewelMergePartData)stream.readDataSimpleNotNull();
		pvpMultipleRank=(PvpMultipleRankPartData)stream.readDataSimpleNotNull();
		prerogative=(PrerogativePartData)stream.readDataSimpleNotNull();
		dreamFlorist=(DreamFloristPartData)stream.readDataSimpleNotNull();
		dinnerPartyMerge=(DinnerPartyMergePartData)stream.readDataSimpleNotNull();
		threeClear=(ThreeClearPartData)stream.readDataSimpleNotNull();
		escape=(EscapePartData)stream.readDataSimpleNotNull();
		activityBattlePass=(ActivityBattlePassPartData)stream.readDataSimpleNotNull();
		bingo=(BingoPartData)stream.readDataSimpleNotNull();
		miniGame=(MiniGamePartData)stream.readDataSimpleNotNull();
		excavateReward=(ExcavateRewardPartData)stream.readDataSimpleNotNull();
		periodicGift=(PeriodicGiftPartData)stream.readDataSimpleNotNull();
		dicePK=(DicePKPartData)stream.readDataSimpleNotNull();
		activityBox=(ActivityBoxPartData)stream.readDataSimpleNotNull();
		excavateMaze=(ExcavateMazePartData)stream.readDataSimpleNotNull();
		// battlePassNewSeason is a distinct slot from battlePassSeason earlier in the sequence.
		// Each must stay at its own position.
		battlePassNewSeason=(BattlePassNewSeasonPartData)stream.readDataSimpleNotNull();
		mainLevelCollect=(MainLevelCollectPartData)stream.readDataSimpleNotNull();
		subGame=(SubGamePartData)stream.readDataSimpleNotNull();
		gridTask=(GridTaskPartData)stream.readDataSimpleNotNull();
		pigSavingPot=(PigSavingPotPartData)stream.readDataSimpleNotNull();
		newTown=(NewTownPartData)stream.readDataSimpleNotNull();
		battlePassPro=(BattlePassProPartData)stream.readDataSimpleNotNull();
		forestAdventure=(ForestAdventurePartData)stream.readDataSimpleNotNull();
		winningCard=(WinningCardPartData)stream.readDataSimpleNotNull();
		multiCore=(MultiCorePartData)stream.readDataSimpleNotNull();
		excavateMap=(ExcavateMapPartData)stream.readDataSimpleNotNull();
		boxCollect=(BoxCollectPartData)stream.readDataSimpleNotNull();
		olympic=(OlympicPartData)stream.readDataSimpleNotNull();
		pk=(PkPartData)stream.readDataSimpleNotNull();
		buffActivity=(BuffActivityPartData)stream.readDataSimpleNotNull();
		continuousLevel=(ContinuousLevelPartData)stream.readDataSimpleNotNull();
		fishing=(FishingPartData)stream.readDataSimpleNotNull();
		signIn=(SignInPartData)stream.readDataSimpleNotNull();
		// This is the last slot in the layout, and monopolyNew is read separately from the earlier
		// monoply field. A part appended after this line leaves every earlier position intact,
		// whereas one inserted above it shifts all the reads that follow.
		monopolyNew=(MonopolyNewPartData)stream.readDataSimpleNotNull();
	}
}
