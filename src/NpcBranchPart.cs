/*
 * Keeps one player's NPC side-story state. The state lives in NpcBranchPartData: NPC records
 * unlock from plot-config conditions, and chapters unlock by spending stars and pay prosperity the
 * first time they finish. Dialog options cost a currency or a charge purchase, move favor, and
 * lead to favor-level rewards. Each public action first changes the local data and then queues a
 * matching offline-work record. Chosen options are stored as optionId*1000+index. The class also
 * handles chapter ratings, tags and urges, "new" flags in player save, a coin gift-pack
 * suggestion, and a dialog-progress map that DialogIndexSavePatch builds once after data is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Facebook.MiniJSON;
using ShineEngine;
using TriPeaks.Global;
using TriPeaks.UI;
using UnityEngine;
using hotfix;

public class NpcBranchPart:PlayerBasePart
{
    /// <summary>
    /// The same player as the base me, cast to HPlayer in setMe so the hrole, hbag, building and
    /// wardrobe parts can be reached.
    /// </summary>
    public HPlayer hme;
    /// <summary>
    /// Typed view of the part data, assigned in setData; every method below reads npcs or scores
    /// through it, so none of them work before setData has run.
    /// </summary>
    private NpcBranchPartData _d;
    /// <summary>
    /// Upper bound accepted by SubmitScore and the default score GetChapterScore returns when a
    /// chapter has too few ratings.
    /// </summary>
    public const float ScoreMax = 5; 
    public object[] DialogParam;
    public bool IsNeedRefreshDialog;
    public bool IsFromStoryListUI;

    public override void setMe(Player player)
    {
        base.setMe(player);
        // A direct cast, so a player that is not an HPlayer throws InvalidCastException here
        // instead of leaving hme null.
        hme = (HPlayer) player;
    }

    public override void setData(BaseData data)
    {
        base.setData( data);
        // A direct cast, so data of any other type throws InvalidCastException here.
        _d = (NpcBranchPartData)data;
    }

    public NpcBranchPartData getHPartData()
    {
        return _d;
    }
    protected override BaseData createPartData()
    {
        return new NpcBranchPartData();
    }

    public override void init()
    {
        
    }

    public override void dispose()
    {
    }

    
    /// <summary>
    /// 读完数据后再次进行二次处理
    /// </summary>
    public override void afterReadData()
    {

    }
    public override void afterReadDataSecond()
    {
        base.afterReadDataSecond();
        //进行npc支线章节的对话存档补偿
        DialogIndexSavePatch();

    }

    public override void construct()
    {
    }

    protected override void beforeMakeData()
    {
    }

    /// <summary>
    /// 功能开启时调用(只影响主动执行的逻辑,不影响被动逻辑)
    /// </summary>
    /// <param name="id"></param>
    public override void onFunctionOpen(int id)
    {
    }

    public override void onFunctionClose(int id)
    {
    }

    public override void onDaily()
    {
        // Resets the daily purchase counter that GetTriggerGiftPack compares with
        // npcStoryGiftPackLimitTimes; it is stored as the string "0" because the counter is read
        // back with getStringNum.
        HGameC.playerSave.setString(ConstData. NpcStoryGiftPackTodayBuyTimes,"0");
    }

    /// <summary>
    /// 进入游戏时调用，检查是否存在已开启但是未解锁的，如果有则进行解锁(解锁npc则会解锁第一章节)
    /// </summary>
    public void checkUnlockNpc()
    {
        // Can be called repeatedly: doUnlockNpc returns early for NPCs that already have a record,
        // so only newly qualifying NPCs get created.
        foreach (var pair in GNPCBranchPlotConfig.getGDic().getValueList())
        {
            doUnlockNpc(pair);
        }
    }

    /// <summary>
    ///解锁一个npc
    /// </summary>
    private void doUnlockNpc(GNPCBranchPlotConfig plotConfig)
    {
        if (plotConfig == null)
        {
            me.errorLog("不存在的npc配置");
            return;
        }

        // An existing record ends the check before conditions are evaluated, so an NPC once
        // unlocked stays unlocked even if its open condition stops holding.
        if (_d.npcs[plotConfig.npcId] != null)
        {
            return;
        }

        if (!checkCondition(plotConfig.openConditions))
        {
            return;
        }

        // A new record starts with favor and stepFavor both at initFavor, so the first level's
        // progress counts the initial favor.
        var npc=new NpcBranchData();
        npc.initDefault();
        npc.npcId = plotConfig. npcId;
        npc.favor = plotConfig.initFavor;
        npc.stepFavor = plotConfig.initFavor;
        _d.npcs.put(plotConfig.npcId, npc);
        Ctrl.localLog("解锁一个npc "+plotConfig.npcId);
    }

    /// <summary>
    /// args[0] selects the condition type and args[1] is its threshold; any type not listed returns
    /// false, which keeps that NPC locked.
    /// </summary>
    private bool checkCondition(int[] args)
    {
        bool re = false;
        switch (args[0])
        {
            //100	玩家等级
            case GNPCBranchCondition.PlayerLv:
                // Inclusive comparison: threshold 10 is met at level 10, unlike unlockChapter,
                // which needs a level strictly above unlockLv.
                re = hme.hrole. getCurLevelLevel2()>= args[1];
                break;
            //103	套装
            case GNPCBranchCondition.SetCondition:
                re = hme.building.getHPartData().completeSets.contains(args[1]);
                break;
        }

        return re;
    }

    /// <summary>
    /// 获取npc好感度等级 ,从0开始
    /// </summary>
    private int favorLevel(int npcId)
    {
        if (_d.npcs[npcId] == null)
        {
            me.warnLog("不存在的npc");
            return 0;
        }

        var re = _d.npcs[npcId].favor;
        var plotConfig = GNPCBranchPlotConfig.getG(npcId);
        for (int i = 0; i < plotConfig.favorExp.Length; i++)
        {
            re = re - plotConfig.favorExp[i].value;
            if (re < 0)
            {
                return i;
            }
        }

        // Favor that covers every threshold is capped at the last index, so callers can index
        // favorExp with the result without going out of range.
        return plotConfig.favorExp.Length - 1;
    }

    /// <summary>
    /// 完成章节
    /// </summary>
    /// <param name="npcId"></param>
    /// <param name="chapterId"></param>
    ///  <returns>是否完成成功</returns>
    private bool finishChapter(int npcId, int chapterId)
    {
        var chapterConfig = GNPCBranchChapterConfig.getG(chapterId);
        if (chapterConfig == null)
        {
            me.errorLog("不存在的章节id", chapterId);
            return false;
        }

        var npc = _d.npcs[npcId];
        if (npc == null)
        {
            me.warnLog("不存在的npc");
            return false;
        }

        if (!npc.chapters.contains(chapterId))
        {
            // Checked before the add on the next line; after the add, contains is always true, so
            // moving these lines would stop prosperity from ever being paid.
            hme.hrole.addCurrency((int)Currency.Prop,chapterConfig.prosperity,231);
        }
        
        npc.chapters.add(chapterId);
        GamePlus.Analysis.EventTracker.Instance()
            .Add(EventLogConfig.prosperity_way, EventLogConfig.prosperity_npc_chapter)
            .Add(EventLogConfig.prosperity_delta,chapterConfig.prosperity)
            .LogEvent(EventLogConfig.prosperity_add_prosperity);
        GamePlus.Analysis.EventTracker.Instance()
            .Add(EventLogConfig.prosperity_scene, EventLogConfig.prosperity_npc_chapter)
            .Add(EventLogConfig.prosperity_num_change, chapterConfig.prosperity)
            .Add(EventLogConfig.prosperity_level, hme.building.getHPartData().curProsperityLv)
            .LogEventThinkData(EventLogConfig.prosperity_add_prosperity);
        
        return true;

    }

    /// <summary>
    /// 解锁章节(会消耗四叶草)
    /// </summary>
    /// <param name="npcId"></param>
    /// <param name="chapterId"></param>\
    /// <returns>解锁是否成功</returns>
    public bool unlockChapter(int npcId, int chapterId)
    {
        var chapterConfig = GNPCBranchChapterConfig.getG(chapterId);
        if (chapterConfig == null)
        {
            me.errorLog("npc支线解锁章节,不存在的章节id", chapterId);
            return false;
        }

        var npc = _d.npcs[npcId];
        if (npc == null)
        {
            me.warnLog("npc支线解锁章节,不存在的npc");
            return false;
        }

        if (npc.unlockedChapters.contains(chapterConfig.id))
        {
            me.warnLog("npc支线解锁章节,章节已解锁过");
            return false;
        }

        // A preChapter of 0 or below means there is no prerequisite; otherwise the previous
        // chapter must be finished (in chapters), not merely unlocked.
        if (!(chapterConfig.preChapter <= 0 || (chapterConfig.preChapter > 0 && npc.chapters.contains(chapterConfig.preChapter))))
        {
            me.warnLog("npc支线解锁章节,前置章节未解锁");
            return false;
        }

        // Strictly greater: with unlockLv 10 the player needs levelLevel 11.
        if (!(hme.hrole.getHPartData().levelLevel > chapterConfig.unlockLv))
        {
            me.warnLog("npc支线解锁章节,未达到章节解锁等级");
            return false;
        }      
        if (!hme.hrole.hasCurrency((int)Currency.Star, chapterConfig.unlockStar))
        {
            me.warnLog("npc支线解锁章节,解锁章节时四叶草不够");
            return false;
        }
        hme.hrole.costCurrency((int)Currency.Star, chapterConfig.unlockStar,225);
        npc.unlockedChapters.add(chapterId);
        return true;
    }
    
    /// <summary>
    /// 领取好感度奖励
    /// </summary>
    /// <param name="npcId"></param>
    /// <param name="favorId">价格id,好感度id</param>
    private bool getFavorReward(int npcId, int favorId)
    {
        var npc = _d.npcs[npcId];
        if (npc == null)
        {
            me.warnLog("领取失败,不存在的npc", npcId);
            return false;
        }

        if (npc.favorRewarded.contains(favorId))
        {
            me.warnLog("领取失败,此等级的好感度奖励已经领取过", npcId);
            return false;
        }

        var plotConfig = GNPCBranchPlotConfig.getG(npcId);

        var temp = 0;
        // If no key matches favorId, the loop sums every entry, so the reward requires the full
        // favor total.
        for (int i = 0; i < plotConfig.favorExp.Length; i++)
        {
            temp = temp + plotConfig.favorExp[i].value;
            if (favorId == plotConfig.favorExp[i].key)
            {
                break;
            }
        }


        if (npc.favor<temp)
        {
            return false;
        }
        
        // favorReward is indexed by favorId-1, so favorId 1 reads the first reward entry.
        var rewardId = plotConfig.favorReward[favorId-1];
        hme.hbag.addReward(rewardId,225);
        // Recording the id here makes the contains check above reject any second claim.
        npc.favorRewarded.add(favorId);


        return true;
    }
    
    /// <summary>
    /// 领取好感度奖励
    /// </summary>
    /// <param name="npcId"></param>
    /// <param name="favorId">价格id,好感度id</param>
    public bool canGetReward(int npcId, int favorId)
    {
        var npc = _d.npcs[npcId];
        if (npc == null)
        {
            me.warnLog("领取失败,不存在的npc", npcId);
            return false;
        }

        if (npc.favorRewarded.contains(favorId))
        {
            return false;
        }

        var plotConfig = GNPCBranchPlotConfig.getG(npcId);

        var temp = 0;
        for (int i = 0; i < plotConfig.favorExp.Length; i++)
        {
            temp = temp + plotConfig.favorExp[i].value;
            if (favorId == plotConfig.favorExp[i].key)
            {
                break;
            }
        }


        if (npc.favor<temp)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Spends the currency first and applies favor and prosperity only after the spend succeeds, so
    /// a shortfall changes nothing.
    /// </summary>
    private bool chooseOption(int npcId, int optionId, int index, HClassUtils.CheckReturn reVo)
    {
        if (!CostVirtualItem(reVo))
        {
            return false;
        }
        
        ChooseSuccess(npcId, index, reVo);
        return true;
    }

    /// <summary>
    /// costData here may already have the wardrobe discount subtracted by CheckChooseOption, so the
    /// amount checked and spent is the discounted price.
    /// </summary>
    private bool CostVirtualItem(HClassUtils.CheckReturn reVo)
    {
        if (!hme.hrole.hasCurrency(reVo.costData.key, reVo.costData.value))
        {
            me.warnLog(string.Format("选择时货币不足 {0} {1}", reVo.costData.key, reVo.costData.value));
            return false;
        }
            
        hme.hrole.costCurrency(reVo.costData.key, reVo.costData.value,225);
        if (reVo.costData.key == (int) Currency.Coin)
        {
            GamePlus.utils.GamePlusLog.Instance.GpLogGoldSpend("gold_buy_prop",reVo.costData.value,"NpcBranch","NpcBranch");
        }
        return true;
    }

    /// <summary>
    /// 检验换装优惠
    /// </summary>
    /// <param name="optionsConfig"></param>
    /// <param name="wardrobeItemIndex"></param>
    /// <returns></returns>
    public bool CheckHasWardrobeDiscount(GNPCBranchOptionConfig optionsConfig, int wardrobeItemIndex)
    {
        if (optionsConfig.wardrobeIds.Length == 0)
        {
            return false;
        }

        var goods = GWardrobeShopConfig.getG(optionsConfig.wardrobeIds[wardrobeItemIndex]);
        if (goods == null)
        {
            return false;
        }
        if (!hme.wardrobe.getHPartData().ownIDsMap.contains(goods.wardrobeItemId))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 是否存在换装子选项
    /// </summary>
    /// <param name="optionId"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    private bool IsHasWardrobeSubOption(int optionId, int index)
    {
        var optionsConfig = GNPCBranchOptionConfig.getG(optionId);
        if (optionsConfig == null)
        {
            Ctrl.errorLog(string.Format("支线选项错误， optionId {0}", optionId));
            return false;
        }

        if (index != (int)PayIndex.Currency)
        {
            return false;
        }

        if (optionsConfig.wardrobeIds.Length==0)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 获取换装选项减免金额
    /// </summary>
    /// <param name="optionId"></param>
    /// <returns></returns>
    public int GetWardrobeDiscountCoin(int optionId)
    {
        var optionsConfig = GNPCBranchOptionConfig.getG(optionId);
        if (optionsConfig == null)
        {
            Ctrl.log(string.Format("支线选项错误， optionId {0}", optionId));
            return 0 ;
        }

        var totalDiscount = 0;//总计优惠
        for (int i = 0; i < optionsConfig.wardrobeIds.Length; i++)
        {
            if (optionsConfig.wardrobeIds[i] > 0)
            {
                GWardrobeShopConfig wardrobeG = GWardrobeShopConfig.getG(optionsConfig.wardrobeIds[i]);
                if (CheckHasWardrobeDiscount( optionsConfig,i))
                {
                    GWardrobeItemConfig g =
                        GWardrobeItemConfig.GetGToB(wardrobeG.wardrobeItemId,HGameC.player.hrole.IsUseNewRole());
                    totalDiscount = totalDiscount + g.cointransfer.value;
                }
            }
        }
        

        return totalDiscount;
    }
    
    /// <summary>
    /// 检验选择条件
    /// </summary>
    /// <param name="npcId"></param>
    /// <param name="optionId"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    private HClassUtils.CheckReturn CheckChooseOption(int npcId, int optionId, int index)
    {
        var re = new HClassUtils.CheckReturn();
        re.data = _d.npcs[npcId];
        re.isValid = false;
        if (CheckBranchOptionHasChange(npcId,optionId,index))
        {
            me.warnLog("npc支线,已经选择过的选项", npcId, optionId);
            return re;
        }
        
        if (re.data==null)
        {
            me.warnLog("选择时不存在的npc", npcId);
            return re;
        }
        re.optionsConfig = GNPCBranchOptionConfig.getG(optionId);
        if (re.optionsConfig == null)
        {
            me.warnLog("选择时不存在的选项配置", optionId);
            return re;
        }

        if (index >= re.optionsConfig.cost.Length)
        {
            me.warnLog("选择时错误的选项配置", optionId, npcId, index);
            return re;
        }

        // The cost is copied into a new DIntData so the discount subtraction below changes only
        // this result, not the option config's cost entry.
        re.costData = new DIntData();
        re.costData.key = re.optionsConfig.cost[index].key;
        re.costData.value = re.optionsConfig.cost[index].value;

        var discountCoin = 0;//选项优惠价格
        if (IsHasWardrobeSubOption( optionId, index))//额外换装选项优惠逻辑
        {
            var totalDiscountCoin = GetWardrobeDiscountCoin(re.optionsConfig.id);
            if (totalDiscountCoin > 0)
            {
                discountCoin += totalDiscountCoin;    
            }
        }

        re.discountCoin = discountCoin;

        // The discount is taken off only coin prices. Example: 300 coins with a 120 discount costs
        // 180. For other currencies the discount stays in discountCoin, and ChooseSuccess pays it
        // out as coins instead.
        if (re.costData.key == (int) Currency.Coin)
        {
            re.costData.value -= discountCoin;
        }

        re.isValid = true;
        return re;
    }

    /// <summary>
    /// 选择条件成功
    /// </summary>
    /// <param name="npcId"></param>
    /// <param name="index"></param>
    /// <param name="reVo"></param>
    private void ChooseSuccess(int npcId, int index, HClassUtils.CheckReturn reVo)
    {
        if (!reVo.isValid)
        {
            return;
        }
        
        var optionsConfig = reVo.optionsConfig;
        var npc = reVo.data;
        
        var plotConfig = GNPCBranchPlotConfig.getG(npcId);
        var curFavorLv = favorLevel(npcId);
        // The needed experience is taken for the level before this change, so a single choice can
        // cross at most one level boundary in stepFavor.
        var needExp = plotConfig.favorExp[curFavorLv].value;
        var addValue = optionsConfig.favorate[index];
        var allValue = npc.stepFavor + addValue;

        // Example for a gain: with stepFavor 80, addValue 30 and needExp 100, stepFavor becomes
        // 110, then 10 after subtracting needExp. favor rises by 30.
        if (allValue >= 0)
        {
            npc.favor += addValue; //加总好感度
            npc.stepFavor += addValue; //加经验
            if (npc.stepFavor >= needExp)
            {
                npc.stepFavor -= needExp;
            }
        }
        else
        {
            // allValue - addValue equals the old stepFavor, so a loss larger than current progress
            // removes only that progress from favor. Example: stepFavor 30 and addValue -50 lowers
            // favor by 30 and resets stepFavor to 0; favor is clamped at 0.
            npc.favor -= allValue - addValue;
            npc.stepFavor = 0;
            if (npc.favor <= 0)
            {
                npc.favor = 0;
            }
        }

        //加福气值
        var prosperity = optionsConfig.prosperity[index];
        var optionsCode = optionsConfig.id * 1000 + index;
        
        // Prosperity is paid only for an option code not yet recorded; the code is added after
        // this check, so a repeated choice pays nothing.
        if (!npc.options.contains(optionsCode))
        {
            hme.hrole.addCurrency((int) Currency.Prop, prosperity,231);
        }
        //选项购买给金币
        if (IsHasWardrobeSubOption( optionsConfig.id, index) && reVo.costData.key != (int) Currency.Coin)
        {
            hme.hrole.addCurrency((int) Currency.Coin, reVo.discountCoin,206);  
        }
        npc.options.add(optionsCode);
        GamePlus.Analysis.EventTracker.Instance()
            .Add(EventLogConfig.prosperity_way, EventLogConfig.prosperity_npc_option)
            .Add(EventLogConfig.prosperity_delta,prosperity)
            .LogEvent(EventLogConfig.prosperity_add_prosperity);
        GamePlus.Analysis.EventTracker.Instance()
            .Add(EventLogConfig.prosperity_scene, EventLogConfig.prosperity_npc_option)
            .Add(EventLogConfig.prosperity_num_change, prosperity)
            .Add(EventLogConfig.prosperity_level, hme.building.getHPartData().curProsperityLv)
            .LogEventThinkData(EventLogConfig.prosperity_add_prosperity);
    }

    
    /// <summary>
    /// 支线选项是否产生改变
    /// </summary>
    /// <param name="npcId"></param>
    /// <param name="optionId"></param>
    /// <param name="index"></param>
    public bool CheckBranchOptionHasChange(int npcId, int optionId, int index)
    {
        var optionsConfig = GNPCBranchOptionConfig.getG(optionId);
        if (optionsConfig == null)
        {
            return false;
        }
        var optionsCode = optionsConfig.id * 1000 + index;
        var npc = _d.npcs[npcId];
        if (npc == null)
        {
            return false;
        }
        if (!npc.options.contains(optionsCode))
        {
            return false;
        }

        return true;
    }
    /// <summary>
    /// 完成章节,添加福气值，
    /// </summary>
    /// <param name="npcId"></param>
    /// <param name="chapterId"></param>
    /// <param name="callBack">执行结果</param>
    public void FinishChapter(int npcId, int chapterId, Action<bool> callBack = null)
    {
        var re = finishChapter(npcId, chapterId);
        if (re)
        {
            NpcBranChapCWData data =new NpcBranChapCWData();
            data.npcId = npcId;
            data.chapterId = chapterId;
            GameC.offline.addOfflineWork(data);
        }
        if (callBack!=null)
        {
            callBack(re);
        }
        RefreshBranchTaskTip();
    }
    
    /// <summary>
    /// 解锁章节
    /// </summary>
    /// <param name="npcId"></param>
    /// <param name="chapterId"></param>
    /// <param name="callBack">执行结果</param>
    public void UnlockChapter(int npcId, int chapterId, Action<bool> callBack)
    {
        var re = unlockChapter(npcId, chapterId);
        if (re)
        {
            var unlockData = new NpcBranUnlockChapData();
            unlockData.npcId = npcId;
            unlockData.chapterId = chapterId;
            GameC.offline.addOfflineWork(unlockData);
        }
        if (callBack!=null)
        {
            callBack(re);
        }
    }
    
    /// <summary>
    /// 确认章节是否解锁
    /// </summary>
    /// <param name="npcId"></param>
    /// <param name="chapterId"></param>
    public bool IsChapterUnlock(int npcId,int chapterId)
    {
        NpcBranchData npc = _d.npcs[npcId];
        if (npc == null)
        {
            return false;
        }
        // 检验支线剧情时间是否开启
        GNPCBranchChapterConfig chapterConfig = GNPCBranchChapterConfig.getG(chapterId);
        if (!chapterConfig.startTimeT.isEmpty() && chapterConfig.startTimeT.getNextTime() > DateControl.getTimeMillis())
        {
            return false;
        }

        return npc.unlockedChapters.contains(chapterId);
        
    }


    /// <summary>
    /// 领取好感度奖励,添加福气值
    /// </summary>
    /// <param name="npcId"></param>
    /// <param name="favorId">价格id,好感度id</param>
    /// <param name="callBack">执行结果</param>
    public void ClaimFavorReward(int npcId, int favorId, Action<bool> callBack)
    {
        var re = getFavorReward(npcId, favorId);
        if (re)
        {
            NpcBranFavorRewardCWData data = new NpcBranFavorRewardCWData();
            data.npcId = npcId;
            data.favorId = favorId;
            GameC.offline.addOfflineWork(data);
        }
        if (callBack!=null)
        {
            callBack(re);
        }
    }

    /// <summary>
    /// 选择选项，1.选项满足前提， 2. 培养石检测，加好感度，立绘，货币等
    /// </summary>
    /// <param name="npcId"></param>
    /// <param name="optionId"></param>
    /// <param name="index"></param>
    /// <param name="callBack"></param>
    public void ChooseOption(int npcId, int optionId, int index, Action<bool> callBack)
    {
        var reVo = CheckChooseOption(npcId, optionId, index);//检验选项
        if (!reVo.isValid)
        {
            callBack?.Invoke(false);
            return;
        }

        // The JSON remark carries npcId, optionId and index, the same keys EndCharge reads back to
        // apply the choice after the purchase; the callback receives only the purchase result.
        if (reVo.costData.key == (int) Currency.Charge)
        {
            //是充值
            Dictionary<string, int> body = new Dictionary<string, int>(4);
            body.Add("npcId",npcId);
            body.Add("optionId",optionId);
            body.Add("index",index);
            string remark = GChargeRemarkKeyConfig.setJsonValue((int)ChargeRemarkKeyType.NpcBranch,Json.Serialize(body));
            HGameC.purchase.Purchase(reVo.costData.value,(result)=> {
                callBack?.Invoke(result.Result);
            } ,0,0, remark,-1,-1, string.Format("{0}",(int)OutPutReasonType.NpcLevelBuy));
            
        }
        else
        {
            var re = chooseOption(npcId, optionId, index, reVo);
            if (re)
            {
                //发送服务器
                NpcBranchOptionCWData data = new NpcBranchOptionCWData();
                data.npcId = npcId;
                data.optionId = optionId;
                data.index = index;
                GameC.offline.addOfflineWork(data);
                if (reVo.costData.key==(int)Currency.Star)
                {
                    // The remaining star count is read after chooseOption has already spent the
                    // cost, so the log records the balance after the purchase.
                    var costNum = (int) reVo.costData.value;
                    var residue = ((Player)hme).role.getCurrency((int) Currency.Star);
                    hme.hrole.CloverCostLog("option_npc_chapter", costNum, residue);
                }
            }
            callBack?.Invoke(re);
        }
    }

    /// <summary>
    /// Acts only on valid results for goods of type NpcCoinGiftPack. It re-runs CheckChooseOption,
    /// so an option already recorded, or a missing NPC, is rejected. On success it calls
    /// ChooseSuccess without spending any currency.
    /// </summary>
    public void EndCharge(ChargeResultData resultData)
    {
        if (!resultData.isValid)
        {
            return;
        }

        if (GRmbShopConfig.getG(resultData.goodId).type==(int)ShopType.NpcCoinGiftPack)
        {
            var jsonStr = GChargeRemarkKeyConfig.getJsonValue(resultData.remark,(int)ChargeRemarkKeyType.NpcBranch);
            // A JSON object needs at least the two braces, so anything shorter cannot hold the
            // three keys read below.
            if (jsonStr.Length<2)
            {
                Ctrl.log("npc支线,付费选项异常 ",resultData.remark);
                return;
            }
            Dictionary<string, object> data = (Dictionary<string, object>)Json.Deserialize(jsonStr);
            var npcId  = Convert.ToInt32(data["npcId"]);
            var optionId  = Convert.ToInt32(data["optionId"]);
            var index  = Convert.ToInt32(data["index"]);
            var reVo = CheckChooseOption(npcId, optionId, index);//检验选项
            if (reVo.isValid)
            {
                ChooseSuccess(npcId,index,reVo);
            }
            else
            {
                Ctrl.log("npc支线,付费选项异常 ",npcId,index,optionId);    
            }
        }
    }

    /// <summary>
    /// gm测试用 ，把服务器数据直接替换
    /// </summary>
    public void GmSetFavor(NpcBranchData data)
    {
        if (_d.npcs.contains(data.npcId))
        {
            _d.npcs.remove(data.npcId);
            _d.npcs.put(data.npcId,data);
            Debug.LogWarning(data.toDataString());
        }
        else
        {
            Debug.LogWarning("npc支线,不存在的npc");    
        }
    }

    /// <summary>
    /// 检查是否手工有解锁的新章节
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, int> CheckNewChapter()
    {
        // npc支线巡检
        SList<GNPCBranchPlotConfig> gDic = GNPCBranchPlotConfig.getGDic().getValueList();
        Dictionary<int, int> dic = new Dictionary<int, int>();
        foreach (var pair in gDic)
        {
            // The NPC unlock pass runs before reading the record, so an NPC that has just met its
            // open condition is included in this same check.
            checkUnlockNpc();
            NpcBranchData npcData = _d.npcs[pair.npcId];
            int[] chapter = pair.chapters;
            if (npcData != null)
            {
                for (int i = 0; i < chapter.Length; i++)
                {
                    // Entries equal to 10000 are passed over entirely.
                    if (chapter[i] != 10000)//非结尾
                    {
                        if (!npcData.unlockedChapters.Contains( chapter[i]))//未解锁
                        {
                            //有未解锁章节跳出循环
                            GNPCBranchChapterConfig chapterConfig = GNPCBranchChapterConfig.getG(chapter[i]);
                            //判断前置章节是否解锁，玩家等级是否符合解锁条件
                            if ((chapterConfig.preChapter !=0 && !npcData.unlockedChapters.Contains(chapterConfig.preChapter)) || hme.hrole.getNormalLeveLevel()<=chapterConfig.unlockLv)
                            {
                               continue;
                            }
                            dic.Add(pair.npcId ,chapter[i]);
                            break;
                        }
                            // Reached only for chapters already unlocked, because a locked chapter
                            // either continues or breaks above.
                            if (!IsChapterEnd(pair.npcId,chapter[i]))//章节未结束(已解锁）
                            {
                                dic.Add(pair.npcId,chapter[i]);
                                break;
                            }
                    }

                }
            }


        }

        return dic;
    }

    /// <summary>
    /// Returns the NPC ids in the order the plot-config list yields them, including NPCs the player
    /// has not unlocked.
    /// </summary>
    public int[] GetChapterHeroId()
    {
        SList<GNPCBranchPlotConfig> gDic = GNPCBranchPlotConfig.getGDic().getValueList();
        List<int> npcList = new List<int>();
        foreach (var pair in gDic)
        {
            npcList.Add(pair.npcId);
        }
        return npcList.ToArray();
    }
    
    /// <summary>
    /// 任务条件通过，刷新任务tip
    /// </summary>
    public void RefreshBranchTaskTip()
    {
        if (!hme.func.isFunctionOpen(FunctionConfig.NpcBranch))
        {
            return;
        }
        var entity = Singleton<BuildNewControl>.Instance.GetBuildEntityByGroupAndRoomId(GGlobal.branchTaskOwenBuilding.key,GGlobal.branchTaskOwenBuilding.value);
        if (entity != null)
        {
            var taskTip = entity.GetComponent<BuildTaskComponent>();
            if (taskTip!=null)
            {
                return;
            }

            var taskTip2 = new BuildBranchTaskComponent();
            entity.AddComponent<BuildBranchTaskComponent>(taskTip2);
        }
    }

    /// <summary>
    /// 检验对应章节是否以已经完结
    /// </summary>
    /// <param name="npcId"></param>
    /// <param name="chapterId"></param>
    /// <returns></returns>
    bool IsChapterEnd(int npcId ,int chapterId)
    {
        return hme.npcBranch.getHPartData().npcs[npcId].chapters.contains(chapterId);
    }

    /// <summary>
    /// 制作日志用json
    /// </summary>
    /// <returns></returns>
    public string MakeLog()
    {
        string re = "";
        if (!PlayerUtil.IsPlayerExist())
            return re;
        List<Tripeaks.Utils.bean.NpcBranchBean> npcBranchList = new List<Tripeaks.Utils.bean.NpcBranchBean>();
        foreach (var pair in _d.npcs)
        {
            Tripeaks.Utils.bean.NpcBranchBean bean = new Tripeaks.Utils.bean.NpcBranchBean();
            bean.chapters = Json.Serialize(pair.chapters.ToList());
            bean.favor = pair.favor;
            bean.options = Json.Serialize(pair.options.ToList());
            bean.favorRewarded = Json.Serialize(pair.favorRewarded.ToList());
            bean.npcIds = pair.npcId;
            bean.stepFavor = pair.stepFavor;
            bean.unlockedChapters = Json.Serialize(pair.unlockedChapters.ToList());
            npcBranchList.Add(bean);
        }
        // Subtracting the ids sorts the beans by ascending NPC id, so the log order does not
        // depend on map iteration order.
        npcBranchList.Sort((x,y)=>x.npcIds - y.npcIds);
        re = JsonUtility.ToJson(new Tripeaks.Utils.Serialization<Tripeaks.Utils.bean.NpcBranchBean>(npcBranchList));

        return re;
    }

    /// <summary>
    /// 设置window.btn新标签提示，这个id 需要 * 100 + 已解锁章节序号
    /// </summary>
    private string npcChapterNew = "npcChapterNew_";
    
    /// <summary>
    /// 获取NPC奇遇章节节点的新标签提示
    /// </summary>
    /// <returns></returns>
    public int GetFavorNewPoint()
    {
        int playerLv = hme.hrole.getHPartData().levelLevel;
        foreach (var gNpcBranchSetting in GNPCBranchChapterConfig.getGDic())
        {
            if (!HGameC.playerSave.getBool(npcChapterNew + gNpcBranchSetting.id.ToString()) && gNpcBranchSetting.unlockLv > 0 && playerLv > gNpcBranchSetting.unlockLv)
            {
                //如果有时间设定,需要检查
                if (!gNpcBranchSetting.startTimeT.isEmpty())
                {
                    if (DateControl.getCurrentTimeMillis() > gNpcBranchSetting.startTimeT.getNextTime())
                    {
                        return 1;
                    }
                }
                else
                {
                    return 1;
                }
            }
        }

        return 0;
    }

    /// <summary>
    /// 设置新标签
    /// </summary>
    /// <param name="id"></param>
    public void SetNpcChapterNew(int id)
    {
        GNPCBranchChapterConfig gdata = GNPCBranchChapterConfig.getG(id);
        
        if (gdata.unlockLv > 0 && hme.hrole.getHPartData().levelLevel> gdata.unlockLv)
        {
            if (gdata.startTimeT.isEmpty())
            {
                HGameC.playerSave.setBool(npcChapterNew + id.ToString(), true);
            }
            else
            {
                if (DateControl.getCurrentTimeMillis() > gdata.startTimeT.getNextTime())
                {
                    HGameC.playerSave.setBool(npcChapterNew + id.ToString(), true);
                }
            }
        }
    }

    /// <summary>
    /// 获取新标签
    /// </summary>
    public bool GetNpcChapterNew(int id)
    {
        GNPCBranchChapterConfig config = GNPCBranchChapterConfig.getG(id);
        bool re2 = true;
        if (!config.startTimeT.isEmpty())
        {
            re2 = (DateControl.getCurrentTimeMillis() > config.startTimeT.getNextTime());
        }
        return ((!HGameC.playerSave.getBool(npcChapterNew + id.ToString()) && config.unlockLv>0 && hme.hrole.getHPartData().levelLevel> config.unlockLv) && re2);
    }
    
    /// <summary>
    /// 检验是否存在对应的对话 key = NpcId Value =待定
    /// </summary>
    /// <returns></returns>
    public bool IsOptionMake(int optionId ,int index)
    {
        bool re = false;
        int temp = optionId * 1000 + index;

        foreach (var data in _d.npcs)
        {
            if (data.options.contains(temp))
            {
                re = true;
                break;
            }
        }
        return re;
    }
    
    /// <summary>
    /// 是否存在npc选项
    /// </summary>
    public bool IsHaveUnlockedChapter()
    {
        bool isHaveOption = false;
  
        foreach (var data in _d.npcs)
        {
            if (data.options.Count > 0)
            {
                isHaveOption = true;
                break;
            }
        }

        return isHaveOption;
    }


    /// <summary>
    /// 获取该章节评分
    /// </summary>
    /// <param name="chapter"></param>
    /// <returns></returns>
    public float GetChapterScore(int chapter)
    {
        GNPCBranchChapterConfig config = GNPCBranchChapterConfig.getG(chapter);
        if ( config.scoreMin < 0)
        {
            return -1;//该章节无评分
        }

        var re = ScoreMax ;//默认5分
        var scoreMin =config.scoreMin;
        if (!_d.scores.contains(chapter))
        {
            return re;
        }

        var data = _d.scores.get(chapter);
        if ( data.rateNum< config.scorerMin)
        {
            return re;
        }

        // Example: totalScore 40 over rateNum 10 averages 4; with scoreMin 4.5 the result is 4.5.
        var tempAvgScore = data.totalScore / data.rateNum;
        re = tempAvgScore > scoreMin ? (float) tempAvgScore : scoreMin;

        return re;
    }

    /// <summary>
    /// 提交评分
    /// </summary>
    /// <param name="chapter"></param>
    public void SubmitScore(int npcId,int chapter, float score)
    {
        if (score > ScoreMax ||score < 0)
        {
            Ctrl.log("评分失败,评分范围 0~5 ",score);
            return;
        }
        var npc = _d.npcs[npcId];
        if (npc == null)
        {
            Ctrl.log("评分失败,npc未解锁");
            return ;
        }

        var temp = npc.rateDOMap.get(chapter);
        //记录 玩家自身评分数据 暂时保存读取
        if (temp == null)
        {
            temp = new NpcBranchRateData();
            temp.score = score;
            temp.tags = new IntSet();
            temp.isUrge = false;
            npc.rateDOMap.put(chapter, temp);
        }else if (temp.score > 0)
        {
            return;
        }
        else
        {
            temp.score = score;
        }

        // The request carries whatever tags the record already holds, so a score sent after
        // tagging repeats those tags.
        RateChapterRequest.create(temp.tags,score,chapter,npcId).send();
    }

    /// <summary>
    /// Mirrors SubmitScore for tags. A record with any tags blocks a second submission, while one
    /// created by SubmitScore, with an empty tag set, can still be tagged.
    /// </summary>
    public void SubmitTag( int npcId,int chapter, IntSet tags)
    {
        var npc = _d.npcs[npcId];
        if (npc == null)
        {
            Ctrl.log("评分失败,npc未解锁");
            return ;
        }

        var temp = npc.rateDOMap.get(chapter);
        //记录 玩家自身评分数据 暂时保存读取
        if (temp == null)
        {
            temp = new NpcBranchRateData();
            temp.score = 0;
            temp.tags = tags.clone();
            temp.isUrge = false;
            npc.rateDOMap.put(chapter, temp);
        }else if (temp.tags.length()>0)
        {
            return;
        }
        else
        {
            temp.tags = tags.clone();
        }

        TagChapterRequest.create(temp.tags,chapter,npcId).send();
    }

    /// <summary>
    /// 催更，季末最后一篇剧情需要情侣代币，季内剧情消耗道具
    /// </summary>
    /// <param name="npcId"></param>
    /// <param name="chapter"></param>
    public void UrgeChapter(int npcId,int chapter)
    {
        var config = GNPCBranchPlotConfig.getG(npcId);
        if (config == null)
        {
            return ;
        }
        
        
        //催更消耗只做季末
        if ((chapter) > 10000 && !hme.hrole.hasCurrency(config.urgeNextSeasonCost.key,config.urgeNextSeasonCost.value))
        {
            me.warnLog("评分失败,货币不足",npcId,chapter);
            return;
        }

        var npc = _d.npcs[npcId];
        if (npc == null)
        {
            Ctrl.log("评分失败,npc未解锁");
            return ;
        }
        var temp = npc.rateDOMap.get(chapter);

        if (temp == null)
        {
            temp = new NpcBranchRateData();
            temp.score = 0;
            temp.tags = new IntSet();
            temp.isUrge = false;
            npc.rateDOMap.put(chapter, temp);
        }else if (temp.isUrge)
        {
            return;
        }

        temp.isUrge = true;
        // Stores 1 for the chapter so UrgeChapterNum includes this player's urge before refreshed
        // score data arrives.
        _urgeSeasonCache.put(chapter,1);
        UrgeChapterRequest.create( chapter,npcId).send();
    }

    /// <summary>
    /// Chapter id mapped to a local urge count added on top of the stored urgeNum.
    /// </summary>
    private IntIntMap _urgeSeasonCache = new IntIntMap();//催更次数

    /// <summary>
    /// 获取催更次数
    /// </summary>
    /// <param name="chapter"></param>
    /// <returns></returns>
    public int UrgeChapterNum(int chapter)
    {
        var data = _d.scores.get(chapter);
        if (data == null)
        {
            return 0;
        }

        if (_urgeSeasonCache.contains(chapter))
        {
            return _urgeSeasonCache[chapter] + data.urgeNum;
        }
        
        return data.urgeNum;
    }

    
    /// <summary>
    /// 是否已经催更
    /// </summary>
    /// <param name="chapter"></param>
    /// <returns></returns>
    public bool IsUrgeChapter(int npcId,int chapter)
    {
        var npc = _d.npcs[npcId];
        if (npc == null)
        {
            Ctrl.log("npc未解锁");
            return false;
        }
        var temp = npc.rateDOMap.get(chapter);
        if (temp == null)
        {
            return false;
        }

        return temp.isUrge;
    }
    
    /// <summary>
    /// 获取该章节玩家自己的评分
    /// </summary>
    /// <param name="chapter"></param>
    /// <returns></returns>
    public float GetMyChapterScore(int npcId,int chapter)
    {
        var npc = _d.npcs[npcId];
        if (npc == null)
        {
            Ctrl.log("npc未解锁");
            return 0;
        }
        var temp = npc.rateDOMap.get(chapter);
        if (temp == null)
        {
            return 0;
        }

        return temp.score;
    }

    /// <summary>
    /// Returns null when the NPC or record is missing, and the stored set itself otherwise.
    /// </summary>
    public IntSet GetMyChapterTag(int npcId,int chapter)
    {
        var npc = _d.npcs[npcId];
        if (npc == null)
        {
            Ctrl.log("npc未解锁");
            return null;
        }
        var temp = npc.rateDOMap.get(chapter);
        if (temp == null)
        {
            return null;
        }

        return temp.tags;
    }
    
    
    /// <summary>
    /// 检验本章节是否已经结束
    /// </summary>
    /// <param name="dialogId"></param>
    /// <param name="dialogIndex"></param>
    /// <returns></returns>
    public bool IsDialogEnd(int dialogId, int dialogIndex)
    {
        if (GNPCBranchDialogConfig.getG(dialogId, dialogIndex) == null)
        {
            return true;
        }
        
        if (GNPCBranchDialogConfig.getG(dialogId, ++dialogIndex) == null)
        {
            return true;
        }
        
        return false;
    }

    
    /// <summary>
    /// 检验是否可以触发礼包
    /// 条件:选项需要的货币为金币， 选择选项会获得玩家货币缺口 的规定倍数值，玩家未曾购买触发礼包，触发礼包在规定时间池内任意挑选
    /// </summary>
    /// <returns></returns>
    public GOperationsActivity1Config GetTriggerGiftPack(int optionId, int optionIndex)
    {
        // 选择时选项需要消耗对应货币
        var config = GNPCBranchOptionConfig.getG(optionId);
        DIntData costData = new DIntData();
        costData.key = config.cost[optionIndex].key;
        costData.value = config.cost[optionIndex].value;
        // The currency is compared through its bound item config, so any currency whose item
        // counts as coins passes this check.
        if (!GItemConfig.getG(CurrencyConfig.get(costData.key).bindItemID ).isTargetCurrency(((int)Currency.Coin)))
        {
            return null;
        }
        // 检查是否存在货币缺口
        var deficiency = costData.value - hme.hrole.getCurrency((int)Currency.Coin);
        if (deficiency <= 0)
        {
            return null;
        }

        //检验触发上限
        if (GGlobal.npcStoryGiftPackLimitTimes != (int) ClearingMode.NonClear)
        {
            // Compared with the counter that onDaily resets, so the limit applies per day.
            if (HGameC.playerSave.getStringNum(ConstData.NpcStoryGiftPackTodayBuyTimes) >= GGlobal.npcStoryGiftPackLimitTimes)
            {
                return null;
            }  
        }


        //购物cd
        if (GGlobal.npcStoryGiftPackBuyCd != (int)ClearingMode.NonClear)
        {
            var lastTime = HGameC.playerSave.getStringLong(ConstData.NpcStoryGiftPackBuyLastTime);
            // The cooldown is in seconds and the stored time in milliseconds, hence the
            // multiplication by 1000.
            if (DateControl.getTimeMillis() - lastTime < GGlobal.npcStoryGiftPackBuyCd*1000)
            {
                return null;
            }
        }

        // 筛选满足条件活动
        GOperationsActivity1Config re = null;
        int reCostValue = 0;
        var temp = hme.operationsActivity1.GetFuncList((int)OperationsActivityType.RedSpinTicketShop);
        if (temp==null)
        {
            return null;
        }
        foreach (var pair in temp)
        {
            if (pair.shopCurrencyType != (int)CurrencyType.Evo4)
            {
                Ctrl.errorLog("支线礼包商店货币类型 不为 2 吗？");
                continue;
            }
            GRmbShopConfig rmbConfig = GRmbShopConfig.getG(pair.productId);
            if (rmbConfig != null)
            {
                RewardConfig rewards = RewardConfig.get(rmbConfig.rewardID);
                if (rewards == null)
                {
                    continue;
                }

                // Only the first reward item of each pack is checked for coins.
                var indexData = rewards.items[0];
                GItemConfig gItemConfig = GItemConfig.getG(indexData.key);
                if (gItemConfig == null)
                {
                    continue;
                }
                
                if (gItemConfig.isTargetCurrency(((int)Currency.Coin)))
                {
                    var itemValue = indexData.value;
                    if (pair.needDynamicCoin)//是否动态
                    {
                       var numCoefficient = hme.bundle.getNumCoefficient();
                       // Dynamic packs scale their coin amount by the bundle coefficient before
                       // being compared with the deficiency.
                       itemValue =  indexData.value * numCoefficient;
                    }

                    // Among packs that cover the deficiency, the one with the smallest coin amount
                    // is kept.
                    if (itemValue >= deficiency )
                    {
                        if (re == null)
                        {
                            re = pair;
                            reCostValue = itemValue;
                        }else if (reCostValue > itemValue)// 符合需求返回最低金额， 目前需求设定同一时间戳内只有一个活动存在，避免麻烦，固定选择性价比最高并且数量最小的
                        {
                            re = pair;
                            reCostValue = itemValue;
                        }
                    }
                }  
            }
        }

        // 计算差值率 得出结果返回商品（如果没有满足就返回空）
        if (re != null && (float)deficiency/reCostValue < GGlobal.npcStoryGiftPackDifCoinRate)
        {
            return null;
        }
        return re;
    }

    #region 过渡用代码-45场景剧情保存修正(GM复刻工具同理会修复)
    /// <summary>
    /// 临时保存对话进度，上线一周后清理
    /// </summary>
    private Dictionary<string, object>  _dialogSaveMap;
    
    /// <summary>
    /// npc支线剧情， 关闭支线对话时存档修复
    /// </summary>
    public void DialogIndexSavePatch()
    {
        string saveMapData = (((Player)hme).system.getKeepString(ConstData.Keep_NpcBranchChapterDialog));
        if (!string.IsNullOrEmpty(saveMapData))
        {
            //已经完整执行过该代码
            _dialogSaveMap = (Dictionary<string, object>)Json.Deserialize(saveMapData);
            return;
        }
        Dictionary<string, object> saveMap = null;
        if (string.IsNullOrEmpty(saveMapData))
        {
            saveMap = new Dictionary<string, object>();
        }
        else
        {
            saveMap = (Dictionary<string, object>)Json.Deserialize(saveMapData);
        }

        GNPCBranchPlotConfig.getGDic().forEachValue((config) =>
        {
            for (int i = 0; i < config.chapters.Length; i++)
            {
                // Only chapter ids below 10000 are patched.
                if (config.chapters[i]<10000)
                {
                    DialogIndexSkipPatch(config.npcId, config.chapters[i],saveMap);       
                }
            }
        });
        
        string saveMapJson = Json.Serialize(saveMap);
        _dialogSaveMap = saveMap;
        (((Player)hme).system).saveKeepString(ConstData.Keep_NpcBranchChapterDialog,saveMapJson);
    }

    /// <summary>
    /// Walks a chapter's dialog lines from index 1 and records the last line seen for each dialog
    /// id. It skips transition-effect lines and walks every branch dialog of an option line. Main
    /// lines are recorded only while the chapter is unfinished.
    /// </summary>
    private void DialogIndexSkipPatch(int npcId, int chapterId, Dictionary<string, object> saveMap )
    {
        //未解锁就不执行了
        if (!IsChapterUnlock(npcId, chapterId))
        {
            return;
        }
        //逻辑：1.明确章节对话起点,{特殊节点： 1.过场动画节点，过场动画暂时是自动播放的和特效一样，2.option; header; footer(完结存档范围);} 
        //2.一步步查看对话，checkdialog，并但遇见选项缓存完选项的节点时跳入对应节点checkdialog
        //3.如果是完结就第一个不满足的前一个存档
        //4.奖励未领取且对话完成退一个对话存档

        GNPCBranchChapterConfig config = GNPCBranchChapterConfig.getG(chapterId);
        if (config==null)
        {
            return;
        }
        //存在就跳过
        if (saveMap.ContainsKey(config.dialogId.ToString()))
        {
            return;
        }
        
        //1
        var index = 1;
        var dialogId = config.dialogId;
            
        var dialogConfig = GNPCBranchDialogConfig.getG(config.dialogId, index);
        // Finished means the chapter is in the NPC's chapters set; the NPC record must exist,
        // which the IsChapterUnlock check above ensures.
        bool isEnd = getHPartData().npcs[npcId].chapters.contains(chapterId);
        while (dialogConfig != null)
        {
            //过场只出现，暂时不记录保留参数
            if (dialogConfig.transforEffect > 0)
            {
                index++;
                dialogConfig = GNPCBranchDialogConfig.getG(dialogId, index);
            }
            else
            {
                if (dialogConfig.optionId >0)//选项遍历
                {
                    //2
                    var optionConfig = GNPCBranchOptionConfig.getG(dialogConfig.optionId);
                    for (int i = 0; i < optionConfig.transforDialogId.Length; i+=1)
                    {
                        // Each branch dialog is walked from its first line to its last, and every
                        // line that has a per-line record is saved under that branch's dialog id.
                        var childIndex = 1;
                        var childDialogId = optionConfig.transforDialogId[i];
                        var childDialogConfig = GNPCBranchDialogConfig.getG(childDialogId, childIndex);
                        while (childDialogConfig != null)
                        {
                            DialogCheckAndSaveKeep(childDialogConfig, saveMap);//检验
                            childIndex++;
                            childDialogConfig = GNPCBranchDialogConfig.getG(childDialogId, childIndex);
                        }
                    }
                }else if(!isEnd)//没解锁只记录当前
                {
                    DialogCheckAndSaveKeep(dialogConfig, saveMap);//检验
                }

                index++;
                dialogConfig = GNPCBranchDialogConfig.getG(dialogId, index);
            }
        }
        
        //结尾且更新浏览下标+1需要修改
        if (isEnd)
        {
            index--;
            dialogConfig = GNPCBranchDialogConfig.getG(dialogId, index);

            DialogCheckAndSaveKeep(dialogConfig, saveMap);//检验
        }

    }

    /// <summary>
    /// Records a line only when its per-line keep string is non-empty. An existing entry is
    /// overwritten, so the last qualifying line in walk order wins, not the largest index.
    /// </summary>
    private void DialogCheckAndSaveKeep(GNPCBranchDialogConfig dialogConfig, Dictionary<string, object> saveMap)
    {
        if (!string.IsNullOrEmpty(GetBranchDialogSave(dialogConfig.id, dialogConfig.index)))//检验对话记录
        {
            int tempIndex = dialogConfig.index;
            if (!saveMap.ContainsKey(dialogConfig.id.ToString()))
            {
                saveMap.Add(dialogConfig.id.ToString(),tempIndex.ToString());
            }
            else
            {
                saveMap[dialogConfig.id.ToString()] = tempIndex.ToString();
            }
        }
    }

    #endregion
    


    public bool IsDialogPlay(int dialogId, int dialogIndex)
    {
        if (_dialogSaveMap == null)
        {
            _dialogSaveMap = new Dictionary<string, object>();
        }
        object value;
        _dialogSaveMap.TryGetValue(dialogId.ToString(),out value);
        if (value == null)
        {
            return false;
        }

        int i = 1;
        // int.TryParse writes 0 into i when parsing fails, so an unparsable entry counts only
        // index 0 or below as played.
        int.TryParse(value.ToString(), out i);
        if (i < dialogIndex)//已经记录的对话记录距离当前对话本位置过短，
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 保存对话记录
    /// </summary>
    /// <param name="dialogId"></param>
    /// <param name="dialogIndex"></param>
    public void SaveDialogKeep(int dialogId, int dialogIndex)
    {
        bool isSave = false;
        if (_dialogSaveMap == null)
        {
            isSave = true;
            _dialogSaveMap = new Dictionary<string, object>();
        }

        object value;
        _dialogSaveMap.TryGetValue(dialogId.ToString(),out value);
        if (value == null)
        {
            isSave = true;
            _dialogSaveMap.Add(dialogId.ToString(),dialogIndex.ToString());
        }
        else
        {
            int i = 1;
            int.TryParse(value.ToString(), out i);
            if (i < dialogIndex)//只存下标大的数据，
            {
                isSave = true;
                _dialogSaveMap[dialogId.ToString()] = dialogIndex.ToString();
            }
        }

        if (isSave)
        {
            var saveData = Json.Serialize(_dialogSaveMap);
            (((Player)hme).system).saveKeepString(ConstData.Keep_NpcBranchChapterDialog,saveData);
        }
    }

    /// <summary>
    /// 获取dialog记录
    /// </summary>
    /// <param name="dialogId"></param>
    /// <param name="dialogIndex"></param>
    /// <returns></returns>
    public string GetBranchDialogSave(int dialogId, int dialogIndex)
    {
        return  (((Player)hme).system.getKeepString(ConstData.Keep_NpcBranchdialog + dialogId + dialogIndex));
    }

    /// <summary>
    /// Stores "1"; any non-empty value counts as seen in DialogCheckAndSaveKeep.
    /// </summary>
    public void SaveBranchDialogSave(int dialogId, int dialogIndex)
    {
        (((Player)hme).system).saveKeepString(ConstData.Keep_NpcBranchdialog + dialogId + dialogIndex,"1");
    }
}
