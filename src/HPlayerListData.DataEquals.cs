/*
 * Decides whether this player list data matches another instance closely enough that a view can
 * skip a refresh. toDataEquals casts the argument to HPlayerListData and walks a fixed sequence of
 * member objects. For each one, it first checks the other instance's member for null, then applies
 * the same null-or-dataEquals rule to this instance's member. The first mismatch returns false,
 * and later members are never looked at. True comes back only after every block has passed, so
 * equality depends only on the members compared here, in this order.
 */
using ShineEngine;

/// <summary>
	/// 视图建议实现dataEquals来避免被无意义的刷新
	/// </summary>
	public partial class HPlayerListData:GPlayerListData
	{
		/// <summary>
		/// Returns true when every member object listed below matches the argument's member, pair
		/// by pair. A pair matches when both sides are null, or when both are non-null and this
		/// side's dataEquals accepts the argument's object. Any other combination ends the method
		/// with false at once.
		/// </summary>
		protected override bool toDataEquals(BaseData data)
		{
			// Callers must pass a non-null HPlayerListData. A different runtime type makes this
			// cast throw InvalidCastException. A null argument passes the cast, but reading
			// re.hsystem on the next line then throws NullReferenceException.
			HPlayerListData re=(HPlayerListData)data;

			// Each block branches on the argument's member first, which gives four cases. Argument
			// non-null and this null: false. Both non-null: the result of dataEquals decides.
			// Argument null and this non-null: false. Both null: fall through to the next block.
			if(re.hsystem!=null)
			{
				// This guard means dataEquals is never invoked on a null receiver. Its argument is
				// also never null, because the outer test already established that re.hsystem is
				// non-null.
				if(hsystem==null)
					return false;
				
				// The call runs on this instance's member and passes the argument's member. Any
				// deeper comparison is left to that member type's own dataEquals.
				if(!hsystem.dataEquals(re.hsystem))
					return false;
			}
			else
			{
				// This branch runs only when the argument's member is null, so the pair matches
				// only when this side is null too. Two nulls count as equal and let the walk
				// continue.
				if(hsystem!=null)
					return false;
			}
			// This uses the same four-case rule as hsystem. For example, if hsystem matched and
			// both hfunc values are null, neither inner test fires and control moves on to
			// hactivity.
			if(re.hfunc!=null)
			{
				if(hfunc==null)
					return false;
				
				if(!hfunc.dataEquals(re.hfunc))
					return false;
			}
			else
			{
				if(hfunc!=null)
					return false;
			}
			// Worked case: say the argument has an hactivity object but this instance does not.
			// The outer test passes, the inner null test fires, and the method returns false.
			// hrole and every later member are left unexamined.
			if(re.hactivity!=null)
			{
				if(hactivity==null)
					return false;
				
				if(!hactivity.dataEquals(re.hactivity))
					return false;
			}
			else
			{
				if(hactivity!=null)
					return false;
			}
			// The mirror case shows up here. If this instance holds an hrole but the argument's
			// hrole is null, control goes to the else branch. The test there finds this side
			// non-null and returns false without calling dataEquals.
			if(re.hrole!=null)
			{
				if(hrole==null)
					return false;
				
				if(!hrole.dataEquals(re.hrole))
					return false;
			}
			else
			{
				if(hrole!=null)
					return false;
			}
			if(re.hscene!=null)
			{
				if(hscene==null)
					return false;
				
				if(!hscene.dataEquals(re.hscene))
					return false;
			}
			else
			{
				if(hscene!=null)
					return false;
			}
			// Every block is self-contained and shares no local state with the others. Reordering
			// blocks therefore changes only which mismatch is found first, not the final answer.
			if(re.hcharacter!=null)
			{
				if(hcharacter==null)
					return false;
				
				if(!hcharacter.dataEquals(re.hcharacter))
					return false;
			}
			else
			{
				if(hcharacter!=null)
					return false;
			}
			if(re.hsocial!=null)
			{
				if(hsocial==null)
					return false;
				
				if(!hsocial.dataEquals(re.hsocial))
					return false;
			}
			else
			{
				if(hsocial!=null)
					return false;
			}
			// A mismatch found here costs the full nested comparisons of every earlier member that
			// matched. The cost of a call grows with how far down the sequence the first
			// difference lies.
			if(re.hbag!=null)
			{
				if(hbag==null)
					return false;
				
				if(!hbag.dataEquals(re.hbag))
					return false;
			}
			else
			{
				if(hbag!=null)
					return false;
			}
			if(re.hmail!=null)
			{
				if(hmail==null)
					return false;
				
				if(!hmail.dataEquals(re.hmail))
					return false;
			}
			else
			{
				if(hmail!=null)
					return false;
			}
			if(re.hquest!=null)
			{
				if(hquest==null)
					return false;
				
				if(!hquest.dataEquals(re.hquest))
					return false;
			}
			else
			{
				if(hquest!=null)
					return false;
			}
			if(re.hguide!=null)
			{
				if(hguide==null)
					return false;
				
				if(!hguide.dataEquals(re.hguide))
					return false;
			}
			else
			{
				if(hguide!=null)
					return false;
			}
			if(re.hfriend!=null)
			{
				if(hfriend==null)
					return false;
				
				if(!hfriend.dataEquals(re.hfriend))
					return false;
			}
			else
			{
				if(hfriend!=null)
					return false;
			}
			if(re.hachievement!=null)
			{
				if(hachievement==null)
					return false;
				
				if(!hachievement.dataEquals(re.hachievement))
					return false;
			}
			else
			{
				if(hachievement!=null)
					return false;
			}
			// Members without the h prefix, starting here, follow exactly the same rule. The
			// prefix has no effect on how a pair is compared.
			if(re.building!=null)
			{
				if(building==null)
					return false;
				
				if(!building.dataEquals(re.building))
					return false;
			}
			else
			{
				if(building!=null)
					return false;
			}
			// The same null-or-dataEquals rule applies to store, with the argument's side tested
			// first.
			if(re.store!=null)
			{
				if(store==null)
					return false;
				
				if(!store.dataEquals(re.store))
					return false;
			}
			else
			{
				if(store!=null)
					return false;
			}
			if(re.hunion!=null)
			{
				if(hunion==null)
					return false;
				
				if(!hunion.dataEquals(re.hunion))
					return false;
			}
			else
			{
				if(hunion!=null)
					return false;
			}
			if(re.bundle!=null)
			{
				if(bundle==null)
					return false;
				
				if(!bundle.dataEquals(re.bundle))
					return false;
			}
			else
			{
				if(bundle!=null)
					return false;
			}
			if(re.dailyReward!=null)
			{
				if(dailyReward==null)
					return false;
				
				if(!dailyReward.dataEquals(re.dailyReward))
					return false;
			}
			else
			{
				if(dailyReward!=null)
					return false;
			}
			if(re.cardTower!=null)
			{
				if(cardTower==null)
					return false;
				
				if(!cardTower.dataEquals(re.cardTower))
					return false;
			}
			else
			{
				if(cardTower!=null)
					return false;
			}
			// piggyBank and pigSavingPot, further down, are separate members. Each is compared
			// only within its own block.
			if(re.piggyBank!=null)
			{
				if(piggyBank==null)
					return false;
				
				if(!piggyBank.dataEquals(re.piggyBank))
					return false;
			}
			else
			{
				if(piggyBank!=null)
					return false;
			}
			if(re.donut!=null)
			{
				if(donut==null)
					return false;
				
				if(!donut.dataEquals(re.donut))
					return false;
			}
			else
			{
				if(donut!=null)
					return false;
			}
			if(re.subscribe!=null)
			{
				if(subscribe==null)
					return false;
				
				if(!subscribe.dataEquals(re.subscribe))
					return false;
			}
			else
			{
				if(subscribe!=null)
					return false;
			}
			if(re.kite!=null)
			{
				if(kite==null)
					return false;
				
				if(!kite.dataEquals(re.kite))
					return false;
			}
			else
			{
				if(kite!=null)
					return false;
			}
			// tower is compared here and newTower much later. A match on one says nothing about
			// the other, and both must pass for the method to return true.
			if(re.tower!=null)
			{
				if(tower==null)
					return false;
				
				if(!tower.dataEquals(re.tower))
					return false;
			}
			else
			{
				if(tower!=null)
					return false;
			}
			if(re.advertise!=null)
			{
				if(advertise==null)
					return false;
				
				if(!advertise.dataEquals(re.advertise))
					return false;
			}
			else
			{
				if(advertise!=null)
					return false;
			}
			if(re.dailyChallenge!=null)
			{
				if(dailyChallenge==null)
					return false;
				
				if(!dailyChallenge.dataEquals(re.dailyChallenge))
					return false;
			}
			else
			{
				if(dailyChallenge!=null)
					return false;
			}
			// The digit is part of this member's name. The member is compared with the same rule
			// as every other one.
			if(re.operationsActivity1!=null)
			{
				if(operationsActivity1==null)
					return false;
				
				if(!operationsActivity1.dataEquals(re.operationsActivity1))
					return false;
			}
			else
			{
				if(operationsActivity1!=null)
					return false;
			}
			if(re.shake!=null)
			{
				if(shake==null)
					return false;
				
				if(!shake.dataEquals(re.shake))
					return false;
			}
			else
			{
				if(shake!=null)
					return false;
			}
			if(re.radar!=null)
			{
				if(radar==null)
					return false;
				
				if(!radar.dataEquals(re.radar))
					return false;
			}
			else
			{
				if(radar!=null)
					return false;
			}
			if(re.peach!=null)
			{
				if(peach==null)
					return false;
				
				if(!peach.dataEquals(re.peach))
					return false;
			}
			else
			{
				if(peach!=null)
					return false;
			}
			if(re.diaryDailyTask!=null)
			{
				if(diaryDailyTask==null)
					return false;
				
				if(!diaryDailyTask.dataEquals(re.diaryDailyTask))
					return false;
			}
			else
			{
				if(diaryDailyTask!=null)
					return false;
			}
			// battlePassSeason is one of several pass-related members. battlePassNewSeason,
			// battlePassPro and activityBattlePass each get their own block below, and all of them
			// must match.
			if(re.battlePassSeason!=null)
			{
				if(battlePassSeason==null)
					return false;
				
				if(!battlePassSeason.dataEquals(re.battlePassSeason))
					return false;
			}
			else
			{
				if(battlePassSeason!=null)
					return false;
			}
			// limitTimePassLevel and activityLimitTimePassLevel are distinct members. A difference
			// in either one makes the whole comparison false.
			if(re.limitTimePassLevel!=null)
			{
				if(limitTimePassLevel==null)
					return false;
				
				if(!limitTimePassLevel.dataEquals(re.limitTimePassLevel))
					return false;
			}
			else
			{
				if(limitTimePassLevel!=null)
					return false;
			}
			// collectExchange is compared here and pvpCollectExchange later, independently of each
			// other.
			if(re.collectExchange!=null)
			{
				if(collectExchange==null)
					return false;
				
				if(!collectExchange.dataEquals(re.collectExchange))
					return false;
			}
			else
			{
				if(collectExchange!=null)
					return false;
			}
			if(re.whatsnew!=null)
			{
				if(whatsnew==null)
					return false;
				
				if(!whatsnew.dataEquals(re.whatsnew))
					return false;
			}
			else
			{
				if(whatsnew!=null)
					return false;
			}
			if(re.driftingBottle!=null)
			{
				if(driftingBottle==null)
					return false;
				
				if(!driftingBottle.dataEquals(re.driftingBottle))
					return false;
			}
			else
			{
				if(driftingBottle!=null)
					return false;
			}
			if(re.buildingItemSuitIncome!=null)
			{
				if(buildingItemSuitIncome==null)
					return false;
				
				if(!buildingItemSuitIncome.dataEquals(re.buildingItemSuitIncome))
					return false;
			}
			else
			{
				if(buildingItemSuitIncome!=null)
					return false;
			}
			if(re.friendMoments!=null)
			{
				if(friendMoments==null)
					return false;
				
				if(!friendMoments.dataEquals(re.friendMoments))
					return false;
			}
			else
			{
				if(friendMoments!=null)
					return false;
			}
			if(re.buildingGroupSkin!=null)
			{
				if(buildingGroupSkin==null)
					return false;
				
				if(!buildingGroupSkin.dataEquals(re.buildingGroupSkin))
					return false;
			}
			else
			{
				if(buildingGroupSkin!=null)
					return false;
			}
			// Both sides may legitimately leave a member unset. Two null monthSign values count as
			// matching, so an unset member never blocks equality by itself.
			if(re.monthSign!=null)
			{
				if(monthSign==null)
					return false;
				
				if(!monthSign.dataEquals(re.monthSign))
					return false;
			}
			else
			{
				if(monthSign!=null)
					return false;
			}
			if(re.luckSpin!=null)
			{
				if(luckSpin==null)
					return false;
				
				if(!luckSpin.dataEquals(re.luckSpin))
					return false;
			}
			else
			{
				if(luckSpin!=null)
					return false;
			}
			if(re.millionaire!=null)
			{
				if(millionaire==null)
					return false;
				
				if(!millionaire.dataEquals(re.millionaire))
					return false;
			}
			else
			{
				if(millionaire!=null)
					return false;
			}
			if(re.wardrobe!=null)
			{
				if(wardrobe==null)
					return false;
				
				if(!wardrobe.dataEquals(re.wardrobe))
					return false;
			}
			else
			{
				if(wardrobe!=null)
					return false;
			}
			if(re.npcInteractive!=null)
			{
				if(npcInteractive==null)
					return false;
				
				if(!npcInteractive.dataEquals(re.npcInteractive))
					return false;
			}
			else
			{
				if(npcInteractive!=null)
					return false;
			}
			if(re.funEventGroup!=null)
			{
				if(funEventGroup==null)
					return false;
				
				if(!funEventGroup.dataEquals(re.funEventGroup))
					return false;
			}
			else
			{
				if(funEventGroup!=null)
					return false;
			}
			if(re.fruitSlots!=null)
			{
				if(fruitSlots==null)
					return false;
				
				if(!fruitSlots.dataEquals(re.fruitSlots))
					return false;
			}
			else
			{
				if(fruitSlots!=null)
					return false;
			}
			if(re.golf!=null)
			{
				if(golf==null)
					return false;
				
				if(!golf.dataEquals(re.golf))
					return false;
			}
			else
			{
				if(golf!=null)
					return false;
			}
			// The dataEquals call on dlc only happens once every earlier member has already
			// matched.
			if(re.dlc!=null)
			{
				if(dlc==null)
					return false;
				
				if(!dlc.dataEquals(re.dlc))
					return false;
			}
			else
			{
				if(dlc!=null)
					return false;
			}
			if(re.pveSubmitProp!=null)
			{
				if(pveSubmitProp==null)
					return false;
				
				if(!pveSubmitProp.dataEquals(re.pveSubmitProp))
					return false;
			}
			else
			{
				if(pveSubmitProp!=null)
					return false;
			}
			if(re.gashapon!=null)
			{
				if(gashapon==null)
					return false;
				
				if(!gashapon.dataEquals(re.gashapon))
					return false;
			}
			else
			{
				if(gashapon!=null)
					return false;
			}
			// Only this instance's subsectionRank object receives the dataEquals call. Whatever
			// that call returns is taken as the verdict for this pair.
			if(re.subsectionRank!=null)
			{
				if(subsectionRank==null)
					return false;
				
				if(!subsectionRank.dataEquals(re.subsectionRank))
					return false;
			}
			else
			{
				if(subsectionRank!=null)
					return false;
			}
			if(re.functionBuildingLevelUP!=null)
			{
				if(functionBuildingLevelUP==null)
					return false;
				
				if(!functionBuildingLevelUP.dataEquals(re.functionBuildingLevelUP))
					return false;
			}
			else
			{
				if(functionBuildingLevelUP!=null)
					return false;
			}
			if(re.vipLevel!=null)
			{
				if(vipLevel==null)
					return false;
				
				if(!vipLevel.dataEquals(re.vipLevel))
					return false;
			}
			else
			{
				if(vipLevel!=null)
					return false;
			}
			if(re.npcBranch!=null)
			{
				if(npcBranch==null)
					return false;
				
				if(!npcBranch.dataEquals(re.npcBranch))
					return false;
			}
			else
			{
				if(npcBranch!=null)
					return false;
			}
			if(re.pvpCamp!=null)
			{
				if(pvpCamp==null)
					return false;
				
				if(!pvpCamp.dataEquals(re.pvpCamp))
					return false;
			}
			else
			{
				if(pvpCamp!=null)
					return false;
			}
			if(re.activityLimitTimePassLevel!=null)
			{
				if(activityLimitTimePassLevel==null)
					return false;
				
				if(!activityLimitTimePassLevel.dataEquals(re.activityLimitTimePassLevel))
					return false;
			}
			else
			{
				if(activityLimitTimePassLevel!=null)
					return false;
			}
			// monoply and monopolyNew, near the end, are separate members with separate blocks.
			// Both are held to the same rule.
			if(re.monoply!=null)
			{
				if(monoply==null)
					return false;
				
				if(!monoply.dataEquals(re.monoply))
					return false;
			}
			else
			{
				if(monoply!=null)
					return false;
			}
			if(re.tiggerSlots!=null)
			{
				if(tiggerSlots==null)
					return false;
				
				if(!tiggerSlots.dataEquals(re.tiggerSlots))
					return false;
			}
			else
			{
				if(tiggerSlots!=null)
					return false;
			}
			// treasureHunt and treasureHunt2 are distinct members. Matching values in one do not
			// excuse a difference in the other.
			if(re.treasureHunt!=null)
			{
				if(treasureHunt==null)
					return false;
				
				if(!treasureHunt.dataEquals(re.treasureHunt))
					return false;
			}
			else
			{
				if(treasureHunt!=null)
					return false;
			}
			if(re.newTower!=null)
			{
				if(newTower==null)
					return false;
				
				if(!newTower.dataEquals(re.newTower))
					return false;
			}
			else
			{
				if(newTower!=null)
					return false;
			}
			if(re.blackJack!=null)
			{
				if(blackJack==null)
					return false;
				
				if(!blackJack.dataEquals(re.blackJack))
					return false;
			}
			else
			{
				if(blackJack!=null)
					return false;
			}
			if(re.cardSolitaire!=null)
			{
				if(cardSolitaire==null)
					return false;
				
				if(!cardSolitaire.dataEquals(re.cardSolitaire))
					return false;
			}
			else
			{
				if(cardSolitaire!=null)
					return false;
			}
			if(re.smashEgg!=null)
			{
				if(smashEgg==null)
					return false;
				
				if(!smashEgg.dataEquals(re.smashEgg))
					return false;
			}
			else
			{
				if(smashEgg!=null)
					return false;
			}
			if(re.guessColor!=null)
			{
				if(guessColor==null)
					return false;
				
				if(!guessColor.dataEquals(re.guessColor))
					return false;
			}
			else
			{
				if(guessColor!=null)
					return false;
			}
			// This block applies the same rule to the second treasureHunt member and is
			// independent of the earlier treasureHunt check.
			if(re.treasureHunt2!=null)
			{
				if(treasureHunt2==null)
					return false;
				
				if(!treasureHunt2.dataEquals(re.treasureHunt2))
					return false;
			}
			else
			{
				if(treasureHunt2!=null)
					return false;
			}
			if(re.dotsBoxes!=null)
			{
				if(dotsBoxes==null)
					return false;
				
				if(!dotsBoxes.dataEquals(re.dotsBoxes))
					return false;
			}
			else
			{
				if(dotsBoxes!=null)
					return false;
			}
			if(re.goldenFlower!=null)
			{
				if(goldenFlower==null)
					return false;
				
				if(!goldenFlower.dataEquals(re.goldenFlower))
					return false;
			}
			else
			{
				if(goldenFlower!=null)
					return false;
			}
			if(re.lastWin!=null)
			{
				if(lastWin==null)
					return false;
				
				if(!lastWin.dataEquals(re.lastWin))
					return false;
			}
			else
			{
				if(lastWin!=null)
					return false;
			}
			if(re.buildItemPreSale!=null)
			{
				if(buildItemPreSale==null)
					return false;
				
				if(!buildItemPreSale.dataEquals(re.buildItemPreSale))
					return false;
			}
			else
			{
				if(buildItemPreSale!=null)
					return false;
			}
			// The adventure-related members each get their own block: adventure here, then
			// personalAdventure and forestAdventure later. A mismatch in any one of them returns
			// false.
			if(re.adventure!=null)
			{
				if(adventure==null)
					return false;
				
				if(!adventure.dataEquals(re.adventure))
					return false;
			}
			else
			{
				if(adventure!=null)
					return false;
			}
			if(re.phasedAward!=null)
			{
				if(phasedAward==null)
					return false;
				
				if(!phasedAward.dataEquals(re.phasedAward))
					return false;
			}
			else
			{
				if(phasedAward!=null)
					return false;
			}
			if(re.personalAdventure!=null)
			{
				if(personalAdventure==null)
					return false;
				
				if(!personalAdventure.dataEquals(re.personalAdventure))
					return false;
			}
			else
			{
				if(personalAdventure!=null)
					return false;
			}
			if(re.constellChallenge!=null)
			{
				if(constellChallenge==null)
					return false;
				
				if(!constellChallenge.dataEquals(re.constellChallenge))
					return false;
			}
			else
			{
				if(constellChallenge!=null)
					return false;
			}
			if(re.activityReturnEncore!=null)
			{
				if(activityReturnEncore==null)
					return false;
				
				if(!activityReturnEncore.dataEquals(re.activityReturnEncore))
					return false;
			}
			else
			{
				if(activityReturnEncore!=null)
					return false;
			}
			if(re.giftPackNewTemplate!=null)
			{
				if(giftPackNewTemplate==null)
					return false;
				
				if(!giftPackNewTemplate.dataEquals(re.giftPackNewTemplate))
					return false;
			}
			else
			{
				if(giftPackNewTemplate!=null)
					return false;
			}
			if(re.pvpCollectExchange!=null)
			{
				if(pvpCollectExchange==null)
					return false;
				
				if(!pvpCollectExchange.dataEquals(re.pvpCollectExchange))
					return false;
			}
			else
			{
				if(pvpCollectExchange!=null)
					return false;
			}
			if(re.flopCards!=null)
			{
				if(flopCards==null)
					return false;
				
				if(!flopCards.dataEquals(re.flopCards))
					return false;
			}
			else
			{
				if(flopCards!=null)
					return false;
			}
			if(re.puzzleGame!=null)
			{
				if(puzzleGame==null)
					return false;
				
				if(!puzzleGame.dataEquals(re.puzzleGame))
					return false;
			}
			else
			{
				if(puzzleGame!=null)
					return false;
			}
			if(re.winningStreakRank!=null)
			{
				if(winningStreakRank==null)
					return false;
				
				if(!winningStreakRank.dataEquals(re.winningStreakRank))
					return false;
			}
			else
			{
				if(winningStreakRank!=null)
					return false;
			}
			if(re.beatBoss!=null)
			{
				if(beatBoss==null)
					return false;
				
				if(!beatBoss.dataEquals(re.beatBoss))
					return false;
			}
			else
			{
				if(beatBoss!=null)
					return false;
			}
			if(re.tangramGame!=null)
			{
				if(tangramGame==null)
					return false;
				
				if(!tangramGame.dataEquals(re.tangramGame))
					return false;
			}
			else
			{
				if(tangramGame!=null)
					return false;
			}
			if(re.decorate!=null)
			{
				if(decorate==null)
					return false;
				
				if(!decorate.dataEquals(re.decorate))
					return false;
			}
			else
			{
				if(decorate!=null)
					return false;
			}
			if(re.emigratedCompetition!=null)
			{
				if(emigratedCompetition==null)
					return false;
				
				if(!emigratedCompetition.dataEquals(re.emigratedCompetition))
					return false;
			}
			else
			{
				if(emigratedCompetition!=null)
					return false;
			}
			// Like every other member, other is compared only by its own null state and its own
			// dataEquals.
			if(re.other!=null)
			{
				if(other==null)
					return false;
				
				if(!other.dataEquals(re.other))
					return false;
			}
			else
			{
				if(other!=null)
					return false;
			}
			if(re.anniversary!=null)
			{
				if(anniversary==null)
					return false;
				
				if(!anniversary.dataEquals(re.anniversary))
					return false;
			}
			else
			{
				if(anniversary!=null)
					return false;
			}
			if(re.newPveCommitProps!=null)
			{
				if(newPveCommitProps==null)
					return false;
				
				if(!newPveCommitProps.dataEquals(re.newPveCommitProps))
					return false;
			}
			else
			{
				if(newPveCommitProps!=null)
					return false;
			}
			if(re.degradedGiftPack!=null)
			{
				if(degradedGiftPack==null)
					return false;
				
				if(!degradedGiftPack.dataEquals(re.degradedGiftPack))
					return false;
			}
			else
			{
				if(degradedGiftPack!=null)
					return false;
			}
			// dinnerParty here and dinnerPartyMerge below are checked independently, each under
			// the four-case rule.
			if(re.dinnerParty!=null)
			{
				if(dinnerParty==null)
					return false;
				
				if(!dinnerParty.dataEquals(re.dinnerParty))
					return false;
			}
			else
			{
				if(dinnerParty!=null)
					return false;
			}
			if(re.boardGame!=null)
			{
				if(boardGame==null)
					return false;
				
				if(!boardGame.dataEquals(re.boardGame))
					return false;
			}
			else
			{
				if(boardGame!=null)
					return false;
			}
			if(re.airBalloon!=null)
			{
				if(airBalloon==null)
					return false;
				
				if(!airBalloon.dataEquals(re.airBalloon))
					return false;
			}
			else
			{
				if(airBalloon!=null)
					return false;
			}
			if(re.community!=null)
			{
				if(community==null)
					return false;
				
				if(!community.dataEquals(re.community))
					return false;
			}
			else
			{
				if(community!=null)
					return false;
			}
			if(re.debrisExchangeShop!=null)
			{
				if(debrisExchangeShop==null)
					return false;
				
				if(!debrisExchangeShop.dataEquals(re.debrisExchangeShop))
					return false;
			}
			else
			{
				if(debrisExchangeShop!=null)
					return false;
			}
			if(re.eatChicken!=null)
			{
				if(eatChicken==null)
					return false;
				
				if(!eatChicken.dataEquals(re.eatChicken))
					return false;
			}
			else
			{
				if(eatChicken!=null)
					return false;
			}
			if(re.cardCollect!=null)
			{
				if(cardCollect==null)
					return false;
				
				if(!cardCollect.dataEquals(re.cardCollect))
					return false;
			}
			else
			{
				if(cardCollect!=null)
					return false;
			}
			if(re.diyCollect!=null)
			{
				if(diyCollect==null)
					return false;
				
				if(!diyCollect.dataEquals(re.diyCollect))
					return false;
			}
			else
			{
				if(diyCollect!=null)
					return false;
			}
			// Any mismatch up to this point has already returned. So activityTask is reached only
			// when every member before it matched or was null on both sides.
			if(re.activityTask!=null)
			{
				if(activityTask==null)
					return false;
				
				if(!activityTask.dataEquals(re.activityTask))
					return false;
			}
			else
			{
				if(activityTask!=null)
					return false;
			}
			if(re.jewelMerge!=null)
			{
				if(jewelMerge==null)
					return false;
				
				if(!jewelMerge.dataEquals(re.jewelMerge))
					return false;
			}
			else
			{
				if(jewelMerge!=null)
					return false;
			}
			if(re.pvpMultipleRank!=null)
			{
				if(pvpMultipleRank==null)
					return false;
				
				if(!pvpMultipleRank.dataEquals(re.pvpMultipleRank))
					return false;
			}
			else
			{
				if(pvpMultipleRank!=null)
					return false;
			}
			if(re.prerogative!=null)
			{
				if(prerogative==null)
					return false;
				
				if(!prerogative.dataEquals(re.prerogative))
					return false;
			}
			else
			{
				if(prerogative!=null)
					return false;
			}
			if(re.dreamFlorist!=null)
			{
				if(dreamFlorist==null)
					return false;
				
				if(!dreamFlorist.dataEquals(re.dreamFlorist))
					return false;
			}
			else
			{
				if(dreamFlorist!=null)
					return false;
			}
			if(re.dinnerPartyMerge!=null)
			{
				if(dinnerPartyMerge==null)
					return false;
				
				if(!dinnerPartyMerge.dataEquals(re.dinnerPartyMerge))
					return false;
			}
			else
			{
				if(dinnerPartyMerge!=null)
					return false;
			}
			if(re.threeClear!=null)
			{
				if(threeClear==null)
					return false;
				
				if(!threeClear.dataEquals(re.threeClear))
					return false;
			}
			else
			{
				if(threeClear!=null)
					return false;
			}
			if(re.escape!=null)
			{
				if(escape==null)
					return false;
				
				if(!escape.dataEquals(re.escape))
					return false;
			}
			else
			{
				if(escape!=null)
					return false;
			}
			if(re.activityBattlePass!=null)
			{
				if(activityBattlePass==null)
					return false;
				
				if(!activityBattlePass.dataEquals(re.activityBattlePass))
					return false;
			}
			else
			{
				if(activityBattlePass!=null)
					return false;
			}
			if(re.bingo!=null)
			{
				if(bingo==null)
					return false;
				
				if(!bingo.dataEquals(re.bingo))
					return false;
			}
			else
			{
				if(bingo!=null)
					return false;
			}
			if(re.miniGame!=null)
			{
				if(miniGame==null)
					return false;
				
				if(!miniGame.dataEquals(re.miniGame))
					return false;
			}
			else
			{
				if(miniGame!=null)
					return false;
			}
			// excavateReward, excavateMaze and excavateMap are three separate members. Each is
			// compared only in its own block.
			if(re.excavateReward!=null)
			{
				if(excavateReward==null)
					return false;
				
				if(!excavateReward.dataEquals(re.excavateReward))
					return false;
			}
			else
			{
				if(excavateReward!=null)
					return false;
			}
			if(re.periodicGift!=null)
			{
				if(periodicGift==null)
					return false;
				
				if(!periodicGift.dataEquals(re.periodicGift))
					return false;
			}
			else
			{
				if(periodicGift!=null)
					return false;
			}
			if(re.dicePK!=null)
			{
				if(dicePK==null)
					return false;
				
				if(!dicePK.dataEquals(re.dicePK))
					return false;
			}
			else
			{
				if(dicePK!=null)
					return false;
			}
			if(re.activityBox!=null)
			{
				if(activityBox==null)
					return false;
				
				if(!activityBox.dataEquals(re.activityBox))
					return false;
			}
			else
			{
				if(activityBox!=null)
					return false;
			}
			if(re.excavateMaze!=null)
			{
				if(excavateMaze==null)
					return false;
				
				if(!excavateMaze.dataEquals(re.excavateMaze))
					return false;
			}
			else
			{
				if(excavateMaze!=null)
					return false;
			}
			// This is the second of the season pass members. It is compared independently of
			// battlePassSeason above.
			if(re.battlePassNewSeason!=null)
			{
				if(battlePassNewSeason==null)
					return false;
				
				if(!battlePassNewSeason.dataEquals(re.battlePassNewSeason))
					return false;
			}
			else
			{
				if(battlePassNewSeason!=null)
					return false;
			}
			if(re.mainLevelCollect!=null)
			{
				if(mainLevelCollect==null)
					return false;
				
				if(!mainLevelCollect.dataEquals(re.mainLevelCollect))
					return false;
			}
			else
			{
				if(mainLevelCollect!=null)
					return false;
			}
			if(re.subGame!=null)
			{
				if(subGame==null)
					return false;
				
				if(!subGame.dataEquals(re.subGame))
					return false;
			}
			else
			{
				if(subGame!=null)
					return false;
			}
			if(re.gridTask!=null)
			{
				if(gridTask==null)
					return false;
				
				if(!gridTask.dataEquals(re.gridTask))
					return false;
			}
			else
			{
				if(gridTask!=null)
					return false;
			}
			if(re.pigSavingPot!=null)
			{
				if(pigSavingPot==null)
					return false;
				
				if(!pigSavingPot.dataEquals(re.pigSavingPot))
					return false;
			}
			else
			{
				if(pigSavingPot!=null)
					return false;
			}
			if(re.newTown!=null)
			{
				if(newTown==null)
					return false;
				
				if(!newTown.dataEquals(re.newTown))
					return false;
			}
			else
			{
				if(newTown!=null)
					return false;
			}
			// battlePassPro follows the same rule as the other pass members. A difference here
			// alone is enough to return false.
			if(re.battlePassPro!=null)
			{
				if(battlePassPro==null)
					return false;
				
				if(!battlePassPro.dataEquals(re.battlePassPro))
					return false;
			}
			else
			{
				if(battlePassPro!=null)
					return false;
			}
			if(re.forestAdventure!=null)
			{
				if(forestAdventure==null)
					return false;
				
				if(!forestAdventure.dataEquals(re.forestAdventure))
					return false;
			}
			else
			{
				if(forestAdventure!=null)
					return false;
			}
			if(re.winningCard!=null)
			{
				if(winningCard==null)
					return false;
				
				if(!winningCard.dataEquals(re.winningCard))
					return false;
			}
			else
			{
				if(winningCard!=null)
					return false;
			}
			if(re.multiCore!=null)
			{
				if(multiCore==null)
					return false;
				
				if(!multiCore.dataEquals(re.multiCore))
					return false;
			}
			else
			{
				if(multiCore!=null)
					return false;
			}
			if(re.excavateMap!=null)
			{
				if(excavateMap==null)
					return false;
				
				if(!excavateMap.dataEquals(re.excavateMap))
					return false;
			}
			else
			{
				if(excavateMap!=null)
					return false;
			}
			if(re.boxCollect!=null)
			{
				if(boxCollect==null)
					return false;
				
				if(!boxCollect.dataEquals(re.boxCollect))
					return false;
			}
			else
			{
				if(boxCollect!=null)
					return false;
			}
			if(re.olympic!=null)
			{
				if(olympic==null)
					return false;
				
				if(!olympic.dataEquals(re.olympic))
					return false;
			}
			else
			{
				if(olympic!=null)
					return false;
			}
			// pk is compared with the same null-or-dataEquals pattern as every other member.
			if(re.pk!=null)
			{
				if(pk==null)
					return false;
				
				if(!pk.dataEquals(re.pk))
					return false;
			}
			else
			{
				if(pk!=null)
					return false;
			}
			if(re.buffActivity!=null)
			{
				if(buffActivity==null)
					return false;
				
				if(!buffActivity.dataEquals(re.buffActivity))
					return false;
			}
			else
			{
				if(buffActivity!=null)
					return false;
			}
			if(re.continuousLevel!=null)
			{
				if(continuousLevel==null)
					return false;
				
				if(!continuousLevel.dataEquals(re.continuousLevel))
					return false;
			}
			else
			{
				if(continuousLevel!=null)
					return false;
			}
			if(re.fishing!=null)
			{
				if(fishing==null)
					return false;
				
				if(!fishing.dataEquals(re.fishing))
					return false;
			}
			else
			{
				if(fishing!=null)
					return false;
			}
			if(re.signIn!=null)
			{
				if(signIn==null)
					return false;
				
				if(!signIn.dataEquals(re.signIn))
					return false;
			}
			else
			{
				if(signIn!=null)
					return false;
			}
			// This is the last member compared. Any member the method should take into account
			// needs its own block before the final return. A member without one never affects the
			// result, so a change to it alone still yields true.
			if(re.monopolyNew!=null)
			{
				if(monopolyNew==null)
					return false;
				
				if(!monopolyNew.dataEquals(re.monopolyNew))
					return false;
			}
			else
			{
				if(monopolyNew!=null)
					return false;
			}
			// Reached only when no block has returned false. For example, two instances whose
			// members are all null compare equal here without a single dataEquals call being made.
			return true;
		}
	}
