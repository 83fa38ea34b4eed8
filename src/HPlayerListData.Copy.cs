/*
 * Gives HPlayerListData a copy step that rebuilds its feature sections from another record. The
 * protected toCopy override accepts any BaseData and leaves at once unless the argument is an
 * HPlayerListData. Otherwise it walks one fixed block per section field, and the typed reference
 * mdata is the only value those blocks share. Each block either stores a clone of the source
 * section, cast back to that field's declared type, or stores null and hands the field's name to
 * nullObjError. The override never calls base.toCopy, and its own assignments reach only the
 * fields named in its blocks.
 */
using ShineEngine;

/// <summary>
/// Player record that adds one public field per game feature or event section on top of
/// GPlayerListData. toCopy fills each of these fields from another record of this same type, one
/// block per field.
/// </summary>
public partial class HPlayerListData:GPlayerListData
{
	/// <summary>
	/// Copies each feature section from another HPlayerListData into this one, section by section.
	/// A section present in the source is cloned rather than assigned by reference. A section
	/// absent from the source becomes null here and is reported by name. Every section field
	/// declared in this class needs its own block below, because a field without one keeps whatever
	/// this record held before the copy.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		// A null argument, or any object that is not an HPlayerListData, fails this test. The
		// method then returns with every field of this record unchanged and nothing reported.
		if(!(data is HPlayerListData))
			return;
		// This cast cannot throw, because the type test above has already passed.
		HPlayerListData mdata=(HPlayerListData)data;
		// Each block reads and writes only its own field, so the blocks do not depend on one
		// another. Their order here does not follow the field declarations and carries no meaning.
		// The blocks run one after another with no rollback. If a clone throws partway, the fields
		// handled before it already hold the new copies, while the fields after it keep their old
		// values.
		if(mdata.hsystem!=null)
		{
			// The result of clone() is cast back to the field's declared type. If it returns an
			// object of another type, the cast throws InvalidCastException and the copy stops at
			// this section.
			hsystem=(HSystemPartData)mdata.hsystem.clone();
		}
		else
		{
			// The field is cleared instead of left as it was, so after the copy this section
			// matches the source in being empty. Code reading a copied record therefore has to
			// allow any section to be null.
			hsystem=null;
			// The string passed here is the field name, not the type name. For example, the
			// piggyBank block reports "piggyBank" although its type is PiggyPartData. A renamed
			// field needs this string renamed with it, or the report names a field that no longer
			// exists.
			nullObjError("hsystem");
		}
		// From this block on, each block repeats the hsystem pattern except in three places: the
		// field read and written, the type in the cast, and the name string. Using a block as a
		// template for another section means changing all three together. Changing only the field
		// would leave the cast or the report pointing at a different section.
		if(mdata.hfunc!=null)
		{
			// The source field is read before this record's field is written, so passing this same
			// record as data still works. The type test passes, and each field is replaced by a
			// clone of its own current value rather than cleared.
			hfunc=(HFuncPartData)mdata.hfunc.clone();
		}
		else
		{
			hfunc=null;
			// The field is set to null before nullObjError runs. Whatever that call does, even if
			// it does not return normally, this field already matches the empty source section.
			nullObjError("hfunc");
		}
		if(mdata.hactivity!=null)
		{
			// The cast accepts any object whose runtime type is HActivityPartData or derives from
			// it. A clone() that returns a more specific subtype is therefore stored in the field
			// as it is.
			hactivity=(HActivityPartData)mdata.hactivity.clone();
		}
		else
		{
			hactivity=null;
			nullObjError("hactivity");
		}
		// Because the type test at the top uses is, a source whose runtime type derives from
		// HPlayerListData is accepted as well. Only the fields named in these blocks are read from
		// it.
		if(mdata.hrole!=null)
		{
			hrole=(HRolePartData)mdata.hrole.clone();
		}
		else
		{
			hrole=null;
			nullObjError("hrole");
		}
		// Worked example: a source whose hrole is set but whose hscene is null leaves this record
		// with a clone in hrole, null in hscene, and one call to nullObjError("hscene"). Provided
		// that call returns, the method goes on to the hcharacter block, because a missing section
		// does not end the copy by itself.
		if(mdata.hscene!=null)
		{
			hscene=(HScenePartData)mdata.hscene.clone();
		}
		else
		{
			hscene=null;
			nullObjError("hscene");
		}
		if(mdata.hcharacter!=null)
		{
			// The only member of the source section this block uses is clone(). The section's
			// contents are never read directly here, so what ends up inside the copied section is
			// decided entirely by that section type's clone.
			hcharacter=(HCharacterPartData)mdata.hcharacter.clone();
		}
		else
		{
			hcharacter=null;
			nullObjError("hcharacter");
		}
		if(mdata.hsocial!=null)
		{
			hsocial=(HSocialPartData)mdata.hsocial.clone();
		}
		else
		{
			hsocial=null;
			nullObjError("hsocial");
		}
		if(mdata.hbag!=null)
		{
			hbag=(HBagPartData)mdata.hbag.clone();
		}
		else
		{
			hbag=null;
			nullObjError("hbag");
		}
		if(mdata.hmail!=null)
		{
			hmail=(HMailPartData)mdata.hmail.clone();
		}
		else
		{
			hmail=null;
			nullObjError("hmail");
		}
		// Only the reference mdata.hquest is tested. A section object that exists but holds
		// nothing of its own still counts as present, so it is cloned and no report is made.
		if(mdata.hquest!=null)
		{
			hquest=(HQuestPartData)mdata.hquest.clone();
		}
		else
		{
			hquest=null;
			nullObjError("hquest");
		}
		if(mdata.hguide!=null)
		{
			hguide=(HGuidePartData)mdata.hguide.clone();
		}
		else
		{
			hguide=null;
			nullObjError("hguide");
		}
		// hfriend and friendMoments further down are separate fields, and each has its own block.
		if(mdata.hfriend!=null)
		{
			hfriend=(HFriendPartData)mdata.hfriend.clone();
		}
		else
		{
			hfriend=null;
			nullObjError("hfriend");
		}
		if(mdata.hachievement!=null)
		{
			hachievement=(HAchievementPartData)mdata.hachievement.clone();
		}
		else
		{
			hachievement=null;
			nullObjError("hachievement");
		}
		// building is the first field in this method without the h prefix. The prefix plays no
		// part in copying, and the reported string is still the exact field name, here "building".
		if(mdata.building!=null)
		{
			building=(BuildingPartData)mdata.building.clone();
		}
		else
		{
			building=null;
			nullObjError("building");
		}
		if(mdata.store!=null)
		{
			store=(StorePartData)mdata.store.clone();
		}
		else
		{
			store=null;
			nullObjError("store");
		}
		// A search for h-prefixed sections has to cover the whole method, since hunion appears
		// after building and store rather than next to the other h-prefixed fields.
		if(mdata.hunion!=null)
		{
			hunion=(HUnionPartData)mdata.hunion.clone();
		}
		else
		{
			hunion=null;
			nullObjError("hunion");
		}
		// The spacing around the comparison differs from the blocks above, for example
		// mdata.bundle != null against mdata.hunion!=null. It has no effect on behavior, so a text
		// search for a section's block should not depend on that spacing.
		if (mdata.bundle != null)
		{
			bundle = (BundlePartData)mdata.bundle.clone();
		}
		else
		{
			bundle = null;
			nullObjError("bundle");
		}
		if (mdata.dailyReward != null)
		{
			dailyReward = (DailyRewardPartData)mdata.dailyReward.clone();
		}
		else
		{
			dailyReward = null;
			nullObjError("dailyReward");
		}
		if (mdata.cardTower != null)
		{
			cardTower = (CardTowerPartData)mdata.cardTower.clone();
		}
		else
		{
			cardTower = null;
			nullObjError("cardTower");
		}
		// This block uses different indentation, with else and its brace on one line, but its
		// control flow is identical to that of its neighbors.
		if (mdata.piggyBank != null)
        {
            piggyBank = (PiggyPartData)mdata.piggyBank.clone();
        }
        else {
            piggyBank = null;
            nullObjError("piggyBank");
        }
		if (mdata.donut != null)
        {
            donut = (DonutPartData)mdata.donut.clone();
        }
        else {
            donut = null;
            nullObjError("donut");
        }
		if (mdata.subscribe != null)
		{
			subscribe = (SubscribePartData)mdata.subscribe.clone();
		}
		else
		{
			subscribe = null;
			nullObjError("subscribe");
		}
		if (mdata.kite != null)
		{
			kite = (KitePartData)mdata.kite.clone();
		}
		else
		{
			kite = null;
			nullObjError("kite");
		}
		if (mdata.tower != null)
		{
			tower = (TowerPartData)mdata.tower.clone();
		}
		else
		{
			tower = null;
			nullObjError("tower");
		}
		if (mdata.advertise != null)
		{
			advertise = (AdvertisePartData)mdata.advertise.clone();
		}
		else
		{
			advertise = null;
			nullObjError("advertise");
		}
		if (mdata.dailyChallenge != null)
		{
			dailyChallenge = (DailyChallengePartData)mdata.dailyChallenge.clone();
		}
		else
		{
			dailyChallenge = null;
			nullObjError("dailyChallenge");
		}
		// The string keeps the trailing digit, "operationsActivity1", so that it matches the field
		// name exactly.
		if (mdata.operationsActivity1 != null)
		{
			operationsActivity1 = (OperationsActivity1PartData)mdata.operationsActivity1.clone();
		}
		else
		{
			operationsActivity1 = null;
			nullObjError("operationsActivity1");
		}
		if (mdata.shake != null)
		{
			shake = (ShakePartData)mdata.shake.clone();
		}
		else
		{
			shake = null;
			nullObjError("shake");
		}
		if (mdata.radar != null)
		{
			radar = (RadarPartData)mdata.radar.clone();
		}
		else
		{
			radar = null;
			nullObjError("radar");
		}
		if (mdata.peach != null)
		{
			peach = (PeachPartData)mdata.peach.clone();
		}
		else
		{
			peach = null;
			nullObjError("peach");
		}
		if (mdata.diaryDailyTask != null)
		{
			diaryDailyTask = (DiaryDailyTaskPartData)mdata.diaryDailyTask.clone();
		}
		else
		{
			diaryDailyTask = null;
			nullObjError("diaryDailyTask");
		}
		// battlePassSeason is copied independently of battlePassNewSeason, activityBattlePass and
		// battlePassPro further down. Each has its own type and block, so a source missing one of
		// them clears only that one here.
		if (mdata.battlePassSeason != null)
		{
			battlePassSeason = (BattlePassSeasonPartData)mdata.battlePassSeason.clone();
		}
		else
		{
			battlePassSeason = null;
			nullObjError("battlePassSeason");
		}
		// limitTimePassLevel and activityLimitTimePassLevel, copied further down, are distinct
		// fields with distinct types. The cast here is to LimitTimePassLevelPartData only.
		if (mdata.limitTimePassLevel != null)
		{
			limitTimePassLevel = (LimitTimePassLevelPartData)mdata.limitTimePassLevel.clone();
		}
		else
		{
			limitTimePassLevel = null;
			nullObjError("limitTimePassLevel");
		}
		// collectExchange and pvpCollectExchange further down are separate fields, so reporting
		// one as missing says nothing about the other.
		if (mdata.collectExchange != null)
		{
			collectExchange = (CollectExchangePartData)mdata.collectExchange.clone();
		}
		else
		{
			collectExchange = null;
			nullObjError("collectExchange");
		}
		if (mdata.whatsnew != null)
		{
			whatsnew = (WhatsnewPartData)mdata.whatsnew.clone();
		}
		else
		{
			whatsnew = null;
			nullObjError("whatsnew");
		}
		if (mdata.driftingBottle != null)
		{
			driftingBottle = (DriftingBottlePartData)mdata.driftingBottle.clone();
		}
		else
		{
			driftingBottle = null;
			nullObjError("driftingBottle");
		}

		// buildingItemSuitIncome is separate from building, buildingGroupSkin and
		// functionBuildingLevelUP. Each has its own block, so a null here clears only this field.
		if (mdata.buildingItemSuitIncome != null)
		{
			buildingItemSuitIncome = (BuildingItemSuitIncomePartData)mdata.buildingItemSuitIncome.clone();
		}
		else
		{
			buildingItemSuitIncome = null;
			nullObjError("buildingItemSuitIncome");
		}
		if (mdata.friendMoments != null)
		{
			friendMoments = (FriendMomentsPartData)mdata.friendMoments.clone();
		}
		else
		{
			friendMoments = null;
			nullObjError("friendMoments");
		}
		if (mdata.buildingGroupSkin != null)
		{
			buildingGroupSkin = (BuildingGroupSkinPartData)mdata.buildingGroupSkin.clone();
		}
		else
		{
			buildingGroupSkin = null;
			nullObjError("buildingGroupSkin");
		}
		if (mdata.monthSign != null)
		{
			monthSign = (MonthSignPartData)mdata.monthSign.clone();
		}
		else
		{
			monthSign = null;
			nullObjError("monthSign");
		}
		if (mdata.luckSpin != null)
		{
			luckSpin = (LuckSpinPartData)mdata.luckSpin.clone();
		}
		else
		{
			luckSpin = null;
			nullObjError("luckSpin");
		}
		// millionaire, monoply, boardGame and monopolyNew are four separate fields, each copied in
		// its own block, even though several of them carry the same label where they are declared.
		// Copying one never touches the others.
		if (mdata.millionaire != null)
		{
			millionaire = (MillionairePartData)mdata.millionaire.clone();
		}
		else
		{
			millionaire = null;
			nullObjError("millionaire");
		}
		if (mdata.wardrobe != null)
		{
			wardrobe = (WardrobePartData)mdata.wardrobe.clone();
		}
		else
		{
			wardrobe = null;
			nullObjError("wardrobe");
		}
		if (mdata.npcInteractive != null)
		{
			npcInteractive = (NpcInteractivePartData)mdata.npcInteractive.clone();
		}
		else
		{
			npcInteractive = null;
			nullObjError("npcInteractive");
		}
		if (mdata.funEventGroup != null)
		{
			funEventGroup = (FunEventGroupPartData)mdata.funEventGroup.clone();
		}
		else
		{
			funEventGroup = null;
			nullObjError("funEventGroup");
		}
		if (mdata.fruitSlots != null)
		{
			fruitSlots = (FruitSlotsPartData) mdata.fruitSlots.clone();
		}
		else
		{
			fruitSlots = null;
			nullObjError("fruitSlots");
		}
		if (mdata.golf != null)
		{
			golf = (GolfPartData)mdata.golf.clone();
		}
		else
		{
			golf = null;
			nullObjError("golf");
		}
		if (mdata.dlc != null)
		{
			dlc = (DlcPartData)mdata.dlc.clone();
		}
		else
		{
			dlc = null;
			nullObjError("dlc");
		}
		// The cast type spells its prefix in capitals, PVESubmitPropPartData, while the field and
		// the reported string use pveSubmitProp. The cast follows the type's declared spelling and
		// the string follows the field's, so the two do not match.
		if (mdata.pveSubmitProp != null)
		{
			pveSubmitProp = (PVESubmitPropPartData)mdata.pveSubmitProp.clone();
		}
		else
		{
			pveSubmitProp = null;
			nullObjError("pveSubmitProp");
		}
		if (mdata.gashapon != null)
		{
			gashapon = (GashaponPartData)mdata.gashapon.clone();
		}
		else
		{
			gashapon = null;
			nullObjError("gashapon");
		}
		// The cast type GSubsectionRankPartData carries a G that the field name subsectionRank
		// lacks. The string passed to nullObjError follows the field, not the type.
		if (mdata.subsectionRank != null)
		{
			subsectionRank = (GSubsectionRankPartData)mdata.subsectionRank.clone();
		}
		else
		{
			subsectionRank = null;
			nullObjError("subsectionRank");
		}
		if (mdata.functionBuildingLevelUP != null)
		{
			functionBuildingLevelUP = (FunctionBuildingLevelUPPartData)mdata.functionBuildingLevelUP.clone();
		}
		else
		{
			functionBuildingLevelUP = null;
			nullObjError("functionBuildingLevelUP");
		}
		if (mdata.vipLevel != null)
        {
            vipLevel = (VipLevelPartData)mdata.vipLevel.clone();
        }
        else
        {
            vipLevel = null;
            nullObjError("vipLevel");
        }
		if (mdata.npcBranch != null)
		{
			npcBranch = (NpcBranchPartData)mdata.npcBranch.clone();
		}
		else
		{
			npcBranch = null;
			nullObjError("npcBranch");
		}
		// pvpCamp, pvpCollectExchange and pvpMultipleRank share a prefix but are independent
		// fields. Each block reads and writes only its own.
		if (mdata.pvpCamp != null)
		{
			pvpCamp = (PvpCampPartData)mdata.pvpCamp.clone();
		}
		else
		{
			pvpCamp = null;
			nullObjError("pvpCamp");
		}

		if (mdata.activityLimitTimePassLevel != null)
		{
			activityLimitTimePassLevel = (ActivityLimitTimePassLevelPartData)mdata.activityLimitTimePassLevel.clone();
		}
		else
		{
			activityLimitTimePassLevel = null;
			nullObjError("activityLimitTimePassLevel");
		}

		if (mdata.monoply != null)
		{
			monoply = (MonoplyPartData)mdata.monoply.clone();
		}
		else
		{
			monoply = null;
			nullObjError("monoply");
		}
		if (mdata.tiggerSlots != null)
		{
			tiggerSlots = (TiggerSlotsPartData)mdata.tiggerSlots.clone();
		}
		else
		{
			tiggerSlots = null;
			nullObjError("tiggerSlots");
		}
		// treasureHunt and treasureHunt2 further down are separate fields of separate types. A
		// null treasureHunt2 in the source is reported as "treasureHunt2" and leaves the
		// treasureHunt copied here in place.
		if (mdata.treasureHunt != null)
		{
			treasureHunt = (TreasureHuntPartData)mdata.treasureHunt.clone();
		}
		else
		{
			treasureHunt = null;
			nullObjError("treasureHunt");
		}
		// newTower is copied independently of tower above and of newTown further down. The three
		// names are close, but each block touches only its own field.
		if (mdata.newTower != null)
		{
			newTower = (NewTowerPartData)mdata.newTower.clone();
		}
		else
		{
			newTower = null;
			nullObjError("newTower");
		}
		if (mdata.blackJack != null)
		{
			blackJack = (BlackJackPartData)mdata.blackJack.clone();
		}
		else
		{
			blackJack = null;
			nullObjError("blackJack");
		}
		if (mdata.cardSolitaire != null)
		{
			cardSolitaire = (CardSolitairePartData)mdata.cardSolitaire.clone();
		}
		else
		{
			cardSolitaire = null;
			nullObjError("cardSolitaire");
		}
		if (mdata.smashEgg != null)
		{
			smashEgg = (SmashEggPartData)mdata.smashEgg.clone();
		}
		else
		{
			smashEgg = null;
			nullObjError("smashEgg");
		}
		if (mdata.guessColor != null)
		{
			guessColor = (GuessColorPartData)mdata.guessColor.clone();
		}
		else
		{
			guessColor = null;
			nullObjError("guessColor");
		}
		if (mdata.treasureHunt2 != null)
		{
			treasureHunt2 = (TreasureHunt2PartData)mdata.treasureHunt2.clone();
		}
		else
		{
			treasureHunt2 = null;
			nullObjError("treasureHunt2");
		}
		if (mdata.dotsBoxes != null)
		{
			dotsBoxes = (DotsBoxesPartData)mdata.dotsBoxes.clone();
		}
		else
		{
			dotsBoxes = null;
			nullObjError("dotsBoxes");
		}
		if (mdata.goldenFlower != null)
		{
			goldenFlower = (GoldenFlowerPartData)mdata.goldenFlower.clone();
		}
		else
		{
			goldenFlower = null;
			nullObjError("goldenFlower");
		}
		if (mdata.lastWin != null)
		{
			lastWin = (LastWinPartData)mdata.lastWin.clone();
		}
		else
		{
			lastWin = null;
			nullObjError("lastWin");
		}
		if (mdata.buildItemPreSale != null)
		{
			buildItemPreSale = (BuildItemPreSalePartData)mdata.buildItemPreSale.clone();
		}
		else
		{
			buildItemPreSale = null;
			nullObjError("buildItemPreSale");
		}
		if (mdata.adventure != null)
		{
			adventure = (AdventurePartData)mdata.adventure.clone();
		}
		else
		{
			adventure = null;
			nullObjError("adventure");
		}
		if (mdata.phasedAward != null)
		{
			phasedAward = (PhasedAwardPartData)mdata.phasedAward.clone();
		}
		else
		{
			phasedAward = null;
			nullObjError("phasedAward");
		}
		if (mdata.personalAdventure != null)
		{
			personalAdventure = (PersonalAdventurePartData)mdata.personalAdventure.clone();
		}
		else
		{
			personalAdventure = null;
			nullObjError("personalAdventure");
		}
		if (mdata.constellChallenge != null)
		{
			constellChallenge = (ConstellChallengePartData)mdata.constellChallenge.clone();
		}
		else
		{
			constellChallenge = null;
			nullObjError("constellChallenge");
		}

		if (mdata.activityReturnEncore != null)
		{
			activityReturnEncore = (ActivityReturnEncorePartData)mdata.activityReturnEncore.clone();
		}
		else
		{
			activityReturnEncore = null;
			nullObjError("activityReturnEncore");
		}

		if (mdata.giftPackNewTemplate != null)
		{
			giftPackNewTemplate = (GiftPackNewTemplatePartData)mdata.giftPackNewTemplate.clone();
		}
		else
		{
			giftPackNewTemplate = null;
			nullObjError("giftPackNewTemplate");
		}
		if (mdata.pvpCollectExchange != null)
		{
			pvpCollectExchange = (PvpCollectExchangePartData)mdata.pvpCollectExchange.clone();
		}
		else
		{
			pvpCollectExchange = null;
			nullObjError("pvpCollectExchange");
		}
		if (mdata.flopCards != null)
		{
			flopCards = (FlopCardsPartData)mdata.flopCards.clone();
		}
		else
		{
			flopCards = null;
			nullObjError("flopCards");
		}
		if (mdata.puzzleGame != null)
		{
			puzzleGame = (PuzzleGamePartData)mdata.puzzleGame.clone();
		}
		else
		{
			puzzleGame = null;
			nullObjError("puzzleGame");
		}
		if (mdata.winningStreakRank != null)
		{
			winningStreakRank = (WinningStreakRankPartData)mdata.winningStreakRank.clone();
		}
		else
		{
			winningStreakRank = null;
			nullObjError("winningStreakRank");
		}
		if (mdata.beatBoss != null)
		{
			beatBoss = (BeatBossPartData)mdata.beatBoss.clone();
		}
		else
		{
			beatBoss = null;
			nullObjError("beatBoss");
		}
		if (mdata.tangramGame != null)
		{
			tangramGame = (TangramGamePartData)mdata.tangramGame.clone();
		}
		else
		{
			tangramGame = null;
			nullObjError("tangramGame");
		}
		if (mdata.decorate != null)
		{
			decorate = (DecoratePartData)mdata.decorate.clone();
		}
		else
		{
			decorate = null;
			nullObjError("decorate");
		}
		if (mdata.emigratedCompetition != null)
		{
			emigratedCompetition = (EmigratedCompetitionPartData)mdata.emigratedCompetition.clone();
		}
		else
		{
			emigratedCompetition = null;
			nullObjError("emigratedCompetition");
		}
		// The field named other is an ordinary section like the rest. This block copies only that
		// one field and picks up nothing from sections that lack a block of their own.
		if (mdata.other != null)
		{
			other = (OtherPartData)mdata.other.clone();
		}
		else
		{
			other = null;
			nullObjError("other");
		}
		if (mdata.anniversary != null)
		{
			anniversary = (AnniversaryPartData)mdata.anniversary.clone();
		}
		else
		{
			anniversary = null;
			nullObjError("anniversary");
		}

		if (mdata.newPveCommitProps != null)
		{
			newPveCommitProps = (NewPveCommitPropsPartData)mdata.newPveCommitProps.clone();
		}
		else
		{
			newPveCommitProps = null;
			nullObjError("newPveCommitProps");
		}
		if (mdata.degradedGiftPack != null)
		{
			degradedGiftPack = (DegradedGiftPackPartData)mdata.degradedGiftPack.clone();
		}
		else
		{
			degradedGiftPack = null;
			nullObjError("degradedGiftPack");
		}
		// dinnerParty and dinnerPartyMerge further down are separate fields, and each is cloned
		// from its own source field.
		if (mdata.dinnerParty != null)
		{
			dinnerParty = (DinnerPartyPartData)mdata.dinnerParty.clone();
		}
		else
		{
			dinnerParty = null;
			nullObjError("dinnerParty");
		}
		if (mdata.boardGame != null)
		{
			boardGame = (BoardGamePartData)mdata.boardGame.clone();
		}
		else
		{
			boardGame = null;
			nullObjError("boardGame");
		}
		
		if (mdata.airBalloon != null)
		{
			airBalloon = (AirBalloonPartData)mdata.airBalloon.clone();
		}
		else
		{
			airBalloon = null;
			nullObjError("airBalloon");
		}
		if (mdata.community != null)
		{
			community = (CommunityPartData)mdata.community.clone();
		}
		else
		{
			community = null;
			nullObjError("community");
		}
		if (mdata.debrisExchangeShop != null)
		{
			debrisExchangeShop = (DebrisExchangeShopPartData)mdata.debrisExchangeShop.clone();
		}
		else
		{
			debrisExchangeShop = null;
			nullObjError("debrisExchangeShop");
		}
		if(mdata.eatChicken!=null)
		{
			eatChicken = (EatChickenPartData)mdata.eatChicken.clone();
		}
		else
		{
			eatChicken = null;
			nullObjError("eatChicken");
		}
		if(mdata.cardCollect!=null)
		{
			cardCollect = (CardCollectPartData)mdata.cardCollect.clone();
		}
		else
		{
			cardCollect = null;
			nullObjError("cardCollect");
		}
		// The cast uses the type's capitalized spelling, DIYCollectPartData, while the field and
		// the reported string use diyCollect.
		if(mdata.diyCollect!=null)
		{
			diyCollect = (DIYCollectPartData)mdata.diyCollect.clone();
		}
		else
		{
			diyCollect = null;
			nullObjError("diyCollect");
		}
		if (mdata.activityTask != null)
        {
            activityTask = (ActivityTaskPartData)mdata.activityTask.clone();
        }
        else
        {
            activityTask = null;
            nullObjError("activityTask");
        }
		if(mdata.jewelMerge!=null)
		{
			jewelMerge = (JewelMergePartData)mdata.jewelMerge.clone();
		}
		else
		{
			jewelMerge = null;
			nullObjError("jewelMerge");
		}
		if(mdata.pvpMultipleRank!=null)
		{
			pvpMultipleRank = (PvpMultipleRankPartData)mdata.pvpMultipleRank.clone();
		}
		else
		{
			pvpMultipleRank = null;
			nullObjError("pvpMultipleRank");
		}
		if(mdata.prerogative!=null)
		{
			prerogative = (PrerogativePartData)mdata.prerogative.clone();
		}
		else
		{
			prerogative = null;
			nullObjError("prerogative");
		}
		if (mdata.dreamFlorist != null)
		{
			dreamFlorist = (DreamFloristPartData)mdata.dreamFlorist.clone();
		}
		else
		{
			dreamFlorist = null;
			nullObjError("dreamFlorist");
		}
		if (mdata.dinnerPartyMerge!=null)
		{
			dinnerPartyMerge = (DinnerPartyMergePartData)mdata.dinnerPartyMerge.clone();
		}
		else
		{
			dinnerPartyMerge = null;
			nullObjError("dinnerPartyMerge");
		}
		if (mdata.threeClear!=null)
		{
			threeClear = (ThreeClearPartData)mdata.threeClear.clone();
		}
		else
		{
			threeClear = null;
			nullObjError("threeClear");
		}
		if (mdata.escape!=null)
		{
			escape = (EscapePartData)mdata.escape.clone();
		}
		else
		{
			escape = null;
			nullObjError("escape");
		}
		if (mdata.activityBattlePass != null)
		{
			activityBattlePass = (ActivityBattlePassPartData)mdata.activityBattlePass.clone();
		}
		else
		{
			activityBattlePass = null;
			nullObjError("activityBattlePass");
		}
		if (mdata.bingo != null)
		{
			bingo = (BingoPartData)mdata.bingo.clone();
		}
		else
		{
			bingo = null;
			nullObjError("bingo");
		}
		// miniGame and subGame further down are separate fields copied in separate blocks, and
		// neither block touches the other.
		if (mdata.miniGame!=null)
		{
			miniGame = (MiniGamePartData) mdata.miniGame.clone();
		}
		else
		{
			miniGame = null;
			nullObjError("miniGame");
		}
		// excavateReward, excavateMaze and excavateMap are three independent fields, each with its
		// own type and its own name string.
		if (mdata.excavateReward != null)
		{
			excavateReward = (ExcavateRewardPartData)mdata.excavateReward.clone();
		}
		else
		{
			excavateReward = null;
			nullObjError("excavateReward");
		}
		if (mdata.periodicGift!=null)
		{
			periodicGift = (PeriodicGiftPartData)mdata.periodicGift.clone();
		}
		else
		{
			periodicGift = null;
			nullObjError("periodicGift");
		}
		if (mdata.dicePK != null)
		{
			dicePK = (DicePKPartData)mdata.dicePK.clone();
		}
		else
		{
			dicePK = null;
			nullObjError("dicePK");
		}
		if (mdata.activityBox != null)
		{
			activityBox = (ActivityBoxPartData)mdata.activityBox.clone();
		}
		else
		{
			activityBox = null;
			nullObjError("activityBox");
		}
		if (mdata.excavateMaze != null)
		{
			excavateMaze = (ExcavateMazePartData)mdata.excavateMaze.clone();
		}
		else
		{
			excavateMaze = null;
			nullObjError("excavateMaze");
		}
		if (mdata.battlePassNewSeason != null)
		{
			battlePassNewSeason = (BattlePassNewSeasonPartData)mdata.battlePassNewSeason.clone();
		}
		else
		{
			battlePassNewSeason = null;
			nullObjError("battlePassNewSeason");
		}
		if (mdata.mainLevelCollect != null)
		{
			mainLevelCollect = (MainLevelCollectPartData)mdata.mainLevelCollect.clone();
		}
		else
		{
			mainLevelCollect = null;
			nullObjError("mainLevelCollect");
		}
		if (mdata.subGame !=null)
		{
			subGame = (SubGamePartData) mdata.subGame.clone();
		}
		else
		{
			subGame = null;
			nullObjError("subGame");
		}
		if (mdata.gridTask != null)
		{
			gridTask = (GridTaskPartData)mdata.gridTask.clone();
		}
		else
		{
			gridTask = null;
			nullObjError("gridTask");
		}
		// pigSavingPot and piggyBank are separate fields of different types, each with its own
		// block. A missing pigSavingPot is reported as "pigSavingPot" and leaves piggyBank as
		// copied above.
		if (mdata.pigSavingPot != null)
		{
			pigSavingPot = (PigSavingPotPartData)mdata.pigSavingPot.clone();
		}
		else
		{
			pigSavingPot = null;
			nullObjError("pigSavingPot");
		}
		if (mdata.newTown != null)
		{
			newTown = (NewTownPartData)mdata.newTown.clone();
		}
		else
		{
			newTown = null;
			nullObjError("newTown");
		}
		if (mdata.battlePassPro != null)
		{
			battlePassPro = (BattlePassProPartData)mdata.battlePassPro.clone();
		}
		else
		{
			battlePassPro = null;
			nullObjError("battlePassPro");
		}

		// forestAdventure is separate from adventure and personalAdventure above, and a null here
		// leaves those two as already copied.
		if (mdata.forestAdventure != null)
		{
			forestAdventure = (ForestAdventurePartData)mdata.forestAdventure.clone();
		}
		else
		{
			forestAdventure = null;
			nullObjError("forestAdventure");
		}

		if (mdata.winningCard != null)
		{
			winningCard = (WinningCardPartData)mdata.winningCard.clone();
		}
		else
		{
			winningCard = null;
			nullObjError("winningCard");
		}

		if (mdata.multiCore != null)
		{
			multiCore = (MultiCorePartData) mdata.multiCore.clone();
		}
		else
		{
			multiCore = null;
			nullObjError("multiCore");
		}

		if (mdata.excavateMap != null)
		{
			excavateMap = (ExcavateMapPartData)mdata.excavateMap.clone();
		}
		else
		{
			excavateMap = null;
			nullObjError("excavateMap");
		}
		if (mdata.boxCollect != null)
		{
			boxCollect = (BoxCollectPartData)mdata.boxCollect.clone();
		}
		else
		{
			boxCollect = null;
			nullObjError("boxCollect");
		}
		if (mdata.olympic != null)
		{
			olympic = (OlympicPartData)mdata.olympic.clone();
		}
		else
		{
			olympic = null;
			nullObjError("olympic");
		}
		if (mdata.pk != null)
		{
			pk = (PkPartData)mdata.pk.clone();
		}
		else
		{
			pk = null;
			nullObjError("pk");
		}
		if (mdata.buffActivity != null)
		{
			buffActivity = (BuffActivityPartData)mdata.buffActivity.clone();
		}
		else
		{
			buffActivity = null;
			nullObjError("buffActivity");
		}
		if (mdata.continuousLevel != null)
        {
            continuousLevel = (ContinuousLevelPartData)mdata.continuousLevel.clone();
        }
        else
        {
            continuousLevel = null;
            nullObjError("continuousLevel");
        }

		if(mdata.fishing !=null)
        {
			fishing = (FishingPartData) mdata.fishing.clone();
        }
        else
        {
			fishing = null;
			nullObjError("fishing");
        }
		// Worked example for an entirely empty source: if every section field in mdata is null,
		// every block takes its else branch. This record then ends with all these fields null,
		// and, provided each call returns, nullObjError is called once per block in block order,
		// each time with that block's field name.
		if (mdata.signIn != null)
		{
			signIn = (SignInPartData) mdata.signIn.clone();
		}
		else
		{
			signIn = null;
			nullObjError("signIn");
		}
		// Last section block. A section field added to the class needs a block in this same
		// pattern: a clone cast to the field's type when present, and otherwise null plus
		// nullObjError with the field's own name.
		if (mdata.monopolyNew != null)
		{
			monopolyNew = (MonopolyNewPartData) mdata.monopolyNew.clone();
		}
		else
		{
			monopolyNew = null;
			// This is the method's last statement. toCopy returns nothing, so apart from the
			// fields themselves, the only trace of which sections were absent is the sequence of
			// nullObjError calls made along the way.
			nullObjError("monopolyNew");
		}
	}
}
