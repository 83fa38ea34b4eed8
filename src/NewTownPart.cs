#define ILRuntime
#if ILRuntime

using System.Linq;
using PeltaLor.Analysis;
using ShineEngine;
using src.hotfix.logUtils;

public class NewTownPart : PlayerBasePart
{
    #region 领取奖励类型

    /// <summary>
    /// 所有类型
    /// </summary>
    public const int REWARD_TYPE_0 = 0;

    /// <summary>
    /// 喷泉
    /// </summary>
    public const int REWARD_TYPE_1 = 1;

    /// <summary>
    /// 银行
    /// </summary>
    public const int REWARD_TYPE_2 = 2;

    /// <summary>
    /// 抽奖
    /// </summary>
    public const int REWARD_TYPE_3 = 3;

    #endregion

    public HPlayer hme;
    private NewTownPartData _d;
    private int _minLockedRoom = -1;

    /// <summary>
    /// 是否需要显示第3个类型的红点
    /// </summary>
    public bool IsNeedReward3;


    //====================================================================
    public override void setMe(Player player)
    {
        base.setMe(player);
        hme = (HPlayer)player;
    }

    public override void setData(BaseData data)
    {
        base.setData(data);
        _d = (NewTownPartData)data;
    }

    public NewTownPartData getHPartData()
    {
        return _d;
    }

    protected override BaseData createPartData()
    {
        return new NewTownPartData();
    }

    public override void init()
    {
    }

    public override void dispose()
    {
    }

    public override void afterReadData()
    {
    }

    public override void construct()
    {
    }

    protected override void beforeMakeData()
    {
    }

    public override void onDaily()
    {
        base.onDaily();

        _d.functionDataMap.forEachValue((oneData) =>
        {
            oneData.rewardMap.forEachValue((oneRewardData) => { oneRewardData.todayNum = 0; });

            oneData.totalLotteryNum = 0;
        });
    }

    #region Function

    public override void onFunctionOpen(int id)
    {
        if (GNewTownMainConfig.getG(id) == null)
        {
            return;
        }

        OpenFunction(id);
    }

    public override void onFunctionClose(int id)
    {
    }

    private void OpenFunction(int id)
    {
        var oneData = _d.functionDataMap.get(id);
        if (oneData == null)
        {
            oneData = new NewTownOneData();
            oneData.initDefault();
            _d.functionDataMap.put(id, oneData);
        }

        var functionConfig = GNewTownMainConfig.getG(id);
        foreach (var defUnlockRoomID in functionConfig.defUnlockRoomIDs)
        {
            oneData.roomSet.add(defUnlockRoomID);
        }

        NewTownRewardData newRewardData;
        newRewardData = new NewTownRewardData();
        newRewardData.type = REWARD_TYPE_1;
        newRewardData.initDefault();
        oneData.rewardMap.put(REWARD_TYPE_1, newRewardData);

        newRewardData = new NewTownRewardData();
        newRewardData.type = REWARD_TYPE_2;
        newRewardData.initDefault();
        oneData.rewardMap.put(REWARD_TYPE_2, newRewardData);

        //数数打点 开启功能
        HGameC.playerUtil.ThinkDataUpdateProperty("town_building_id");
        HGameC.playerUtil.ThinkDataUpdateProperty("fountain_coins");
        HGameC.playerUtil.ThinkDataUpdateProperty("bank_coins");
    }

    #endregion

    /// <summary>
    /// 解锁房间
    /// </summary>
    /// <param name="funcId"></param>
    /// <param name="roomId"></param>
    public bool UnlockRoom(int funcId, int roomId)
    {
        var oneData = _d.functionDataMap.get(funcId);
        if (oneData == null)
        {
            return false;
        }

        if (oneData.roomSet.contains(roomId))
        {
            this.hme.debugLog("已经解锁过该房间，roomId：", roomId);
            return false;
        }

        var roomConfig = GNewTownRoomConfig.getG(roomId);
        if (roomConfig == null)
        {
            return false;
        }

        // 判断解锁条件是否达到
        bool conditionAchieved = false;
        if (roomConfig.unlockLevel > 0)
        {
            conditionAchieved = this.hme.hrole.getNormalLeveLevel() >= roomConfig.unlockLevel;
        }
        else if (roomConfig.unlockBuildingTaskId > 0)
        {
            conditionAchieved = this.hme.building.isMainTaskFinsih(roomConfig.unlockBuildingTaskId);
        }
        else
        {
            conditionAchieved = true;
        }

        if (!conditionAchieved)
        {
            return false;
        }

        // 判断解锁花费是否足够
        if (roomConfig.unlockCost != null && roomConfig.unlockCost.key > 0 && roomConfig.unlockCost.value > 0)
        {
            if (!hme.hrole.hasCurrency(roomConfig.unlockCost.key, roomConfig.unlockCost.value))
            {
                return false;
            }
        }

        // 添加到集合中
        oneData.roomSet.add(roomId);

        // C-S：下发
        this.hme.send(NewTownUnlockRoomRequest.create(funcId, roomId));
        return true;
    }

    /// <summary>
    /// 获取当前最靠前的未解锁的房间Id
    /// </summary>
    /// <param name="funcId"></param>
    /// <param name="force"></param>
    /// <returns></returns>
    public int GetMinLockedRoom(int funcId, bool force = false)
    {
        // 缓存起来
        if (!force && _minLockedRoom >= 0)
        {
            return _minLockedRoom;
        }

        var oneData = _d.functionDataMap.get(funcId);
        if (oneData == null)
        {
            return 0;
        }

        // 比较常用的做法是从配置的最小值开始遍历
        var dicdId = GNewTownRoomConfig.getGDic().Select(c => c.id).OrderBy(c => c);
        var keyArray = dicdId.ToArray();
        foreach (var key in keyArray)
        {
            if (!oneData.roomSet.contains(key))
            {
                _minLockedRoom = key;
                return _minLockedRoom;
            }
        }

        // 已经开启了全部的房间
        _minLockedRoom = 0;
        return _minLockedRoom;
    }

    /// <summary>
    /// 获取当前解锁的最大的房间Id
    /// <para>0代表没开启，1开始代表最初始小镇。</para>
    /// </summary>
    public int GetMaxUnlockedRoom(int funcId)
    {
        var oneData = _d.functionDataMap.get(funcId);
        if (oneData == null)
        {
            return 0;
        }

        // 比较常用的做法是从配置的最小值开始遍历
        int maxUnlockedId = 0;

        var dicdId = GNewTownRoomConfig.getGDic().Select(c => c.id).OrderBy(c => c);
        var keyArray = dicdId.ToArray();
        foreach (var key in keyArray)
        {
            if (!oneData.roomSet.contains(key))
            {
                break;
            }

            maxUnlockedId = key;
        }

        return maxUnlockedId;
    }

    public void OnUnlockRoom(int funcId, int roomId)
    {
        var oneData = _d.functionDataMap.get(funcId);
        if (oneData == null)
        {
            return;
        }

        // 添加到集合中
        oneData.roomSet.add(roomId);

        // 重新获取最小的未解锁的房间
        GetMinLockedRoom(funcId, true);

        // 通知
        hme.dispatch(764, new int[] { roomId });
        GameC.redPoint.refreshOne(115);

        //数数打点 解锁
        HGameC.playerUtil.ThinkDataUpdateProperty("town_building_id");
        HGameC.playerUtil.ThinkDataUpdateProperty("fountain_coins");
        HGameC.playerUtil.ThinkDataUpdateProperty("bank_coins");
        EventTracker.Instance().Add("building_id", roomId).
            LogEventThinkData("town_building_finish");
    }

    /// <summary>
    /// 领取奖励
    /// <para>RewardType为0代表同时领取1跟2两种类型的奖励 3是抽奖</para>
    /// </summary>
    /// <param name="funcId"></param>
    /// <param name="rewardType"></param>
    /// <returns></returns>
    public bool GetReward(int funcId, int rewardType)
    {
        var oneData = _d.functionDataMap.get(funcId);
        if (oneData == null)
        {
            return false;
        }

        if (GNewTownMainConfig.getG(funcId) == null)
        {
            return false;
        }

        switch (rewardType)
        {
            case REWARD_TYPE_0:
            {
                // 检查两种奖励是否在CD状态
                foreach (var rewardData in oneData.rewardMap)
                {
                    var overTime = GetNewTownGetRewardCooldown(funcId, rewardData.type);
                    if (overTime > 0)
                    {
                        return false;
                    }
                }

                break;
            }
            case REWARD_TYPE_1:
            case REWARD_TYPE_2:
            {
                var rewardData = oneData.rewardMap.get(rewardType);
                var overTime = GetNewTownGetRewardCooldown(funcId, rewardData.type);
                if (overTime > 0)
                {
                    return false;
                }

                break;
            }
            case REWARD_TYPE_3:
                // 检查抽奖的条件是否达到
                if (!CheckNewTownLottery(funcId))
                {
                    return false;
                }

                break;
        }

        // C-S：下发
        this.hme.send(NewTownGotRewardRequest.create(funcId, rewardType));
        return true;
    }

    /// <summary>
    /// 服务器通知添加成功后会调用该方法
    /// </summary>
    /// <param name="funcId"></param>
    /// <param name="rewardType"></param>
    /// <param name="roomId"></param>
    public void OnGotReward(int funcId, int rewardType, int roomId)
    {
        var oneData = _d.functionDataMap.get(funcId);
        if (oneData == null)
        {
            return;
        }

        if (GNewTownMainConfig.getG(funcId) == null)
        {
            return;
        }

        switch (rewardType)
        {
            case REWARD_TYPE_0:
            {
                oneData.rewardMap.forEachValue((v) => { OnGotReward(funcId, v); });
                break;
            }
            case REWARD_TYPE_1:
            case REWARD_TYPE_2:
            {
                var rewardData = oneData.rewardMap.get(rewardType);
                if (rewardData != null)
                {
                    OnGotReward(funcId, rewardData);
                }

                break;
            }
            case REWARD_TYPE_3:
            {
                OnLottery(funcId, roomId);
                break;
            }
        }

        // 通知：领取奖励
        hme.dispatch(765, new int[] { funcId, rewardType, roomId });
    }

    private void OnGotReward(int funcId, NewTownRewardData rewardData)
    {
        rewardData.lastTime = hme.getTimeMillis();
        rewardData.num += 1;
        rewardData.todayNum += 1;

        var intData = GetNewTownRewardCurrencyNum(funcId, rewardData.type);

        ItemData item = hme.hbag.createItem(GCurrencyConfig.getG(intData.key).bindItemID, intData.value);
        SList<ItemData> list = new SList<ItemData>();
        list.add(item);

        //数数打点 领奖
        if (rewardData.type == REWARD_TYPE_2)
        {
            EventTracker.Instance().Add("bank_reward_array", ItemLogUtils.GetItemArrayByReward(list))
                .Add("bank_claim_coins", intData.value)
                .Add("bank_claim_coins_value", HGameC.playerUtil.GetGoldValue(intData.value))
                .Add("bank_daily_claim_num", rewardData.todayNum)
                .LogEventThinkData("bank_reward_claim");
        }
        else if (rewardData.type == REWARD_TYPE_1)
        {
            EventTracker.Instance().Add("fountain_reward_array", ItemLogUtils.GetItemArrayByReward(list))
                .Add("fountain_claim_coins", intData.value)
                .Add("fountain_claim_coins_value", HGameC.playerUtil.GetGoldValue(intData.value))
                .Add("fountain_daily_claim_num", rewardData.todayNum)
                .LogEventThinkData("fountain_reward_claim");
        }
    }

    private void OnLottery(int funcId, int roomId)
    {
        var oneData = _d.functionDataMap.get(funcId);
        if (oneData == null)
        {
            return;
        }

        var functionConfig = GNewTownMainConfig.getG(funcId);
        if (functionConfig == null)
        {
            return;
        }

        var intData = functionConfig.reward3;
        if (intData == null || intData.key <= 0 || intData.value <= 0)
        {
            return;
        }

        var type = intData.key;
        // 重置累积值
        oneData.rewardMap.get(type).num = 0;
        oneData.totalLotteryNum += 1;

        //数数打点 抽奖
        var roomConfig = GNewTownRoomConfig.getG(roomId);
        if (roomConfig == null)
        {
            return;
        }

        var rewardConfig = roomConfig.addRewardPool;
        var moreReward = RewardConfig.get(rewardConfig);
        int CurrencyValue = 0;
        foreach (var item in moreReward.items)
        {
            if (item.key == GCurrencyConfig.getG(1).bindItemID)
            {
                //只有金币
                CurrencyValue = item.value;
                break;
            }
        }

        EventTracker.Instance().Add("marquee_building_id", roomId)
            .Add("marquee_reward_array", ItemLogUtils.GetItemArrayByReward(rewardConfig))
            .Add("marquee_claim_coins", CurrencyValue)
            .Add("marquee_claim_coins_value", HGameC.playerUtil.GetGoldValue(CurrencyValue))
            .Add("marquee_daily_claim_num", oneData.totalLotteryNum)
            .Add("building_array", oneData.roomSet.toArray().OrderBy(id => id).ToList())
            .LogEventThinkData("marquee_reward_claim");
    }

    public long GetCdStartTime(int funcId, int rewardType)
    {
        return _d.functionDataMap[funcId].rewardMap.get(rewardType).lastTime;
    }

    public int GetCdSecondByType(int funcId, int type)
    {
        var functionConfig = GNewTownMainConfig.getG(funcId);
        switch (type)
        {
            case REWARD_TYPE_1:
                return functionConfig.reward1CD;
            case REWARD_TYPE_2:
                return functionConfig.reward2CD;
            default:
                return 0;
        }
    }

    private int GetCurrencyIdByType(int funcId, int type)
    {
        var functionConfig = GNewTownMainConfig.getG(funcId);
        switch (type)
        {
            case REWARD_TYPE_1:
                return functionConfig.reward1CurrencyId;
            case REWARD_TYPE_2:
                return functionConfig.reward2CurrencyId;
            default:
                return 0;
        }
    }

    /// <summary>
    /// 该种类型的领取奖励还剩下的毫秒数（CD状态），负数表示处于可领取状态
    /// </summary>
    /// <param name="funcId"></param>
    /// <param name="rewardType"></param>
    /// <returns></returns>
    public long GetNewTownGetRewardCooldown(int funcId, int rewardType)
    {
        var lastTime = GetCdStartTime(funcId, rewardType) + GetCdSecondByType(funcId, rewardType) * 1000L;
        var now = hme.getTimeMillis();
        if (now < lastTime)
        {
            return lastTime - now;
        }

        return -1;
    }

    public DIntData GetNewTownRewardCurrencyNum(int funcId, int rewardType)
    {
        var oneData = _d.functionDataMap[funcId];
        if (oneData == null)
        {
            return DIntData.create(0, 0);
        }

        var rewardData = oneData.rewardMap.get(rewardType);

        var dd = new DIntData()
        {
            key = GetCurrencyIdByType(funcId, rewardData.type),
            value = 0
        };
        int normalLevelId = hme.hrole.getNormalLeveLevel();
        foreach (var roomId in oneData.roomSet)
        {
            var roomConfig = GNewTownRoomConfig.getG(roomId);
            if (roomConfig == null)
            {
                Ctrl.localLogError("新小镇领取奖励，找不到房间配置，roomId:", roomId);
                continue;
            }

            var baseReward = roomConfig.getBaseRewardNum(rewardData.type, normalLevelId);
            if (baseReward > 0)
            {
                dd.value += baseReward;
            }

            var addReward = roomConfig.getAddReward(rewardData.type);
            if (addReward > 0)
            {
                dd.value += addReward;
            }
        }

        return dd;
    }

    public bool CheckNewTownLottery(int funcId)
    {
        var oneData = _d.functionDataMap[funcId];
        var intData = GNewTownMainConfig.getG(funcId).reward3;
        if (intData == null || intData.key <= 0 || intData.value <= 0)
        {
            return false;
        }

        var type = intData.key;
        var num = intData.value;

        var rewardData = oneData.rewardMap.get(type);
        if (rewardData == null)
        {
            return false;
        }

        return rewardData.num >= num;
    }

    public bool HasRedPoint(int funcId)
    {
        var oneData = _d.functionDataMap.get(funcId);
        if (oneData == null)
        {
            return false;
        }

        // 比较常用的做法是从配置的最小值开始遍历
        var dicdId = GNewTownRoomConfig.getGDic().Select(c => c.id).OrderBy(c => c);
        var keyArray = dicdId.ToArray();
        foreach (var key in keyArray)
        {
            if (!oneData.roomSet.contains(key))
            {
                var roomConfig = GNewTownRoomConfig.getG(key);
                if (roomConfig.unlockLevel > 0)
                {
                    return hme.hrole.getNormalLeveLevel() >= roomConfig.unlockLevel;
                }

                if (roomConfig.unlockBuildingTaskId > 0)
                {
                    return this.hme.building.isMainTaskFinsih(roomConfig.unlockBuildingTaskId);
                }

                return true;
            }
        }

        return false;
    }
}
#endif
