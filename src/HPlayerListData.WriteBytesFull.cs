/*
 * Writes the full form of HPlayerListData to a BytesWriteStream by overriding an inherited
 * toWriteBytesFull. The method opens an object section with startWriteObj, then visits its 130
 * member fields in a fixed order, writing each non-null one through writeDataFullNotNull and
 * passing the name of each null one to nullObjError. It closes the section with the position it
 * got at the start. Nothing is kept between calls; the bytes come only from the instance's current
 * fields, so the order of the blocks below is the order of the fields in the written data.
 */
using ShineEngine;

/// <summary>
/// 主数据
/// </summary>
public partial class HPlayerListData:GPlayerListData
{
	/// <summary>
	/// Each field gets one identical block: test for null, write it if present, report its name if
	/// absent. No field is skipped silently, and no field is written twice. Anything that reads
	/// this data back has to expect the same fields in this exact sequence.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// The value returned here is kept in a local and handed unchanged to endWriteObj at the
		// end. The two calls frame everything in between, so every field write has to stay between
		// them.
		int __pos=stream.startWriteObj();
		
		// hsystem is the first field in the section. If hsystem, hfunc and hactivity are non-null
		// and hrole is null, the section begins hsystem, hfunc, hactivity, and the string "hrole"
		// goes to nullObjError. Whether anything after that is written depends on what
		// nullObjError does, since this method carries on to the next block.
		if(hsystem!=null)
		{stream.writeDataFullNotNull(hsystem);}
		else
		{nullObjError("hsystem");}
		
		if(hfunc!=null)
		{stream.writeDataFullNotNull(hfunc);}
		else
		{nullObjError("hfunc");}
		
		// These blocks do not depend on one another. A null in one does not change how any later
		// field is tested or written.
		if(hactivity!=null)
		{stream.writeDataFullNotNull(hactivity);}
		else
		{nullObjError("hactivity");}
		
		if(hrole!=null)
		{stream.writeDataFullNotNull(hrole);}
		else
		{nullObjError("hrole");}
		
		if(hscene!=null)
		{stream.writeDataFullNotNull(hscene);}
		else
		{nullObjError("hscene");}
		
		if(hcharacter!=null)
		{stream.writeDataFullNotNull(hcharacter);}
		else
		{nullObjError("hcharacter");}
		
		if(hsocial!=null)
		{stream.writeDataFullNotNull(hsocial);}
		else
		{nullObjError("hsocial");}
		
		// Moving a block, for example hbag ahead of hsocial, swaps where those two fields sit in
		// the written bytes even though the values are the same.
		if(hbag!=null)
		{stream.writeDataFullNotNull(hbag);}
		else
		{nullObjError("hbag");}
		
		if(hmail!=null)
		{stream.writeDataFullNotNull(hmail);}
		else
		{nullObjError("hmail");}
		
		if(hquest!=null)
		{stream.writeDataFullNotNull(hquest);}
		else
		{nullObjError("hquest");}
		
		if(hguide!=null)
		{stream.writeDataFullNotNull(hguide);}
		else
		{nullObjError("hguide");}
		
		if(hfriend!=null)
		{stream.writeDataFullNotNull(hfriend);}
		else
		{nullObjError("hfriend");}
		
		if(hachievement!=null)
		{stream.writeDataFullNotNull(hachievement);}
		else
		{nullObjError("hachievement");}
		
		// building, store and bundle break the "h" prefix pattern of the fields before them, but
		// they follow exactly the same null rule.
		if(building!=null)
		{stream.writeDataFullNotNull(building);}
		else
		{nullObjError("building");}
		
		if(store!=null)
		{stream.writeDataFullNotNull(store);}
		else
		{nullObjError("store");}
		
		if(hunion!=null)
		{stream.writeDataFullNotNull(hunion);}
		else
		{nullObjError("hunion");}
		
		if(bundle!=null)
		{stream.writeDataFullNotNull(bundle);}
		else
		{nullObjError("bundle");}
		
		// The order is fixed by the code and not by the field names or their types, so a rename
		// alone leaves the written layout unchanged.
		if(dailyReward!=null)
		{stream.writeDataFullNotNull(dailyReward);}
		else
		{nullObjError("dailyReward");}
		
		if(cardTower!=null)
		{stream.writeDataFullNotNull(cardTower);}
		else
		{nullObjError("cardTower");}
		
		if(piggyBank!=null)
		{stream.writeDataFullNotNull(piggyBank);}
		else
		{nullObjError("piggyBank");}
		
		if(donut!=null)
		{stream.writeDataFullNotNull(donut);}
		else
		{nullObjError("donut");}
		
		if(subscribe!=null)
		{stream.writeDataFullNotNull(subscribe);}
		else
		{nullObjError("subscribe");}
		
		if(kite!=null)
		{stream.writeDataFullNotNull(kite);}
		else
		{nullObjError("kite");}
		
		if(tower!=null)
		{stream.writeDataFullNotNull(tower);}
		else
		{nullObjError("tower");}
		
		if(advertise!=null)
		{stream.writeDataFullNotNull(advertise);}
		else
		{nullObjError("advertise");}
		
		if(dailyChallenge!=null)
		{stream.writeDataFullNotNull(dailyChallenge);}
		else
		{nullObjError("dailyChallenge");}
		
		// The string passed to nullObjError is typed in by hand in each block. If a field is
		// renamed and its string is not, the name reported no longer matches the field.
		if(operationsActivity1!=null)
		{stream.writeDataFullNotNull(operationsActivity1);}
		else
		{nullObjError("operationsActivity1");}
		
		if(shake!=null)
		{stream.writeDataFullNotNull(shake);}
		else
		{nullObjError("shake");}
		
		if(radar!=null)
		{stream.writeDataFullNotNull(radar);}
		else
		{nullObjError("radar");}
		
		if(peach!=null)
		{stream.writeDataFullNotNull(peach);}
		else
		{nullObjError("peach");}
		
		if(diaryDailyTask!=null)
		{stream.writeDataFullNotNull(diaryDailyTask);}
		else
		{nullObjError("diaryDailyTask");}
		
		if(battlePassSeason!=null)
		{stream.writeDataFullNotNull(battlePassSeason);}
		else
		{nullObjError("battlePassSeason");}
		
		if(limitTimePassLevel!=null)
		{stream.writeDataFullNotNull(limitTimePassLevel);}
		else
		{nullObjError("limitTimePassLevel");}
		
		if(collectExchange!=null)
		{stream.writeDataFullNotNull(collectExchange);}
		else
		{nullObjError("collectExchange");}
		
		// Every field here is written with writeDataFullNotNull. The null test just above each
		// call is the only guard for that call in this method.
		if(whatsnew!=null)
		{stream.writeDataFullNotNull(whatsnew);}
		else
		{nullObjError("whatsnew");}
		
		if(driftingBottle!=null)
		{stream.writeDataFullNotNull(driftingBottle);}
		else
		{nullObjError("driftingBottle");}
		
		if(buildingItemSuitIncome!=null)
		{stream.writeDataFullNotNull(buildingItemSuitIncome);}
		else
		{nullObjError("buildingItemSuitIncome");}
		
		if(friendMoments!=null)
		{stream.writeDataFullNotNull(friendMoments);}
		else
		{nullObjError("friendMoments");}
		
		if(buildingGroupSkin!=null)
		{stream.writeDataFullNotNull(buildingGroupSkin);}
		else
		{nullObjError("buildingGroupSkin");}
		
		if(monthSign!=null)
		{stream.writeDataFullNotNull(monthSign);}
		else
		{nullObjError("monthSign");}
		
		if(luckSpin!=null)
		{stream.writeDataFullNotNull(luckSpin);}
		else
		{nullObjError("luckSpin");}
		
		// In the middle of the list the same pattern holds. The check, the write and the name
		// string all refer to one field in each block.
		if(millionaire!=null)
		{stream.writeDataFullNotNull(millionaire);}
		else
		{nullObjError("millionaire");}
		
		if(wardrobe!=null)
		{stream.writeDataFullNotNull(wardrobe);}
		else
		{nullObjError("wardrobe");}
		
		if(npcInteractive!=null)
		{stream.writeDataFullNotNull(npcInteractive);}
		else
		{nullObjError("npcInteractive");}
		
		if(funEventGroup!=null)
		{stream.writeDataFullNotNull(funEventGroup);}
		else
		{nullObjError("funEventGroup");}
		
		if(fruitSlots!=null)
		{stream.writeDataFullNotNull(fruitSlots);}
		else
		{nullObjError("fruitSlots");}
		
		if(golf!=null)
		{stream.writeDataFullNotNull(golf);}
		else
		{nullObjError("golf");}
		
		if(dlc!=null)
		{stream.writeDataFullNotNull(dlc);}
		else
		{nullObjError("dlc");}
		
		// Some names differ only by a word or two, such as pveSubmitProp here and
		// newPveCommitProps further down. They are separate fields, each with its own block and
		// its own place in the order.
		if(pveSubmitProp!=null)
		{stream.writeDataFullNotNull(pveSubmitProp);}
		else
		{nullObjError("pveSubmitProp");}
		
		if(gashapon!=null)
		{stream.writeDataFullNotNull(gashapon);}
		else
		{nullObjError("gashapon");}
		
		if(subsectionRank!=null)
		{stream.writeDataFullNotNull(subsectionRank);}
		else
		{nullObjError("subsectionRank");}
		
		if(functionBuildingLevelUP!=null)
		{stream.writeDataFullNotNull(functionBuildingLevelUP);}
		else
		{nullObjError("functionBuildingLevelUP");}
		
		if(vipLevel!=null)
		{stream.writeDataFullNotNull(vipLevel);}
		else
		{nullObjError("vipLevel");}
		
		if(npcBranch!=null)
		{stream.writeDataFullNotNull(npcBranch);}
		else
		{nullObjError("npcBranch");}
		
		if(pvpCamp!=null)
		{stream.writeDataFullNotNull(pvpCamp);}
		else
		{nullObjError("pvpCamp");}
		
		if(activityLimitTimePassLevel!=null)
		{stream.writeDataFullNotNull(activityLimitTimePassLevel);}
		else
		{nullObjError("activityLimitTimePassLevel");}
		
		// monoply is the spelling used for this field, and it is separate from monopolyNew in the
		// last block. Each is checked and written on its own.
		if(monoply!=null)
		{stream.writeDataFullNotNull(monoply);}
		else
		{nullObjError("monoply");}
		
		if(tiggerSlots!=null)
		{stream.writeDataFullNotNull(tiggerSlots);}
		else
		{nullObjError("tiggerSlots");}
		
		if(treasureHunt!=null)
		{stream.writeDataFullNotNull(treasureHunt);}
		else
		{nullObjError("treasureHunt");}
		
		if(newTower!=null)
		{stream.writeDataFullNotNull(newTower);}
		else
		{nullObjError("newTower");}
		
		if(blackJack!=null)
		{stream.writeDataFullNotNull(blackJack);}
		else
		{nullObjError("blackJack");}
		
		if(cardSolitaire!=null)
		{stream.writeDataFullNotNull(cardSolitaire);}
		else
		{nullObjError("cardSolitaire");}
		
		if(smashEgg!=null)
		{stream.writeDataFullNotNull(smashEgg);}
		else
		{nullObjError("smashEgg");}
		
		if(guessColor!=null)
		{stream.writeDataFullNotNull(guessColor);}
		else
		{nullObjError("guessColor");}
		
		// treasureHunt2 is its own field, written here well after treasureHunt. The two are not
		// next to each other in the stream.
		if(treasureHunt2!=null)
		{stream.writeDataFullNotNull(treasureHunt2);}
		else
		{nullObjError("treasureHunt2");}
		
		if(dotsBoxes!=null)
		{stream.writeDataFullNotNull(dotsBoxes);}
		else
		{nullObjError("dotsBoxes");}
		
		if(goldenFlower!=null)
		{stream.writeDataFullNotNull(goldenFlower);}
		else
		{nullObjError("goldenFlower");}
		
		if(lastWin!=null)
		{stream.writeDataFullNotNull(lastWin);}
		else
		{nullObjError("lastWin");}
		
		if(buildItemPreSale!=null)
		{stream.writeDataFullNotNull(buildItemPreSale);}
		else
		{nullObjError("buildItemPreSale");}
		
		if(adventure!=null)
		{stream.writeDataFullNotNull(adventure);}
		else
		{nullObjError("adventure");}
		
		if(phasedAward!=null)
		{stream.writeDataFullNotNull(phasedAward);}
		else
		{nullObjError("phasedAward");}
		
		if(personalAdventure!=null)
		{stream.writeDataFullNotNull(personalAdventure);}
		else
		{nullObjError("personalAdventure");}
		
		if(constellChallenge!=null)
		{stream.writeDataFullNotNull(constellChallenge);}
		else
		{nullObjError("constellChallenge");}
		
		if(activityReturnEncore!=null)
		{stream.writeDataFullNotNull(activityReturnEncore);}
		else
		{nullObjError("activityReturnEncore");}
		
		if(giftPackNewTemplate!=null)
		{stream.writeDataFullNotNull(giftPackNewTemplate);}
		else
		{nullObjError("giftPackNewTemplate");}
		
		// pvpCollectExchange comes here, far from collectExchange earlier in the list. The write
		// order follows the block order in this method, not any grouping by name.
		if(pvpCollectExchange!=null)
		{stream.writeDataFullNotNull(pvpCollectExchange);}
		else
		{nullObjError("pvpCollectExchange");}
		
		if(flopCards!=null)
		{stream.writeDataFullNotNull(flopCards);}
		else
		{nullObjError("flopCards");}
		
		if(puzzleGame!=null)
		{stream.writeDataFullNotNull(puzzleGame);}
		else
		{nullObjError("puzzleGame");}
		
		if(winningStreakRank!=null)
		{stream.writeDataFullNotNull(winningStreakRank);}
		else
		{nullObjError("winningStreakRank");}
		
		if(beatBoss!=null)
		{stream.writeDataFullNotNull(beatBoss);}
		else
		{nullObjError("beatBoss");}
		
		if(tangramGame!=null)
		{stream.writeDataFullNotNull(tangramGame);}
		else
		{nullObjError("tangramGame");}
		
		if(decorate!=null)
		{stream.writeDataFullNotNull(decorate);}
		else
		{nullObjError("decorate");}
		
		if(emigratedCompetition!=null)
		{stream.writeDataFullNotNull(emigratedCompetition);}
		else
		{nullObjError("emigratedCompetition");}
		
		// other is treated like every other entry, with its own null check and its own reported
		// name.
		if(other!=null)
		{stream.writeDataFullNotNull(other);}
		else
		{nullObjError("other");}
		
		if(anniversary!=null)
		{stream.writeDataFullNotNull(anniversary);}
		else
		{nullObjError("anniversary");}
		
		if(newPveCommitProps!=null)
		{stream.writeDataFullNotNull(newPveCommitProps);}
		else
		{nullObjError("newPveCommitProps");}
		
		if(degradedGiftPack!=null)
		{stream.writeDataFullNotNull(degradedGiftPack);}
		else
		{nullObjError("degradedGiftPack");}
		
		if(dinnerParty!=null)
		{stream.writeDataFullNotNull(dinnerParty);}
		else
		{nullObjError("dinnerParty");}
		
		if(boardGame!=null)
		{stream.writeDataFullNotNull(boardGame);}
		else
		{nullObjError("boardGame");}
		
		if(airBalloon!=null)
		{stream.writeDataFullNotNull(airBalloon);}
		else
		{nullObjError("airBalloon");}
		
		if(community!=null)
		{stream.writeDataFullNotNull(community);}
		else
		{nullObjError("community");}
		
		if(debrisExchangeShop!=null)
		{stream.writeDataFullNotNull(debrisExchangeShop);}
		else
		{nullObjError("debrisExchangeShop");}
		
		if(eatChicken!=null)
		{stream.writeDataFullNotNull(eatChicken);}
		else
		{nullObjError("eatChicken");}
		
		if(cardCollect!=null)
		{stream.writeDataFullNotNull(cardCollect);}
		else
		{nullObjError("cardCollect");}
		
		if(diyCollect!=null)
		{stream.writeDataFullNotNull(diyCollect);}
		else
		{nullObjError("diyCollect");}
		
		if(activityTask!=null)
		{stream.writeDataFullNotNull(activityTask);}
		else
		{nullObjError("activityTask");}
		
		if(jewelMerge!=null)
		{stream.writeDataFullNotNull(jewelMerge);}
		else
		{nullObjError("jewelMerge");}
		
		// A field that is null on one call and set on a later call is written only on the later
		// call. Nothing here remembers earlier calls.
		if(pvpMultipleRank!=null)
		{stream.writeDataFullNotNull(pvpMultipleRank);}
		else
		{nullObjError("pvpMultipleRank");}
		
		if(prerogative!=null)
		{stream.writeDataFullNotNull(prerogative);}
		else
		{nullObjError("prerogative");}
		
		if(dreamFlorist!=null)
		{stream.writeDataFullNotNull(dreamFlorist);}
		else
		{nullObjError("dreamFlorist");}
		
		if(dinnerPartyMerge!=null)
		{stream.writeDataFullNotNull(dinnerPartyMerge);}
		else
		{nullObjError("dinnerPartyMerge");}
		
		if(threeClear!=null)
		{stream.writeDataFullNotNull(threeClear);}
		else
		{nullObjError("threeClear");}
		
		if(escape!=null)
		{stream.writeDataFullNotNull(escape);}
		else
		{nullObjError("escape");}
		
		if(activityBattlePass!=null)
		{stream.writeDataFullNotNull(activityBattlePass);}
		else
		{nullObjError("activityBattlePass");}
		
		if(bingo!=null)
		{stream.writeDataFullNotNull(bingo);}
		else
		{nullObjError("bingo");}
		
		if(miniGame!=null)
		{stream.writeDataFullNotNull(miniGame);}
		else
		{nullObjError("miniGame");}
		
		if(excavateReward!=null)
		{stream.writeDataFullNotNull(excavateReward);}
		else
		{nullObjError("excavateReward");}
		
		if(periodicGift!=null)
		{stream.writeDataFullNotNull(periodicGift);}
		else
		{nullObjError("periodicGift");}
		
		if(dicePK!=null)
		{stream.writeDataFullNotNull(dicePK);}
		else
		{nullObjError("dicePK");}
		
		if(activityBox!=null)
		{stream.writeDataFullNotNull(activityBox);}
		else
		{nullObjError("activityBox");}
		
		if(excavateMaze!=null)
		{stream.writeDataFullNotNull(excavateMaze);}
		else
		{nullObjError("excavateMaze");}
		
		// battlePassNewSeason and battlePassPro are different fields from battlePassSeason earlier
		// in the list. Each keeps its own place in the sequence.
		if(battlePassNewSeason!=null)
		{stream.writeDataFullNotNull(battlePassNewSeason);}
		else
		{nullObjError("battlePassNewSeason");}
		
		if(mainLevelCollect!=null)
		{stream.writeDataFullNotNull(mainLevelCollect);}
		else
		{nullObjError("mainLevelCollect");}
		
		if(subGame!=null)
		{stream.writeDataFullNotNull(subGame);}
		else
		{nullObjError("subGame");}
		
		if(gridTask!=null)
		{stream.writeDataFullNotNull(gridTask);}
		else
		{nullObjError("gridTask");}
		
		if(pigSavingPot!=null)
		{stream.writeDataFullNotNull(pigSavingPot);}
		else
		{nullObjError("pigSavingPot");}
		
		if(newTown!=null)
		{stream.writeDataFullNotNull(newTown);}
		else
		{nullObjError("newTown");}
		
		if(battlePassPro!=null)
		{stream.writeDataFullNotNull(battlePassPro);}
		else
		{nullObjError("battlePassPro");}
		
		if(forestAdventure!=null)
		{stream.writeDataFullNotNull(forestAdventure);}
		else
		{nullObjError("forestAdventure");}
		
		if(winningCard!=null)
		{stream.writeDataFullNotNull(winningCard);}
		else
		{nullObjError("winningCard");}
		
		// The remaining blocks up to monopolyNew follow the same three-step shape. Changing one
		// block's shape, for example writing a null field in some other way, changes the layout
		// only for that field's place.
		if(multiCore!=null)
		{stream.writeDataFullNotNull(multiCore);}
		else
		{nullObjError("multiCore");}
		
		if(excavateMap!=null)
		{stream.writeDataFullNotNull(excavateMap);}
		else
		{nullObjError("excavateMap");}
		
		if(boxCollect!=null)
		{stream.writeDataFullNotNull(boxCollect);}
		else
		{nullObjError("boxCollect");}
		
		if(olympic!=null)
		{stream.writeDataFullNotNull(olympic);}
		else
		{nullObjError("olympic");}
		
		if(pk!=null)
		{stream.writeDataFullNotNull(pk);}
		else
		{nullObjError("pk");}
		
		if(buffActivity!=null)
		{stream.writeDataFullNotNull(buffActivity);}
		else
		{nullObjError("buffActivity");}
		
		if(continuousLevel!=null)
		{stream.writeDataFullNotNull(continuousLevel);}
		else
		{nullObjError("continuousLevel");}
		
		if(fishing!=null)
		{stream.writeDataFullNotNull(fishing);}
		else
		{nullObjError("fishing");}
		
		// signIn is the second-to-last field written.
		if(signIn!=null)
		{stream.writeDataFullNotNull(signIn);}
		else
		{nullObjError("signIn");}

		// monopolyNew is the last field in the section. Any field added after it belongs here,
		// before endWriteObj, so that it is still inside the object section opened at the top.
		if (monopolyNew!=null)
		{stream.writeDataFullNotNull(monopolyNew);}
		else
		{nullObjError("monopolyNew");}
		
		// This closes the section with the position saved at the start. It runs after all 130
		// blocks, and no code in this method returns early or skips it.
		stream.endWriteObj(__pos);
	}
}
