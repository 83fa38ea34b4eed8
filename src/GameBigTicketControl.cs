/*
 * Picks, once per level entry, an optional extra reward (ticket, clover, gold, box key or another
 * item) from a list of condition scripts and exposes it to the level UI. init clears the saved
 * script and reward ids. triggerTicket then asks getRewardData for the first script whose
 * conditions match the player's state, charges one trigger and a cooldown, chooses a reward id by
 * main level and keeps that reward's first shown item in gameTicket. The getters all read
 * gameTicket, so their answers only mean something after init, and dispose drops it. Trigger
 * count, cooldown stamp and the chosen ids are stored in player save strings, so they carry over
 * between levels.
 */
using System;
using System.Linq;
using Buried;
using ShineEngine;
using TriPeaks.Global;


/// <summary>
/// 大门票控制器
/// </summary>
public class GameBigTicketControl:Singleton<GameBigTicketControl>
{
    /** 当前可获得的奖励 */
    private ItemData gameTicket;
    /// <summary>
    /// Level passed to init; triggerTicket compares it against the reward thresholds, while
    /// getRewardData reads its own local of the same name from getCurRealLevelLevel2.
    /// </summary>
    private int mainLevel;//主线关卡数

    /** 获得当前可获得的奖励 这个奖励是不算倍数的基础奖励 */
    public ItemData GameTicket{get{return gameTicket;}}
    /// <summary>
    /// hme
    /// </summary>
    public HPlayer hme {
        get {
            // Read on every access, so it follows whatever HGameC.player holds at that moment.
            return HGameC.player;
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void init(int mainLevel)
    {
        this.mainLevel = mainLevel;
        gameTicket = null;
        // Both saved ids are reset to "0" before triggering, so getBigTicketLog reads "0-0" for a
        // level where nothing was generated.
        HGameC.playerSave.setString(ConstData.BIG_TICKET_ID,"0");  //每关进来都清理一次大门票
        HGameC.playerSave.setString(ConstData.BIG_TICKET_REWARD,"0");  //每关进来都清理一次大门票
        // Must come after mainLevel is set and the saved ids are cleared, because triggerTicket
        // reads the one and overwrites the others.
        triggerTicket();//生成大门票

        //-------触发前引导-------
        {
            // The guide event fires only after the ticket for this level has been decided.
            GameC.guide.triggerEvent(1006);
        }
    }

    /// <summary>
    /// 获取门票Icon
    /// </summary>
    public string getIcon()
    {
        // Checks run in order: no reward or a ticket shows the ticket icon, then clover, box key
        // and the collect item each get their own icon, and any other item id falls back to the
        // gold path, so an unrecognised item is shown as gold.
        if(GameTicket == null || GameTicket.id == GGlobal.gameTicketId)
            return GItemConfig.getG(GGlobal.gameTicketId).icon; //钥匙
        else if(GameTicket.id == GCurrencyConfig.getG(CurrencyType.clover).bindItemID)
            return ConstData.PATH_CLOVER;
        else if (IsRewardActivityBoxKey())
        {
            return GItemConfig.getG(GameTicket.id).icon;
        }
        else if (IsRewardMainLevelCollect())
        {
            return GItemConfig.getG(GameTicket.id).icon;
        }
        else
            return ConstData.PATH_GOLD;
    }

    /// <summary>
    /// 获取开始提示文本
    /// </summary>
    public string getStartTip()
    {
        // Same branch order as getIcon; a null reward uses the ticket wording, so that text also
        // appears when nothing was generated.
        if(GameTicket == null)
            return GTextEnum.Game_ticket_ticket;
        else if(GameTicket.id == GGlobal.gameTicketId)
            return GTextEnum.Game_ticket_ticket;
        else if(GameTicket.id == GCurrencyConfig.getG(CurrencyType.clover).bindItemID)
            return GTextEnum.Game_ticket_clover;
        else if (IsRewardActivityBoxKey())
            return GTextEnum.Game_ticket_activityBoxKey;
        else if (IsRewardMainLevelCollect())
            return GTextEnum.Game_ticket_activityChefHat;
        else
            return GTextEnum.Game_ticket_gold;
    }
    /// <summary>
    /// 获取通关提示文本
    /// </summary>
    public string getRewardTip()
    {
        // Mirrors getStartTip branch for branch, using the texts for the reward screen.
        if(GameTicket == null)
            return GTextEnum.Game_ticket_reward_ticket;
        else if(GameTicket.id == GGlobal.gameTicketId)
            return GTextEnum.Game_ticket_reward_ticket;
        else if(GameTicket.id == GCurrencyConfig.getG(CurrencyType.clover).bindItemID)
            return GTextEnum.Game_ticket_reward_clover;
        else if (IsRewardActivityBoxKey())
            return GTextEnum.Game_ticket_reward_activityBoxKey;
        else if (IsRewardMainLevelCollect())
            return GTextEnum.Game_ticket_reward_activityChefHat;
        else
            return GTextEnum.Game_ticket_reward_gold;
    }
    /// <summary>
    /// 奖励是否门票
    /// </summary>
    public bool isRewardTicket()
    {
        // Unlike the text getters, a null reward counts as not a ticket here.
        if(GameTicket == null)
            return false;
        else
            return GameTicket.id == GGlobal.gameTicketId;
    }
    /// <summary>
    /// 获得金币奖励
    /// </summary>
    public int getGoldReward()
    {
        if(GameTicket == null)
            return 0;

        // Returns the count only when the item is the gold currency's bound item; unlike getIcon,
        // an unknown item yields 0 here instead of being treated as gold.
        if(GameTicket.id == GCurrencyConfig.getG(CurrencyType.gold).bindItemID)
            return GameTicket.num;

        return 0;
    }

    /// <summary>
    /// 获取四叶草奖励
    /// </summary>
    public int getCloverReward()
    {
        if(GameTicket == null)
            return 0;

        // Same pattern for clover: 0 for a null reward or for any other item.
        if(GameTicket.id == GCurrencyConfig.getG(CurrencyType.clover).bindItemID)
            return GameTicket.num;

        return 0;
    }

    /// <summary>
    /// 检查大门票引导
    /// </summary>
    public void checkGameTicketGuide()
    {
        //-------引导相关-------
        if(hme.hrole.getCurLevelLevel2() == 20)
        {
            // When the current level reads 20, this replaces whatever triggerTicket chose with 3
            // tickets; the saved ids and the trigger count are left untouched.
            gameTicket = hme.bag.createItem(GGlobal.gameTicketId,3);
        }
    }
    /// <summary>
    /// 触发门票数据
    /// </summary>
    private DIntData[] getRewardData()
    {
        //不符合等级条件
        if(hme.hrole.getCurLevelLevel2() < GGlobal.gameTicketOpen)
        {
            // Returning here, before any counter is read, means triggerTicket charges no trigger
            // and sets no cooldown.
            return null;
        }
        // Number of successful triggers so far, raised by triggerTicket. This limit and the
        // cooldown below are both skipped while cardRestore.IsRestored is true.
        int ticketsTriggerTimes = HGameC.playerSave.getStringNum(ConstData.TICKETS_TRIGGER_TIMES);
        Ctrl.localLog(string.Format("大门票已触发次数：{0}",ticketsTriggerTimes));
        //已达触发上限
        if(!HGameC.cardRestore.IsRestored && ticketsTriggerTimes >= GGlobal.gameTicketMax)
        {
            return null;
        }

        //时间限制
        long curTimeMillis = hme.getTimeMillis();
        // Earliest time of the next trigger, stored by triggerTicket as the trigger time plus
        // gameTicketCD seconds in milliseconds; e.g. a CD of 600 adds 600000.
        long ticketsTriggerTimeStamp = HGameC.playerSave.getStringLong(ConstData.TICKETS_TRIGGER_TIME_STAMP);
        Ctrl.localLog(string.Format("大门票CD检查：{0}",curTimeMillis - ticketsTriggerTimeStamp));
        if(!HGameC.cardRestore.IsRestored && curTimeMillis < ticketsTriggerTimeStamp)
        {
            return null;
        }
        //检查条件
        int mainLevel = hme.hrole.getCurRealLevelLevel2();
        // Only a level whose config useType is the normal main level can produce a ticket; the
        // level is read with getCurRealLevelLevel2, not with the getCurLevelLevel2 used for the
        // open check.
        GMapLevelConfig config = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), mainLevel);
        if (config.useType != (int) MapLevelNormalType.NormalMainLevel)
            return null;
        // Snapshot of the player values that every script is tested against; they are gathered and
        // logged once, then reused on each pass of the loop.
        int _userType = Singleton<CardConditionUtil>.Instance.UserType;
        int _loginDays = Singleton<CardConditionUtil>.Instance.LoginDays;
        int _dailyPassCount = HGameC.playerSave.getStringNum(ConstData.TODAY_CUMULATIVE_LEVEL_SUC_TIMES);
        int _conSucCount = hme.hrole.getHPartData().nowLastWinTimes;
        int _payLevel = HGameC.playerSave.getStringNum("after_pay_level_script");
        int _isLevelBet1 = hme.hrole.getHPartData().enterRate;//进入关卡倍数
        float _goldAdd5Bet = Singleton<CardConditionUtil>.Instance.GoldAdd5Bet;
        int _curCloverNum = (int)hme.hrole.getCurrency(CurrencyType.clover);
        int _ticketNum = hme.hbag.getAllStuffNum(101);
        int _fisrtPass = Convert.ToInt32(hme.hrole.getHPartData().isFirstPass);
        Ctrl.localLog("大门票条件:"
                      + "登录天数：" + _loginDays.ToString()
                      + ",当日通关：" + _dailyPassCount.ToString()
                      + ",连胜情况：" + _conSucCount.ToString()
                      + ",玩家分层：" + _userType.ToString()
                      + ",付费后持续n关：" + _payLevel.ToString()
                      + ",剩余金币数比例：" + _goldAdd5Bet.ToString()
                      + ",进入关卡倍数：" + _isLevelBet1.ToString()
                      + ",是否首次通关：" + _fisrtPass.ToString()
                      + ",四叶草数量：" + _curCloverNum.ToString()
                      + ",门票数量：" + _ticketNum.ToString()
                      + ",跃迁后关卡难度：" + Singleton<TriPeaks.Card.FakeRandomController>.Instance.curFakeRandomType);
        // Scripts are scanned in the dictionary's value-list order and the first one that passes
        // is returned, so that order sets priority.
        SList<GGameBigTicketScriptConfig> scriptList = GGameBigTicketScriptConfig.getGDic().getValueList();
        // Evaluated once; when false, any script whose rewards would give a box key is skipped.
        bool giveActivityBoxKey = hme.activityBox.CanDropKey(921);
        for (int i = 0; i < scriptList.Count; i++)
        {
            GGameBigTicketScriptConfig config1 = (GGameBigTicketScriptConfig) scriptList.get(i);
            //不能掉落任务宝箱钥匙时过滤含有任务宝箱钥匙的奖励
            if(!giveActivityBoxKey && IsRewardContainsActivityBoxKey(config1.rewards))
                continue;
            // Numeric fields get the player's raw value, while userType, payLevel, isLevelBet1,
            // fisrtPass and difficulty_5type are compared here and passed as a bool. payLevel 1
            // requires _payLevel above 0 and any other setting requires 0. isLevelBet1 1 requires
            // an entry rate of exactly 1 and any other setting a different rate. upperLimit is
            // checked against the trigger count read earlier.
            if (CardCardDataUtil.isMatchScriptCondition(config1.loginDays, _loginDays)
                && CardCardDataUtil.isMatchScriptCondition(config1.dailyPassCount, _dailyPassCount)
                && CardCardDataUtil.isMatchScriptCondition(config1.conSucCount, _conSucCount)
                && CardCardDataUtil.isMatchScriptCondition(config1.userType, config1.userType == _userType)
                && CardCardDataUtil.isMatchScriptCondition(config1.payLevel, config1.payLevel == 1 ? (_payLevel > 0) : (_payLevel == 0))
                && CardCardDataUtil.isMatchScriptCondition(config1.goldAdd5Bet, _goldAdd5Bet)
                && CardCardDataUtil.isMatchScriptCondition(config1.starCount, _curCloverNum)
                && CardCardDataUtil.isMatchScriptCondition(config1.ticketCount, _ticketNum)
                && CardCardDataUtil.isMatchScriptCondition(config1.isLevelBet1, config1.isLevelBet1 == 1 ? (_isLevelBet1 == 1) : (_isLevelBet1 != 1))
                && CardCardDataUtil.isMatchScriptCondition(config1.fisrtPass, config1.fisrtPass == _fisrtPass)
                && CardCardDataUtil.isMatchScriptCondition(config1.difficulty_5type, config1.difficulty_5type == (int)Singleton<TriPeaks.Card.FakeRandomController>.Instance.curFakeRandomType)//难度类型(5档)
                && CardCardDataUtil.IsMatchUpperLimit(config1.upperLimit,ticketsTriggerTimes)
            ){
                Ctrl.localLog("生成大门票,条件id:"+config1.id);
                // Saved before the reward is resolved, so if this script's rewards are empty
                // triggerTicket returns early and the log shows this id with reward 0.
                HGameC.playerSave.setString(ConstData.BIG_TICKET_ID,config1.id.ToString());
                return config1.rewards;
            }
        }
        Ctrl.localLog("不生成大门票");
        return null;
    }
    /// <summary>
    /// 触发门票
    /// </summary>
    private void triggerTicket()
    {
        DIntData[] rewards = getRewardData();
        if (rewards == null || rewards.Length == 0)
        {
            return;
        }
        // Count and cooldown are charged only when a non-empty reward list came back.
        HGameC.playerSave.addStringValue(ConstData.TICKETS_TRIGGER_TIMES, 1);
        long curTimeMillis = hme.getTimeMillis();
        curTimeMillis += GGlobal.gameTicketCD * 1000;
        HGameC.playerSave.setStringLong(ConstData.TICKETS_TRIGGER_TIME_STAMP,curTimeMillis);
        // Entries are read as (level threshold, reward id) pairs. The loop keeps the value of the
        // last key not above mainLevel and stops at the first key above it; the first entry's key
        // is never compared. E.g. [(0,10),(50,20),(100,30)] with mainLevel 70: it starts at 10,
        // takes 20 at i=1, then at i=2 sees 70<100 and keeps 20. With mainLevel 150 it ends on 30.
        int rewardId = rewards[0].value;
        for (int i = 1; i < rewards.Length; i++)
        {
            if (this.mainLevel < rewards[i].key)
            {
                rewardId = rewards[i - 1].value;
                break;
            }
            rewardId = rewards[i].value;
        }
        HGameC.playerSave.setString(ConstData.BIG_TICKET_REWARD,rewardId.ToString());
        var RewardItems = new SList<ItemData>();
        // Only the first shown item becomes gameTicket; any further items of that reward config
        // are not kept here.
        RewardItems = RewardConfig.get(rewardId).getShowItems();
        if (RewardItems.Count > 0)
        {
            gameTicket = RewardItems.get(0);
        }
        else
        {
            gameTicket = null;
        }
    }

    /// <summary>
    /// 获取大门票发放情况
    /// </summary>
    /// <returns></returns>
    public string getBigTicketLog()
    {
        // Format is scriptId-rewardId from the saved strings, e.g. "12-3405", or "0-0" after init
        // when nothing triggered.
        return HGameC.playerSave.getString(ConstData.BIG_TICKET_ID) + "-" + HGameC.playerSave.getString(ConstData.BIG_TICKET_REWARD);
    }
    /// <summary>
    /// 释放
    /// </summary>
    public void dispose()
    {
        // Only the in-memory reward is cleared; the saved ids, the count and the cooldown remain.
        gameTicket = null;
    }

    /// <summary>
    /// 奖励是否任务宝箱钥匙（背包道具，只有平时任务无限次使用的道具掉落才算）
    /// </summary>
    public bool IsRewardActivityBoxKey()
    {
        // Any exception from the lookup is logged, and the reward is then treated as not a key.
        try
        {
            if (GameTicket == null)
                return false;
            return IsActivityBoxKey(GameTicket.id);
        }
        catch (Exception e)
        {
            Ctrl.localLogError(e);
        }

        return false;
    }
    
    /// <summary>
    /// 是否是任务宝箱钥匙
    /// </summary>
    private bool IsActivityBoxKey(int itemId)
    {
        // Membership test against the key list for the id passed; both the getter above and the
        // script filter below rely on it.
        return hme.activityBox.GetKeyList(921).Contains(itemId);
    }
    /// <summary>
    /// 奖励是否包含任务宝箱钥匙（背包道具，只有平时任务无限次使用的道具掉落才算）
    /// </summary>
    private bool IsRewardContainsActivityBoxKey(DIntData[] rewards)
    {
        // True if any reward entry's first shown item is a box key; each entry's value is used as
        // a reward config id, and a null array counts as no key.
        return rewards != null && rewards.Any(item =>
        {
            SList<ItemData> showItems = RewardConfig.get(item.value).getShowItems();
            return showItems.Count > 0 && IsActivityBoxKey(showItems.get(0).id);
        });
    }

    /// <summary>
    /// 奖励是否成就厨师帽
    /// </summary>
    public bool IsRewardMainLevelCollect()
    {
        try
        {
            if (GameTicket == null)
                return false;

            // Compares with the bound item of currency 54; an exception is logged and yields
            // false, as in IsRewardActivityBoxKey.
            return GameTicket.id == GCurrencyConfig.getG(54).bindItemID;
        }
        catch (Exception e)
        {
            Ctrl.localLogError(e);
        }

        return false;
    }
}
