/*
 * Computes red point counts by overriding toCountOne, which maps each RedPointType to a number
 * drawn from player parts, singleton managers, config tables or bool flags kept in
 * HGameC.playerSave; any type not handled here falls through to the base class. Many cases turn a
 * boolean check into 0 or 1, while others return real counts, such as skins, friend applications
 * or unwatched videos. Each public Set* method writes a save flag and then calls
 * GameC.redPoint.refreshOne for its type, so the badge is recounted at once through the private
 * getter that reads the same key.
 */
using System.Linq;
using ACTk;
using Hotfix.subGame;
using Hotfix.Turn;
using HotfixCommonTools;
using ShineEngine;
using TriPeaks.Global;
using Tripeaks.UI;
using Tripeaks.Utils;
using TriPeaks.DataControllers;
using Newtonsoft.Json;
using HRole = HRolePart;

/** 
 *红点控制
 * 方式一 : 通过event ===> GSkin定义 策划表定义事件
 * 方式二 :refreshOneRedPoint
 * 方式三 : hotfix 自己定义
 */
public class HRedPointControl : RedPointControl
{
    /// <summary>
    /// Returns the count for one red point type; 0 hides the badge. Most activity cases pass a
    /// fixed numeric id straight to the part's check and turn its bool into 0 or 1.
    /// </summary>
    protected override int toCountOne(int type)
    {
        switch (type)
        {
            case RedPointType.CardInGame:
                // The in-game card badge counts only occluder and task skins, while the hall badge
                // also counts scene and dialog skins.
                return GetSkinCount(new[]{RoleSkinType.OCCLUDER, RoleSkinType.TASK});
            case RedPointType.CardInHall:
                return GetSkinCount(new[]{RoleSkinType.SCENE, RoleSkinType.DIALOG, RoleSkinType.OCCLUDER, RoleSkinType.TASK});
            case RedPointType.Task:
                return GetTaskCount();
            case RedPointType.BranchTask:
                return GetBranchTaskCount();
            case RedPointType.MomentMoment:
                return GetMoment();
            case RedPointType.MomentMine:
                return GetMomentShare();
            case RedPointType.Bottle:
                return GetBottle();
            case RedPointType.MailUI:
                return GetMailFriendCount();
            case RedPointType.InviteTask:
                return GetInviteTaskCount();
            case RedPointType.ItemBagCollect:
                return GetFurnitureCollectCount();
            case RedPointType.Bag:
                return GetBagRedCount();
            case RedPointType.BagItem:
                return GetBagItemRedCount();
            case RedPointType.BagToken:
                return GetBagTokenRedCount();
            case RedPointType.BagDress:
                return GetBagFurnitureRedCount();
            case RedPointType.Achievement:
                return GetAchievementCount();
            case RedPointType.Mail:
                return GetMailRedCount();
            case RedPointType.DailyChallenge:
                return GetDailyChallengeCount();
            case RedPointType.DiaryTask:
                return checkDiary();
            case RedPointType.LiveTogether:
                var func = HGameC.player.hactivity.checkCanJoinActivityForG(32);
                // Shows only while activity 32 can be joined and the month-sign part's today flag
                // is false.
                if (!func || HGameC.player.monthSign.getHPartData().today) return 0;
                return 1;
            case RedPointType.SettingCard:
                return GetSettingCardRedCount();
            case RedPointType.Hq:
                if (!Singleton<hotfix.BattlePass.BattlePassManager>.Instance.HasRedPoint(true).Equals(true)) return 0;
                return 1;
            case RedPointType.InMapHq:
                if (!HGameC.player.battlePassSeason.HasRedPoint(false).Equals(true)) return 0;
                return 1;
            case RedPointType.NewSeasonUI:
                if (!HGameC.player.battlePassNewSeason.HasRedPoint(false).Equals(true)) return 0;
                return 1;
            case RedPointType.VIP:
                return GetVipRedCount();
            case RedPointType.HallMemoryWall:
                // HallMemoryWall always shows exactly one badge, whatever the player's state.
                return 1;
            case RedPointType.FavorPoint:
                return GetFavorPoint();
            case RedPointType.Fruit:
                return GetFruitSlotsRedCount();
            case RedPointType.InGameMemoryVideo:
                return GetVideoRedCount();
            case RedPointType.GameHallMemory:
                return GetMemoryRedCount();
            case RedPointType.Wardrobe:
                if (!HGameC.player.wardrobe.HasRedPoint()) return 0;
                return 1;
            case RedPointType.VipLevel:
                if (!HGameC.player.vipLevel.HasRedPoint()) return 0;
                return 1;
            case RedPointType.Advertise:
                if (!HGameC.player.advertise.HasRedPoint()) return 0;
                return 1;
            case RedPointType.Store:
                if (!HGameC.player.store.HasRedPoint()) return 0;
                return 1;
            case RedPointType.TouristMapDrawUI:
                // TouristMapDrawUI, and FriendFavorTog further down, always return 0, so those
                // badges never show from this method.
                return 0;
            case RedPointType.BuildingGiftPackBtn:
                if (HGameC.player.building.UnreceivedProsperityLevelGift() <= 0) return 0;
                return 1;
            case RedPointType.Bead:
                // Bead and TH2 return CheckRedPoint's value directly, which may be more than 1;
                // only Bead passes true.
                return HGameC.player.treasureHunt2.CheckRedPoint(true);
            case RedPointType.TH2:
                return HGameC.player.treasureHunt2.CheckRedPoint();
            case RedPointType.SlotMachines:
                if (!HGameC.player.lastWin.HasRedPoint()) return 0;
                return 1;
            case RedPointType.PhasedAward:
                if (!HGameC.player.phasedAward.HasRedPoint(491)) return 0;
                return 1; 
            case RedPointType.FriendFavor:
                return HGameC.player.npcBranch.GetFavorNewPoint();
            case RedPointType.FriendFavorTog:
                return 0;
            case RedPointType.PersonalAdventure:
                if (!HGameC.player.personalAdventure.HasRedPoint()) return 0;
                return 1;
            case RedPointType.BeadActivity:
                if (!HGameC.player.tiggerSlots.HasRedPoint()) return 0;
                return 1;
            case RedPointType.OperationPrune:
                if(!HGameC.player.pveSubmitProp.hasRed(229)) return 0;
                return 1;
            case RedPointType.BottomGift:
                if(!HGameC.player.pveSubmitProp.hasRed(230)) return 0;
                return 1;
            case RedPointType.AccurateRecomm:
                var activityLimitedTimeFunction = HGameUI.activityLimitedTimeEntry.BIsHasReward(524);
                if (!activityLimitedTimeFunction) return 0;
                return 1;
            case RedPointType.FBFans: 
                // Relies on getStringLong returning -1 for a missing key, so the badge shows until
                // a click time is saved under fbFansClickTime.
                if (HGameC.playerSave.getStringLong(ConstData.fbFansClickTime) < 0) return 1;
                return 0;
            case RedPointType.FreezedLand:
                if (!HGameC.player.puzzleGame.HasRedpoint(540).Equals(true)) return 0;
                return 1;
            case RedPointType.SmallAmountGiftPack:
                if (!HGameC.player.operationsActivity1.CheckSmallAmountGiftPackRedPoint()) return 0;
                return 1;
            case RedPointType.CallBackActivity:
                // The three call-back cases show only while the activity can be joined and the
                // player has not yet joined its function.
                var act = HGameC.player.hactivity.checkCanJoinActivityForG(445) &&
                          !HGameC.player.hfunc.hasJoinFuncByAcId(445);
                if (!act) return 0;
                return 1;
            case RedPointType.CallBackGiftPack:
                var gift = HGameC.player.hactivity.checkCanJoinActivityForG(53) &&
                          !HGameC.player.hfunc.hasJoinFuncByAcId(53);
                if (!gift) return 0;
                return 1;
            case RedPointType.CallBackBattlePass:
                var battlePass = HGameC.player.hactivity.checkCanJoinActivityForG(54) &&
                          !HGameC.player.hfunc.hasJoinFuncByAcId(54);
                if (!battlePass) return 0;
                return 1;
            case RedPointType.BuildingGroupSkin:
                if (!HGameC.player.buildingGroupSkin.HasRedPoint()) return 0;
                return 1;
            case RedPointType.Anniversary:
                if (!HGameC.player.anniversary.HasRedPoint()) return 0;
                return 1;
            case RedPointType.GameCard:
                if (!HGameC.player.adventure.HasActivityRedPoint(426)) return 0;
                return 1;
            case RedPointType.Decorate:
                // Decorate, Community and TeamTreasure, along with both DiyCollect cases, return
                // the manager's count directly rather than a 0/1 flag.
                return Singleton<DecorateControl>.Instance.GetMainRedPoint();
            case RedPointType.Community:
                return Singleton<CommunityControl>.Instance.HaveNewMessage();
            case RedPointType.TeamTreasure:
                return Singleton<CommunityControl>.Instance.CheckTeamTreasureHasReward();
            case RedPointType.CardCollect:
                if (!HGameC.player.cardCollect.HasRedPoint(715)) return 0;
                return 1;
            case RedPointType.DiyCollect:
                return HGameC.player.diyCollect.HasRedPoint(719);
            case RedPointType.JewelMerge:
                if (!HGameC.player.jewelMerge.HasRedPoint(726)) return 0;
                return 1;
            case RedPointType.DreamFlorist:
                if (!HGameC.player.dreamFlorist.HasRedPoint()) return 0;
                return 1;
            case RedPointType.DiyCollectJewel:
                return HGameC.player.diyCollect.HasRedPoint(770);
            case RedPointType.DinnerParty:
                if (!HGameC.player.dinnerPartyMerge.HasRedPoint(790)) return 0;
                return 1;
            case RedPointType.DragonBoatFestival:
                if (!HGameC.player.adventure.HasFunEventRedPoint()) return 0;
                return 1;
            case RedPointType.MiniGame:
                if (!HGameC.player.miniGame.HasRedPoint(792)) return 0;
                return 1;
            case RedPointType.Bingo:
                if (!HGameC.player.bingo.HasRedPoint(843)) return 0;
                return 1;
            case RedPointType.ExcavateReward:
                if (!HGameC.player.excavateReward.HasRedPoint()) return 0;
                return 1;
            case RedPointType.NewMainTask:
                if (!HGameC.player.mainLevelCollect.HasRedPoint(941)) return 0;
                return 1;
            case RedPointType.SubGame:
                if (!HGameC.player.subGame.HasRedPoint()) return 0;
                return 1;
            case RedPointType.GridTask:
                if (!HGameC.player.gridTask.HasRedPoint()) return 0;
                return 1;
            case RedPointType.CampaignBattlePass:
                // Unlike the other cases, the battle pass function id comes from the activity
                // config's functionID, and any positive result from HasReceiveReward shows the
                // badge.
                var activity = GActivityConfig.getG(539);
                if (HGameC.player.battlePassPro.HasReceiveReward(activity.functionID) <= 0) return 0;
                return 1;
            case RedPointType.NewTown:
                var win1=HGameC.player.newTown.HasRedPoint(946);
                if (!win1) return 0;
                return 1;
            case RedPointType.BoxCollect:
                if (!HGameC.player.boxCollect.HasRedPoint()) return 0;
                return 1;
            case RedPointType.Olympic:
                if (!HGameC.player.olympic.HasRedPoint()) return 0;
                return 1;
            case RedPointType.Pk:
                if (!HGameC.player.pk.IsWaitReward()) return 0;
                return 1;
            case RedPointType.Fishing:
                if (!HGameC.player.fishing.HasRedPoint()) return 0;
                return 1;
            case RedPointType.MonopolyNew:
                if (!HGameC.player.monopolyNew.HasRedPoint()) return 0;
                return 1;
            case RedPointType.MonopolyNewExchangeShop:
                if (!HGameC.player.monopolyNew.CanExchange()) return 0;
                return 1;
        }

        // Types with no case here are counted by RedPointControl's own logic.
        return base.toCountOne(type);
    }
    
    private int GetFavorPoint()
    {
        return HGameC.player.npcInteractive.GetFavorPoint();
    }

    /// <summary>
    /// Returns 0 while activity 33 cannot be joined. Otherwise it counts running daily tasks that
    /// are not in completeIDs and whose num has reached the task config's needNum. For example,
    /// with three running tasks where one is complete, one is at 5 of 5 and one is at 2 of 5, the
    /// count is 1.
    /// </summary>
    private int checkDiary()
    {
        int redCount = 0;
        var checkCan = HGameC.player.hactivity.checkCanJoinActivityForG(33);
        if (checkCan)
        {
            //每天的日常任务完成数
            SList<DiaryDailyTaskSaveData> dld = HGameC.player.diaryDailyTask.getHPartData().runningDatas.getValueList();
            IntList complete = HGameC.player.diaryDailyTask.getHPartData().completeIDs;
            for (int k = 0; k < dld.Count; k++)
            {
                DiaryDailyTaskSaveData d = dld[k];
                if (complete.contains(d.id))
                {
                    continue;
                }

                GDiaryDailyTaskConfig gConfig = GDiaryDailyTaskConfig.getG(d.id);
                GTaskConfig gTaskConfig = GTaskConfig.getG(gConfig.taskID);
                if (d.num >= gTaskConfig.needNum)
                {
                    redCount++;
                }
            }
        }
        else
        {
            return 0;
        }

        // While IsSameDay("diary_red") is false, the method returns 1 no matter what the task
        // count was.
        if (!GGameUtils.IsSameDay("diary_red"))
        {
            return 1;
        }

        return redCount;
    }

    /// <summary>
    /// Walks skinCache, keyed by skin type with a list of skin ids, and counts each id of a
    /// requested type whose config exists and has isShow set. For example, with types {OCCLUDER,
    /// TASK} and a cache of OCCLUDER:[a, b] and SCENE:[c], where a and b are shown, the result is
    /// 2. A null cache gives 0.
    /// </summary>
    private int GetSkinCount(int[] skinType)
    {
        int redCount = 0;
        HRole role = HGameC.player.hrole;

        if (role.skinCache != null)
        {
            role.skinCache.forEach((k, v) =>
            {
                for (int i = 0; i < v.Count; i++)
                {
                    // The type test is the same for every i in this list, so an unrequested type
                    // is skipped on each pass.
                    if (skinType.Contains(k))
                    {
                        GRoleSkinConfig c = GRoleSkinConfig.getG(k, v[i]);
                        if (c != null && c.isShow)
                        {
                            redCount++;
                        }
                    }
                }
            });
        }

        return redCount;
    }

    private int GetTaskCount()
    {
        // The Task red point always counts 0 here.
        return 0;
    }

    /// <summary>
    /// Saves the flag that GetBranchTaskCount reads, then refreshes BranchTask so the badge updates
    /// at once.
    /// </summary>
    public void SetNewBranch(bool isNew)
    {
        HGameC.playerSave.setBool("NewBranch", isNew);
        GameC.redPoint.refreshOne(RedPointType.BranchTask);
    }


    private int GetBranchTaskCount()
    {
        return HGameC.playerSave.getBool("NewBranch") ? 1 : 0;
    }

    private int GetInviteTaskCount()
    {
        return HGameC.playerSave.getBool(ConstData.HAS_NEW_INVITE_TASK) ? 1 : 0;
    }

    /// <summary>
    /// Returns 1 at the first completed achievement whose reward is unclaimed and whose group
    /// config exists and is not invalid; otherwise 0. It gives a presence flag, not a count.
    /// </summary>
    private int GetAchievementCount()
    {
        int count = 0;
        foreach (var data in HGameC.player.achievement.getPartData().completeDatas)
        {
            if(data.hasGotReward)continue;
            var config = GAchievementGroupConfig.getGroupConfig(data.id);
            if(config == null || config.invalid)continue;
            count = 1;
            break;
        }
        return count;
    }

    private int GetBagRedCount()
    {
        // Adds three 0/1 flags, so the bag badge ranges from 0 to 3.
        return GetBagItemRedCount() + GetBagTokenRedCount() + GetBagFurnitureRedCount();
    }

    private int GetBagItemRedCount()
    {
        var bag = HGameC.player.hbag.getContainer().getShowList();
        // The item flag is ignored while the bag's show list is null or empty.
        if (bag == null || bag.Count == 0)
            return 0;
        // An unset key reads as false through getBool, so the badge stays off until the flag is
        // saved as true.
        return HGameC.playerSave.getBool(ConstData.BAG_ITEM_STATE) == false ? 0 : 1;
    }

    private int GetBagTokenRedCount()
    {
        return HGameC.playerSave.getBool(ConstData.BAG_TOKEN_STATE) == false ? 0 : 1;    
    }

    private int GetBagFurnitureRedCount()
    {
        return HGameC.playerSave.getBool(ConstData.BAG_FURNITURE_STATE) == false ? 0 : 1;  
    }

    private int GetMailRedCount()
    {
        return HGameC.player.mail.getRedPointCount();
    }

    /// <summary>
    /// Same write-then-refresh pattern: DriftBottle feeds GetBottle, and the Moment setters below
    /// feed GetMoment and GetMomentShare.
    /// </summary>
    public void SetDriftBottle(bool isNew)
    {
        HGameC.playerSave.setBool("DriftBottle", isNew);
        GameC.redPoint.refreshOne(RedPointType.Bottle);
    }

    private int GetBottle()
    {
        return HGameC.playerSave.getBool("DriftBottle") == false ? 0 : 1;
    }

    public void SetNewMyMoment(bool isNew)
    {
        HGameC.playerSave.setBool("NewMyMoment", isNew);
        GameC.redPoint.refreshOne(RedPointType.MomentMine);
    }

    public void SetNewMoment(bool isNew)
    {
        HGameC.playerSave.setBool("NewMoment", isNew);
        GameC.redPoint.refreshOne(RedPointType.MomentMoment);
    }

    private int GetMoment()
    {
        return HGameC.playerSave.getBool("NewMoment") == false ? 0 : 1;
    }

    private int GetMomentShare()
    {
        return HGameC.playerSave.getBool("NewMyMoment") == false ? 0 : 1;
    }

    private int GetMailFriendCount()
    {
        // Counts pending friend applications only while hfriend.readAllMail is false; once it is
        // true, the mail badge is 0.
        return !HGameC.player.hfriend.readAllMail ? HGameC.player.friend.getPartData().applyDic.Count : 0;
    }
    
    //家具合集
    private int GetFurnitureCollectCount()
    {
        if(HGameC.player.func.isFunctionOpen(FunctionType.FurnitureCollect)) {
            // The function-open check comes first, so a locked feature never shows the badge even
            // if HasNew is true.
            return HGameC.player.buildingItemSuitIncome.HasNew() == false ? 0 : 1;        
        }
        return 0;
    }
    //每日挑战
    private int GetDailyChallengeCount()
    {
        if (HGameC.player.func.isFunctionOpen(FunctionType.DailyChallenge)) {
            return HGameC.player.hactivity.CheckEveryDay() == false?0 : 1;        
        }
        return 0;
    }
    
    //皮肤(设定卡片)
    private int GetSettingCardRedCount()
    {
        return GetSkinCount(new[] { RoleSkinType.DIALOG, RoleSkinType.SCENE });
    }
    
    private int GetFruitSlotsRedCount()
    {
        return 0;
    }

    private int GetVipRedCount()
    {
        var vipPlaySave = HGameC.playerSave.getBool("vipred");
        // The flag is inverted: the VIP badge shows until "vipred" is saved as true.
        return vipPlaySave == false ? 1 : 0;
    }
    
    private int GetVideoRedCount()
    {
        // Counts guide configs with a level above 0 and at or below the player's normal level
        // whose keep-int slot at 67000 plus the config id is still 0. For example, a config with
        // id 3 checks slot 67003.
        int result = 0;
        var configs = GGameSpineGuideConfig.getGDic();
        int normalLevelLevel = HGameC.player.hrole.getNormalLeveLevel();
        for (int i = 0; i < configs.Length; i++)
        {
            if (configs[i] != null && configs[i].level > 0 && configs[i].level <= normalLevelLevel)
            {
                // The cast to Player gives access to its system part, where the keep-int values
                // are read.
                if (((Player)HGameC.player).system.getKeepInt(67000 + configs[i].id) == 0)
                {
                    result++;
                }
            }
        }

        return result;
    }

    //游戏内回忆墙
    private int GetMemoryRedCount()
    {
        // Gives 1 if any memory config is unlocked by its type's rule and not yet rewarded,
        // otherwise 0. Main memories need args[0]; branch and option memories need at least two
        // args. A config of any other type, or one with too few args, stays inactive.
        int result = 0;
        HPlayer player = HGameC.player;

        var dic = GMyselfMemoryConfig.getGDic();
        foreach (GMyselfMemoryConfig config in dic)
        {
            var isActive = false;
            switch (config.type)
            {
                case GMyselfMemoryConfig.UnlockTypeMain:
                    if (config.args.Length == 0) break;
                    isActive = player.building.isMainTaskFinsih(config.args[0]);
                    break;
                case GMyselfMemoryConfig.UnlockTypeBranch:
                    // Branch configs with fewer than two args are skipped before args[1] is read.
                    if (config.args.Length <= 1)
                    {
                        break;
                    }
                    else
                    {
                        int branchType = config.args[0];
                        int branchStep = config.args[1];
                        isActive = player.dlc.TaskIsComplete(branchType, branchStep);
                        break;
                    }
                case GMyselfMemoryConfig.UnlockTypeOption:
                    if (config.args.Length <= 1) break;
                    int quizId = config.args[0];
                    int optionId = config.args[1];
                    isActive = player.npcBranch.IsOptionMake(quizId, optionId);
                    break;
            }

            //解锁和可领取
            if (isActive && !player.hachievement.IsMemoryReward(config.id))
            {
                // The loop keeps going after a hit, but the result can only stay at 1.
                result = 1;
            }
        }

        return result;
    }
}
