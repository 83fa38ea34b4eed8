/*
 * Renders a player's many per-feature part objects as an indented, readable text dump by appending
 * to one shared DataWriter. The single override walks 130 part fields in a fixed order. For each
 * field it writes the field's label, a colon, and then either the part's own text or a
 * placeholder. The part's text comes from calling its writeDataString with the same writer; the
 * placeholder is the part's type name followed by "=null". Every field yields a labelled entry
 * closed by writeEnter whether or not the part is set, and all state lives in the writer passed
 * through every nested call.
 */
using System.Linq;
using ShineEngine;

/// <summary>
/// 玩家系统分部列表数据
/// </summary>
public partial class HPlayerListData:GPlayerListData
{
	/// <summary>
	/// Override of the base hook that produces the player list's text form. It does not call
	/// base.toWriteDataString, so the text it adds comes only from the statements below, in source
	/// order. The writer must not be null, because the first statement dereferences it before any
	/// check. This method assigns no fields; it only reads each part field, tests it against null
	/// and hands the writer on.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Every entry follows the same five steps: writeTabs for the leading indentation, the
		// label, a colon, the value, then writeEnter. Worked example: with hsystem null, the entry
		// is the indentation, then hsystem:HSystemPartData=null, then whatever writeEnter emits.
		// With hsystem set, the text after the colon is whatever hsystem.writeDataString appends
		// to this same writer, so it follows the colon directly with no space.
		writer.writeTabs(); writer.sb.Append("hsystem"); writer.sb.Append(':'); if(hsystem!=null){hsystem.writeDataString(writer);}else{writer.sb.Append("HSystemPartData=null");} writer.writeEnter();
		// Labels are string literals rather than nameof expressions. Renaming a field such as
		// hfunc leaves the printed label unchanged, so change the literal together with the field
		// to keep dumps searchable by field name.
		writer.writeTabs(); writer.sb.Append("hfunc"); writer.sb.Append(':'); if(hfunc!=null){hfunc.writeDataString(writer);}else{writer.sb.Append("HFuncPartData=null");} writer.writeEnter();
		// The null check guards the nested call. Without it a missing part such as hactivity would
		// throw a NullReferenceException partway through the dump, and the entries already
		// appended to writer.sb would stay there with everything after them missing.
		writer.writeTabs(); writer.sb.Append("hactivity"); writer.sb.Append(':'); if(hactivity!=null){hactivity.writeDataString(writer);}else{writer.sb.Append("HActivityPartData=null");} writer.writeEnter();
		// A null part still produces its label and a writeEnter rather than being skipped. Because
		// of this, the labels of two different players' dumps appear in the same relative order
		// even when different parts are populated.
		writer.writeTabs(); writer.sb.Append("hrole"); writer.sb.Append(':'); if(hrole!=null){hrole.writeDataString(writer);}else{writer.sb.Append("HRolePartData=null");} writer.writeEnter();
		// Entries share no state except the writer, so swapping two of these statements only swaps
		// where the two labels appear in the output. Nothing else in the method depends on the
		// order.
		writer.writeTabs(); writer.sb.Append("hscene"); writer.sb.Append(':'); if(hscene!=null){hscene.writeDataString(writer);}else{writer.sb.Append("HScenePartData=null");} writer.writeEnter();
		// If a part's writeDataString throws, the exception leaves this method at that entry.
		// Nothing below it, including writeEnter for that entry, is written.
		writer.writeTabs(); writer.sb.Append("hcharacter"); writer.sb.Append(':'); if(hcharacter!=null){hcharacter.writeDataString(writer);}else{writer.sb.Append("HCharacterPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("hsocial"); writer.sb.Append(':'); if(hsocial!=null){hsocial.writeDataString(writer);}else{writer.sb.Append("HSocialPartData=null");} writer.writeEnter();
		// The placeholder names the part's type rather than repeating the label, as in
		// hbag:HBagPartData=null, so a reader can tell which kind of object was absent.
		writer.writeTabs(); writer.sb.Append("hbag"); writer.sb.Append(':'); if(hbag!=null){hbag.writeDataString(writer);}else{writer.sb.Append("HBagPartData=null");} writer.writeEnter();
		// The colon is appended as a separate char after the label instead of being part of the
		// label literal. Changing the separator therefore means editing it on every one of the 130
		// entries.
		writer.writeTabs(); writer.sb.Append("hmail"); writer.sb.Append(':'); if(hmail!=null){hmail.writeDataString(writer);}else{writer.sb.Append("HMailPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("hquest"); writer.sb.Append(':'); if(hquest!=null){hquest.writeDataString(writer);}else{writer.sb.Append("HQuestPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("hguide"); writer.sb.Append(':'); if(hguide!=null){hguide.writeDataString(writer);}else{writer.sb.Append("HGuidePartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("hfriend"); writer.sb.Append(':'); if(hfriend!=null){hfriend.writeDataString(writer);}else{writer.sb.Append("HFriendPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("hachievement"); writer.sb.Append(':'); if(hachievement!=null){hachievement.writeDataString(writer);}else{writer.sb.Append("HAchievementPartData=null");} writer.writeEnter();
		// Labels copy the field names exactly, whatever their prefix. From building onward most
		// labels have no leading h, matching fields such as building and store.
		writer.writeTabs(); writer.sb.Append("building"); writer.sb.Append(':'); if(building!=null){building.writeDataString(writer);}else{writer.sb.Append("BuildingPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("store"); writer.sb.Append(':'); if(store!=null){store.writeDataString(writer);}else{writer.sb.Append("StorePartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("hunion"); writer.sb.Append(':'); if(hunion!=null){hunion.writeDataString(writer);}else{writer.sb.Append("HUnionPartData=null");} writer.writeEnter();
		// Cost is fixed per entry. A null part needs five writer calls (writeTabs, label, colon,
		// placeholder, writeEnter), so a player whose 130 parts are all null still costs 650 calls
		// and yields 130 placeholder lines.
		writer.writeTabs(); writer.sb.Append("bundle"); writer.sb.Append(':'); if(bundle!=null){bundle.writeDataString(writer);}else{writer.sb.Append("BundlePartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("dailyReward"); writer.sb.Append(':'); if(dailyReward!=null){dailyReward.writeDataString(writer);}else{writer.sb.Append("DailyRewardPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("cardTower"); writer.sb.Append(':'); if(cardTower!=null){cardTower.writeDataString(writer);}else{writer.sb.Append("CardTowerPartData=null");} writer.writeEnter();
		// The placeholder here is PiggyPartData=null, not a name built from piggyBank.
		// Placeholders are independent literals that need not mirror the field name, so search a
		// dump by label rather than by placeholder text.
		writer.writeTabs(); writer.sb.Append("piggyBank"); writer.sb.Append(':'); if(piggyBank!=null){piggyBank.writeDataString(writer);}else{writer.sb.Append("PiggyPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("donut"); writer.sb.Append(':'); if(donut!=null){donut.writeDataString(writer);}else{writer.sb.Append("DonutPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("subscribe"); writer.sb.Append(':'); if(subscribe!=null){subscribe.writeDataString(writer);}else{writer.sb.Append("SubscribePartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("kite"); writer.sb.Append(':'); if(kite!=null){kite.writeDataString(writer);}else{writer.sb.Append("KitePartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("tower"); writer.sb.Append(':'); if(tower!=null){tower.writeDataString(writer);}else{writer.sb.Append("TowerPartData=null");} writer.writeEnter();
		// Each populated part writes into the same writer, so its output shares one buffer with
		// every other entry. Whatever indentation or line breaks it emits become part of this dump
		// between its label and the writeEnter that follows.
		writer.writeTabs(); writer.sb.Append("advertise"); writer.sb.Append(':'); if(advertise!=null){advertise.writeDataString(writer);}else{writer.sb.Append("AdvertisePartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("dailyChallenge"); writer.sb.Append(':'); if(dailyChallenge!=null){dailyChallenge.writeDataString(writer);}else{writer.sb.Append("DailyChallengePartData=null");} writer.writeEnter();
		// The digit in operationsActivity1 is carried into both the label and the placeholder
		// exactly as the field is named.
		writer.writeTabs(); writer.sb.Append("operationsActivity1"); writer.sb.Append(':'); if(operationsActivity1!=null){operationsActivity1.writeDataString(writer);}else{writer.sb.Append("OperationsActivity1PartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("shake"); writer.sb.Append(':'); if(shake!=null){shake.writeDataString(writer);}else{writer.sb.Append("ShakePartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("radar"); writer.sb.Append(':'); if(radar!=null){radar.writeDataString(writer);}else{writer.sb.Append("RadarPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("peach"); writer.sb.Append(':'); if(peach!=null){peach.writeDataString(writer);}else{writer.sb.Append("PeachPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("diaryDailyTask"); writer.sb.Append(':'); if(diaryDailyTask!=null){diaryDailyTask.writeDataString(writer);}else{writer.sb.Append("DiaryDailyTaskPartData=null");} writer.writeEnter();
		// battlePassSeason is one of four separate battle-pass-related entries, together with
		// activityBattlePass, battlePassNewSeason and battlePassPro further down. Each has its own
		// label and its own null placeholder.
		writer.writeTabs(); writer.sb.Append("battlePassSeason"); writer.sb.Append(':'); if(battlePassSeason!=null){battlePassSeason.writeDataString(writer);}else{writer.sb.Append("BattlePassSeasonPartData=null");} writer.writeEnter();
		// limitTimePassLevel and the later activityLimitTimePassLevel are distinct fields with
		// distinct entries, and this one always appears first in the output.
		writer.writeTabs(); writer.sb.Append("limitTimePassLevel"); writer.sb.Append(':'); if(limitTimePassLevel!=null){limitTimePassLevel.writeDataString(writer);}else{writer.sb.Append("LimitTimePassLevelPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("collectExchange"); writer.sb.Append(':'); if(collectExchange!=null){collectExchange.writeDataString(writer);}else{writer.sb.Append("CollectExchangePartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("whatsnew"); writer.sb.Append(':'); if(whatsnew!=null){whatsnew.writeDataString(writer);}else{writer.sb.Append("WhatsnewPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("driftingBottle"); writer.sb.Append(':'); if(driftingBottle!=null){driftingBottle.writeDataString(writer);}else{writer.sb.Append("DriftingBottlePartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("buildingItemSuitIncome"); writer.sb.Append(':'); if(buildingItemSuitIncome!=null){buildingItemSuitIncome.writeDataString(writer);}else{writer.sb.Append("BuildingItemSuitIncomePartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("friendMoments"); writer.sb.Append(':'); if(friendMoments!=null){friendMoments.writeDataString(writer);}else{writer.sb.Append("FriendMomentsPartData=null");} writer.writeEnter();
		// buildingGroupSkin is written here, well after building and buildingItemSuitIncome.
		// Related parts are not grouped, so their position in the dump follows only the order of
		// these statements.
		writer.writeTabs(); writer.sb.Append("buildingGroupSkin"); writer.sb.Append(':'); if(buildingGroupSkin!=null){buildingGroupSkin.writeDataString(writer);}else{writer.sb.Append("BuildingGroupSkinPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("monthSign"); writer.sb.Append(':'); if(monthSign!=null){monthSign.writeDataString(writer);}else{writer.sb.Append("MonthSignPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("luckSpin"); writer.sb.Append(':'); if(luckSpin!=null){luckSpin.writeDataString(writer);}else{writer.sb.Append("LuckSpinPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("millionaire"); writer.sb.Append(':'); if(millionaire!=null){millionaire.writeDataString(writer);}else{writer.sb.Append("MillionairePartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("wardrobe"); writer.sb.Append(':'); if(wardrobe!=null){wardrobe.writeDataString(writer);}else{writer.sb.Append("WardrobePartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("npcInteractive"); writer.sb.Append(':'); if(npcInteractive!=null){npcInteractive.writeDataString(writer);}else{writer.sb.Append("NpcInteractivePartData=null");} writer.writeEnter();
		// funEventGroup is handled exactly like the parts around it: one label, one colon, nested
		// text or placeholder, one writeEnter. No entry has special formatting.
		writer.writeTabs(); writer.sb.Append("funEventGroup"); writer.sb.Append(':'); if(funEventGroup!=null){funEventGroup.writeDataString(writer);}else{writer.sb.Append("FunEventGroupPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("fruitSlots"); writer.sb.Append(':'); if(fruitSlots!=null){fruitSlots.writeDataString(writer);}else{writer.sb.Append("FruitSlotsPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("golf"); writer.sb.Append(':'); if(golf!=null){golf.writeDataString(writer);}else{writer.sb.Append("GolfPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("dlc"); writer.sb.Append(':'); if(dlc!=null){dlc.writeDataString(writer);}else{writer.sb.Append("DlcPartData=null");} writer.writeEnter();
		// The placeholder casing differs from the label here: label pveSubmitProp, placeholder
		// PVESubmitPropPartData=null. The placeholder is a literal, so a case-sensitive search for
		// the label will not match it.
		writer.writeTabs(); writer.sb.Append("pveSubmitProp"); writer.sb.Append(':'); if(pveSubmitProp!=null){pveSubmitProp.writeDataString(writer);}else{writer.sb.Append("PVESubmitPropPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("gashapon"); writer.sb.Append(':'); if(gashapon!=null){gashapon.writeDataString(writer);}else{writer.sb.Append("GashaponPartData=null");} writer.writeEnter();
		// For subsectionRank the null placeholder reads GSubsectionRankPartData=null, a name
		// unlike the label. That text is what a reader will see whenever this part is absent.
		writer.writeTabs(); writer.sb.Append("subsectionRank"); writer.sb.Append(':'); if(subsectionRank!=null){subsectionRank.writeDataString(writer);}else{writer.sb.Append("GSubsectionRankPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("functionBuildingLevelUP"); writer.sb.Append(':'); if(functionBuildingLevelUP!=null){functionBuildingLevelUP.writeDataString(writer);}else{writer.sb.Append("FunctionBuildingLevelUPPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("vipLevel"); writer.sb.Append(':'); if(vipLevel!=null){vipLevel.writeDataString(writer);}else{writer.sb.Append("VipLevelPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("npcBranch"); writer.sb.Append(':'); if(npcBranch!=null){npcBranch.writeDataString(writer);}else{writer.sb.Append("NpcBranchPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("pvpCamp"); writer.sb.Append(':'); if(pvpCamp!=null){pvpCamp.writeDataString(writer);}else{writer.sb.Append("PvpCampPartData=null");} writer.writeEnter();
		// activityLimitTimePassLevel is printed under its own full label, so it is not confused
		// with limitTimePassLevel earlier in the dump.
		writer.writeTabs(); writer.sb.Append("activityLimitTimePassLevel"); writer.sb.Append(':'); if(activityLimitTimePassLevel!=null){activityLimitTimePassLevel.writeDataString(writer);}else{writer.sb.Append("ActivityLimitTimePassLevelPartData=null");} writer.writeEnter();
		// The label monoply is kept exactly as the field is spelled. It is a different entry from
		// monopolyNew, which is the final entry of the method.
		writer.writeTabs(); writer.sb.Append("monoply"); writer.sb.Append(':'); if(monoply!=null){monoply.writeDataString(writer);}else{writer.sb.Append("MonoplyPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("tiggerSlots"); writer.sb.Append(':'); if(tiggerSlots!=null){tiggerSlots.writeDataString(writer);}else{writer.sb.Append("TiggerSlotsPartData=null");} writer.writeEnter();
		// treasureHunt and treasureHunt2 further down are independent fields. Each one yields its
		// own entry and placeholder.
		writer.writeTabs(); writer.sb.Append("treasureHunt"); writer.sb.Append(':'); if(treasureHunt!=null){treasureHunt.writeDataString(writer);}else{writer.sb.Append("TreasureHuntPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("newTower"); writer.sb.Append(':'); if(newTower!=null){newTower.writeDataString(writer);}else{writer.sb.Append("NewTowerPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("blackJack"); writer.sb.Append(':'); if(blackJack!=null){blackJack.writeDataString(writer);}else{writer.sb.Append("BlackJackPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("cardSolitaire"); writer.sb.Append(':'); if(cardSolitaire!=null){cardSolitaire.writeDataString(writer);}else{writer.sb.Append("CardSolitairePartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("smashEgg"); writer.sb.Append(':'); if(smashEgg!=null){smashEgg.writeDataString(writer);}else{writer.sb.Append("SmashEggPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("guessColor"); writer.sb.Append(':'); if(guessColor!=null){guessColor.writeDataString(writer);}else{writer.sb.Append("GuessColorPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("treasureHunt2"); writer.sb.Append(':'); if(treasureHunt2!=null){treasureHunt2.writeDataString(writer);}else{writer.sb.Append("TreasureHunt2PartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("dotsBoxes"); writer.sb.Append(':'); if(dotsBoxes!=null){dotsBoxes.writeDataString(writer);}else{writer.sb.Append("DotsBoxesPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("goldenFlower"); writer.sb.Append(':'); if(goldenFlower!=null){goldenFlower.writeDataString(writer);}else{writer.sb.Append("GoldenFlowerPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("lastWin"); writer.sb.Append(':'); if(lastWin!=null){lastWin.writeDataString(writer);}else{writer.sb.Append("LastWinPartData=null");} writer.writeEnter();
		// buildItemPreSale, with no "ing", is a different label from buildingItemSuitIncome above.
		// Labels are matched only by exact text.
		writer.writeTabs(); writer.sb.Append("buildItemPreSale"); writer.sb.Append(':'); if(buildItemPreSale!=null){buildItemPreSale.writeDataString(writer);}else{writer.sb.Append("BuildItemPreSalePartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("adventure"); writer.sb.Append(':'); if(adventure!=null){adventure.writeDataString(writer);}else{writer.sb.Append("AdventurePartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("phasedAward"); writer.sb.Append(':'); if(phasedAward!=null){phasedAward.writeDataString(writer);}else{writer.sb.Append("PhasedAwardPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("personalAdventure"); writer.sb.Append(':'); if(personalAdventure!=null){personalAdventure.writeDataString(writer);}else{writer.sb.Append("PersonalAdventurePartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("constellChallenge"); writer.sb.Append(':'); if(constellChallenge!=null){constellChallenge.writeDataString(writer);}else{writer.sb.Append("ConstellChallengePartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("activityReturnEncore"); writer.sb.Append(':'); if(activityReturnEncore!=null){activityReturnEncore.writeDataString(writer);}else{writer.sb.Append("ActivityReturnEncorePartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("giftPackNewTemplate"); writer.sb.Append(':'); if(giftPackNewTemplate!=null){giftPackNewTemplate.writeDataString(writer);}else{writer.sb.Append("GiftPackNewTemplatePartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("pvpCollectExchange"); writer.sb.Append(':'); if(pvpCollectExchange!=null){pvpCollectExchange.writeDataString(writer);}else{writer.sb.Append("PvpCollectExchangePartData=null");} writer.writeEnter();
		// Every populated part's nested output is separated from the next entry by writeEnter on
		// this line pattern. Each following label therefore starts after a line end, however the
		// part ends its own text.
		writer.writeTabs(); writer.sb.Append("flopCards"); writer.sb.Append(':'); if(flopCards!=null){flopCards.writeDataString(writer);}else{writer.sb.Append("FlopCardsPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("puzzleGame"); writer.sb.Append(':'); if(puzzleGame!=null){puzzleGame.writeDataString(writer);}else{writer.sb.Append("PuzzleGamePartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("winningStreakRank"); writer.sb.Append(':'); if(winningStreakRank!=null){winningStreakRank.writeDataString(writer);}else{writer.sb.Append("WinningStreakRankPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("beatBoss"); writer.sb.Append(':'); if(beatBoss!=null){beatBoss.writeDataString(writer);}else{writer.sb.Append("BeatBossPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("tangramGame"); writer.sb.Append(':'); if(tangramGame!=null){tangramGame.writeDataString(writer);}else{writer.sb.Append("TangramGamePartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("decorate"); writer.sb.Append(':'); if(decorate!=null){decorate.writeDataString(writer);}else{writer.sb.Append("DecoratePartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("emigratedCompetition"); writer.sb.Append(':'); if(emigratedCompetition!=null){emigratedCompetition.writeDataString(writer);}else{writer.sb.Append("EmigratedCompetitionPartData=null");} writer.writeEnter();
		// The generic label other follows the same pattern as the named features, with
		// OtherPartData=null as its placeholder.
		writer.writeTabs(); writer.sb.Append("other"); writer.sb.Append(':'); if(other!=null){other.writeDataString(writer);}else{writer.sb.Append("OtherPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("anniversary"); writer.sb.Append(':'); if(anniversary!=null){anniversary.writeDataString(writer);}else{writer.sb.Append("AnniversaryPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("newPveCommitProps"); writer.sb.Append(':'); if(newPveCommitProps!=null){newPveCommitProps.writeDataString(writer);}else{writer.sb.Append("NewPveCommitPropsPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("degradedGiftPack"); writer.sb.Append(':'); if(degradedGiftPack!=null){degradedGiftPack.writeDataString(writer);}else{writer.sb.Append("DegradedGiftPackPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("dinnerParty"); writer.sb.Append(':'); if(dinnerParty!=null){dinnerParty.writeDataString(writer);}else{writer.sb.Append("DinnerPartyPartData=null");} writer.writeEnter();
		// Position in the dump is the only ordering guarantee. For example hsystem is always the
		// first label and monopolyNew the 130th, no matter which parts are null.
		writer.writeTabs(); writer.sb.Append("boardGame"); writer.sb.Append(':'); if(boardGame!=null){boardGame.writeDataString(writer);}else{writer.sb.Append("BoardGamePartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("airBalloon"); writer.sb.Append(':'); if(airBalloon!=null){airBalloon.writeDataString(writer);}else{writer.sb.Append("AirBalloonPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("community"); writer.sb.Append(':'); if(community!=null){community.writeDataString(writer);}else{writer.sb.Append("CommunityPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("debrisExchangeShop"); writer.sb.Append(':'); if(debrisExchangeShop!=null){debrisExchangeShop.writeDataString(writer);}else{writer.sb.Append("DebrisExchangeShopPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("eatChicken"); writer.sb.Append(':'); if(eatChicken!=null){eatChicken.writeDataString(writer);}else{writer.sb.Append("EatChickenPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("cardCollect"); writer.sb.Append(':'); if(cardCollect!=null){cardCollect.writeDataString(writer);}else{writer.sb.Append("CardCollectPartData=null");} writer.writeEnter();
		// The placeholder for diyCollect is DIYCollectPartData=null, whose casing again differs
		// from the label.
		writer.writeTabs(); writer.sb.Append("diyCollect"); writer.sb.Append(':'); if(diyCollect!=null){diyCollect.writeDataString(writer);}else{writer.sb.Append("DIYCollectPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("activityTask"); writer.sb.Append(':'); if(activityTask!=null){activityTask.writeDataString(writer);}else{writer.sb.Append("ActivityTaskPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("jewelMerge"); writer.sb.Append(':'); if(jewelMerge!=null){jewelMerge.writeDataString(writer);}else{writer.sb.Append("JewelMergePartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("pvpMultipleRank"); writer.sb.Append(':'); if(pvpMultipleRank!=null){pvpMultipleRank.writeDataString(writer);}else{writer.sb.Append("PvpMultipleRankPartData=null");} writer.writeEnter();
		// prerogative is handled like every other entry. The method makes no distinction between
		// parts that hold much data and parts that hold little; it only tests for null.
		writer.writeTabs(); writer.sb.Append("prerogative"); writer.sb.Append(':'); if(prerogative!=null){prerogative.writeDataString(writer);}else{writer.sb.Append("PrerogativePartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("dreamFlorist"); writer.sb.Append(':'); if(dreamFlorist!=null){dreamFlorist.writeDataString(writer);}else{writer.sb.Append("DreamFloristPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("dinnerPartyMerge"); writer.sb.Append(':'); if(dinnerPartyMerge!=null){dinnerPartyMerge.writeDataString(writer);}else{writer.sb.Append("DinnerPartyMergePartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("threeClear"); writer.sb.Append(':'); if(threeClear!=null){threeClear.writeDataString(writer);}else{writer.sb.Append("ThreeClearPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("escape"); writer.sb.Append(':'); if(escape!=null){escape.writeDataString(writer);}else{writer.sb.Append("EscapePartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("activityBattlePass"); writer.sb.Append(':'); if(activityBattlePass!=null){activityBattlePass.writeDataString(writer);}else{writer.sb.Append("ActivityBattlePassPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("bingo"); writer.sb.Append(':'); if(bingo!=null){bingo.writeDataString(writer);}else{writer.sb.Append("BingoPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("miniGame"); writer.sb.Append(':'); if(miniGame!=null){miniGame.writeDataString(writer);}else{writer.sb.Append("MiniGamePartData=null");} writer.writeEnter();
		// A field set to a part that has nothing to write still shows its label followed directly
		// by the writer's line end. An empty value is therefore visible as a bare label, unlike a
		// null part, which shows its placeholder.
		writer.writeTabs(); writer.sb.Append("excavateReward"); writer.sb.Append(':'); if(excavateReward!=null){excavateReward.writeDataString(writer);}else{writer.sb.Append("ExcavateRewardPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("periodicGift"); writer.sb.Append(':'); if(periodicGift!=null){periodicGift.writeDataString(writer);}else{writer.sb.Append("PeriodicGiftPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("dicePK"); writer.sb.Append(':'); if(dicePK!=null){dicePK.writeDataString(writer);}else{writer.sb.Append("DicePKPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("activityBox"); writer.sb.Append(':'); if(activityBox!=null){activityBox.writeDataString(writer);}else{writer.sb.Append("ActivityBoxPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("excavateMaze"); writer.sb.Append(':'); if(excavateMaze!=null){excavateMaze.writeDataString(writer);}else{writer.sb.Append("ExcavateMazePartData=null");} writer.writeEnter();
		// battlePassNewSeason is separate from battlePassSeason earlier and battlePassPro below,
		// so all three can appear in one dump with different values.
		writer.writeTabs(); writer.sb.Append("battlePassNewSeason"); writer.sb.Append(':'); if(battlePassNewSeason!=null){battlePassNewSeason.writeDataString(writer);}else{writer.sb.Append("BattlePassNewSeasonPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("mainLevelCollect"); writer.sb.Append(':'); if(mainLevelCollect!=null){mainLevelCollect.writeDataString(writer);}else{writer.sb.Append("MainLevelCollectPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("subGame"); writer.sb.Append(':'); if(subGame!=null){subGame.writeDataString(writer);}else{writer.sb.Append("SubGamePartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("gridTask"); writer.sb.Append(':'); if(gridTask!=null){gridTask.writeDataString(writer);}else{writer.sb.Append("GridTaskPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("pigSavingPot"); writer.sb.Append(':'); if(pigSavingPot!=null){pigSavingPot.writeDataString(writer);}else{writer.sb.Append("PigSavingPotPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("newTown"); writer.sb.Append(':'); if(newTown!=null){newTown.writeDataString(writer);}else{writer.sb.Append("NewTownPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("battlePassPro"); writer.sb.Append(':'); if(battlePassPro!=null){battlePassPro.writeDataString(writer);}else{writer.sb.Append("BattlePassProPartData=null");} writer.writeEnter();
		// forestAdventure follows the shared template. Any new part should be added the same way:
		// label literal, colon, null check with a nested call, type-named placeholder, then
		// writeEnter.
		writer.writeTabs(); writer.sb.Append("forestAdventure"); writer.sb.Append(':'); if(forestAdventure!=null){forestAdventure.writeDataString(writer);}else{writer.sb.Append("ForestAdventurePartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("winningCard"); writer.sb.Append(':'); if(winningCard!=null){winningCard.writeDataString(writer);}else{writer.sb.Append("WinningCardPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("multiCore"); writer.sb.Append(':'); if(multiCore!=null){multiCore.writeDataString(writer);}else{writer.sb.Append("MultiCorePartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("excavateMap"); writer.sb.Append(':'); if(excavateMap!=null){excavateMap.writeDataString(writer);}else{writer.sb.Append("ExcavateMapPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("boxCollect"); writer.sb.Append(':'); if(boxCollect!=null){boxCollect.writeDataString(writer);}else{writer.sb.Append("BoxCollectPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("olympic"); writer.sb.Append(':'); if(olympic!=null){olympic.writeDataString(writer);}else{writer.sb.Append("OlympicPartData=null");} writer.writeEnter();
		// The short label pk is printed exactly as written, and its placeholder is
		// PkPartData=null.
		writer.writeTabs(); writer.sb.Append("pk"); writer.sb.Append(':'); if(pk!=null){pk.writeDataString(writer);}else{writer.sb.Append("PkPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("buffActivity"); writer.sb.Append(':'); if(buffActivity!=null){buffActivity.writeDataString(writer);}else{writer.sb.Append("BuffActivityPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("continuousLevel"); writer.sb.Append(':'); if(continuousLevel!=null){continuousLevel.writeDataString(writer);}else{writer.sb.Append("ContinuousLevelPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("fishing"); writer.sb.Append(':'); if(fishing!=null){fishing.writeDataString(writer);}else{writer.sb.Append("FishingPartData=null");} writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("signIn"); writer.sb.Append(':'); if(signIn!=null){signIn.writeDataString(writer);}else{writer.sb.Append("SignInPartData=null");} writer.writeEnter();
		// This last entry also ends with writeEnter, so the dump finishes with a line end. To add
		// a part, append a statement in the same pattern; its place in this list decides its place
		// in the output.
		writer.writeTabs(); writer.sb.Append("monopolyNew"); writer.sb.Append(':'); if(monopolyNew!=null){monopolyNew.writeDataString(writer);}else{writer.sb.Append("MonopolyNewPartData=null");} writer.writeEnter();
	}
}
