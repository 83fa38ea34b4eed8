/*
 * Keeps client state for slot-machine functions: one FruitSlotOneData per function id in
 * functionDataMap, plus the info config of the function last entered. initFruitSlotsLottery stores
 * data and sets a saved red-point flag. enterFunSlotUI selects _infoConfig, and startLottery sends
 * a spin request. completeLottery stores the returned data, handles each result against
 * _infoConfig, then dispatches the completion event, first opening the fruitSlots UI when needed.
 * levelResult adds spin chances after a level is passed. getSlotTimesReward checks a spin-count
 * milestone before requesting it, and onFruitSlotsSlotsTimesReceiveSuccess records the claim.
 */
using ShineEngine;
using src.tools;
using UnityEngine;
using TriPeaks.Global;

/// <summary>
/// 转盘
/// </summary>
public class FruitSlotsPart : PlayerBasePart
{
    public HPlayer hme;

    /** 数据层 */
    private FruitSlotsPartData _d;
    /** 当前配置 */
    private GFruitSlotsInfoConfig _infoConfig;

    public override void setMe(Player player)
    {
        base.setMe(player);

        hme = (HPlayer)player;
    }

    public override void setData(BaseData data)
    {
        base.setData(data);
        _d = (FruitSlotsPartData)data;
    }

    /** 获取数据 */
    public FruitSlotsPartData getHPartData()
    {
        return _d;
    }

    protected override BaseData createPartData()
    {
        return new FruitSlotsPartData();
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

    public override void onFunctionOpen(int id)
    {
    }

    public override void onFunctionClose(int id)
    {
    }

    public void startLottery(int functionID, bool isMultiple)
    {
        // isMultiple is passed through unchanged; no cost or chance count is checked locally.
        me.send(FruitSlotsLotteryDrawRequest.create(functionID, isMultiple));
    }

    public void completeLottery(int functionID, SList<DIntData> resultList, FruitSlotOneData oneData)
    {

        // The server's data replaces the stored entry for this function.
        _d.functionDataMap.put(functionID, oneData);

        foreach (var data in resultList)
        {
            // The reward is looked up through _infoConfig's functionID, not the functionID
            // argument, so enterFunSlotUI must have run first or _infoConfig is null.
            GFruitSlotsRewardConfig rewardConfig = GFruitSlotsRewardConfig.getG(_infoConfig.functionID, data.key);

            GItemConfig itemConfig = GItemConfig.getG(rewardConfig.reward.key);
            // For items of showType 5 whose first use action is exactly two values starting with
            // 140, the reward count is also added to the decorate part under the second value.
            if (itemConfig != null && itemConfig.showType == 5)
            {
                var useActions = itemConfig.useActions[0];
                if (useActions[0] == 140 && useActions.Length == 2)
                {
                    hme.decorate.addItem(useActions[1], rewardConfig.reward.value);
                }
            }

            // A result value of 1 together with a positive repeatToStar count logs the converted
            // item under dress_convert. Only the log is written here; the bag is not changed.
            if(data.value == 1 && rewardConfig.repeatToStar.value > 0)
            {
                ItemData createItem = hme.hbag.createItem(rewardConfig.repeatToStar.key, rewardConfig.repeatToStar.value);
                SList<ItemData> items = new SList<ItemData>();
                items.add(createItem);
                PeltaLor.utils.PeltaLorLog.Instance.LogReward(items, "dress_convert");
            }
        }

        // Function 600 dispatches at once and never opens the fruitSlots UI.
        if (functionID == 600)
        {
            me.dispatch(GameEvent.FRUIT_SLOTS_COMPLETE_LOTTERY, resultList);
            return;
        }

        // When neither slot UI is showing, fruitSlots is opened and the dispatch is deferred to
        // its show-over callback, so the opened UI receives the result.
        if (!HGameUI.fruitSlots.isShow && !HGameUI.wardrobeSlotsWheel.isShow)
        {
            HGameUI.fruitSlots.setShowOverCall(() =>
            {
                me.dispatch(GameEvent.FRUIT_SLOTS_COMPLETE_LOTTERY, resultList);
            });
            HGameUI.fruitSlots.Open();

            return;
        }
        
        me.dispatch(GameEvent.FRUIT_SLOTS_COMPLETE_LOTTERY, resultList);
    }

    public void initFruitSlotsLottery(int functionID, FruitSlotOneData oneData)
    {
        _d.functionDataMap.put(functionID, oneData);
        
        // 1. 水果机红点是否要显示 （聊天场景）
        hme.hsystem.setFuncSaveKeepIntInt(functionID, 0, 1);
    }

    /// <summary>
    /// 根据难度类型 获取奖励次数（开关活动没用，难度只有1）
    /// </summary>
    /// <param name="difficultyType"></param>
    /// <returns></returns>
    public int getRewardSlotNum(int difficultyType, int functionID)
    {
        // Difficulty types not listed return 0 slots.
        GFruitSlotsInfoConfig config = GFruitSlotsInfoConfig.getG(functionID);
        int slotNum = 0;
        switch (difficultyType)
        {
            case MapDifficultyType.normal:
                slotNum = config.normalRewardSlot;
                break;
            case MapDifficultyType.hard:
                slotNum = config.hardRewardSlot;
                break;
            case MapDifficultyType.superHard:
                slotNum = config.superHardRewardSlot;
                break;
        }
        return slotNum;
    }

    public void levelResult(GMapLevelConfig levelConfig, bool pass)
    {
        if (pass)
        {
            // Every function in the levelUnlockChance event group that has slot data, an open
            // event and fun data gains chances.
            GFunctionConfig.getG(FunctionType.levelUnlockChance).funEventGroupIDSet.forEach(functionID =>
            {
                if (_d.functionDataMap.contains(functionID) && hme.funEventGroup.isEventOpen(functionID) )
                {
                    FunEventGroupItemData data = hme.funEventGroup.getFunData(functionID);
                    if (data != null)
                    {
                        doRefreshFun(levelConfig.difficultyType, functionID);
                    }
                }
            });
            // Function 95 gains chances as well when activity 38 can be joined and slot data for
            // 95 exists.
            if (hme.hactivity.checkCanJoinActivity(38, false) && _d.functionDataMap.contains(95))
            {
                doRefreshFun(levelConfig.difficultyType, 95);
            }
        }
    }

    private void doRefreshFun(int difficultyType, int functionID)
    {
        // For example, slotAmount 3 after a hard level with hardRewardSlot 2 becomes 5. This
        // relies on the entry existing, which both callers check.
        _d.functionDataMap.get(functionID).slotAmount += getRewardSlotNum(difficultyType, functionID);
        me.dispatch(GameEventType.FruitSlotRefreshNum);
    }

    public FruitSlotOneData getFruitSlotOneData(int functionID)
    {
        return _d.functionDataMap.get(functionID);
    }

    public void enterFunSlotUI(int functionID)
    {
        // Must be called before completeLottery, which reads _infoConfig.
        _infoConfig = GFruitSlotsInfoConfig.getG(functionID);
    }

    public GFruitSlotsInfoConfig getGFruitSlotsInfoConfig()
    {
        return _infoConfig;
    }
    
    /// <summary>
    /// 红点提示默认提示spin
    /// </summary>
    /// <param name="functionID"></param>
    /// <returns></returns>
    public bool hasRed(int functionID)
    {
        // A saved flag of 1 shows the red point no matter what the player holds.
        if (hme.hsystem.getFuncSaveKeepIntInt(functionID, 0) == 1)
        {
            return true;
        }
        
        GFruitSlotsInfoConfig config = GFruitSlotsInfoConfig.getG(functionID);
        // Otherwise the red point shows when one spin (oneCost) is affordable in the configured
        // currency. Activity currency is measured against slotAmount, and any other type gives
        // false.
        switch (config.shopCurrencyType)
        {
            case FruitSlotsCurrencyType.coin:
                return me.role.hasCurrency(CurrencyType.coin, config.oneCost);
            case FruitSlotsCurrencyType.activity:
                return _d.functionDataMap.get(functionID).slotAmount >= config.oneCost;
            case FruitSlotsCurrencyType.shamrock:
                return me.role.hasCurrency(CurrencyType.shamrock, config.oneCost);
        }

        return false;
    }

    /// <summary>
    /// 刷新机会
    /// </summary>
    /// <param name="functionID"></param>
    /// <param name="slotNum"></param>
    public void refreshFruitSlotNum(int functionID, int slotNum)
    {
        if (_d.functionDataMap.contains(functionID))
        {
            // The count from the server overwrites the local value, but only for a function that
            // is already stored.
            _d.functionDataMap.get(functionID).slotAmount = slotNum;
        }
    }

    /// <summary>
    /// 领取摇动次数奖励
    /// </summary>
    /// <param name="functionID"></param>
    /// <param name="timesIndex"></param>
    public bool getSlotTimesReward(int functionID, int timesIndex)
    {
        FruitSlotOneData oneData = _d.functionDataMap.get(functionID);
        if (oneData == null)
        {
            return false;
        }

        // The index must fall inside accumulate1Num, and the checks below need it unclaimed and
        // reached.
        if (timesIndex < 0)
        {
            return false;
        }

        GFruitSlotsInfoConfig infoConfig = GFruitSlotsInfoConfig.getG(functionID);
        if (infoConfig.accumulate1Num.Length == 0)
        {
            return false;
        }

        if (timesIndex >= infoConfig.accumulate1Num.Length)
        {
            return false;
        }

        if (oneData.slotTimesReceiveSet.contains(timesIndex))
        {
            return false;
        }

        // For example, with accumulate1Num [10, 30], index 1 needs slotTimes of at least 30. True
        // only means the request was sent.
        int receiveNum = infoConfig.accumulate1Num[timesIndex];
        if (oneData.slotTimes < receiveNum)
        {
            return false;
        }

        me.send(FruitSlotsGetSlotTimesRewardRequest.create(functionID, timesIndex));
        return true;
    }

    public void onFruitSlotsSlotsTimesReceiveSuccess(int functionID, int timesIndex)
    {
        if (_d.functionDataMap.contains(functionID))
        {
            // The claim is recorded and the event is sent only for a function that is already
            // stored.
            _d.functionDataMap.get(functionID).slotTimesReceiveSet.add(timesIndex);
            
            me.dispatch(GameEventType.FruitSlotsTimesReceiveSuccess, timesIndex);
        }
    }


    public int GetFreeAdCount(int functionID)
    {
        // The free ad count comes from the prerogative part, keyed by function id.
        return hme.prerogative.getPrerogativeLastCount(functionID);
    }
}
