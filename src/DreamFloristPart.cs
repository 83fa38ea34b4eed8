/*
 * Client-side player part for a flower-growing activity that can run under several function ids at
 * once. It keeps per-function state in _d.funcDataMap: pots, order slots, a completed-order score,
 * claimed reward thresholds and a water-drop recovery time. Each Request method only sends a
 * message. The matching On*Response method applies the server result to local state, refreshes the
 * activity red point and dispatches an event. Opening an activity wipes its order cache and then
 * resets its data. A second order cache, saved as JSON in player save, compares current orders
 * with those last marked seen so that new orders can be flagged. The rest are queries over bag
 * counts and configs, plus analytics events whose names depend on the config's isBp flag.
 */
using ShineEngine;
using PFunction;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using Tripeaks.Function;
using UnityEngine;
using GamePlus.Analysis;
using hotfix;

public partial class DreamFloristPart : PlayerBasePart
{
    /// <summary>
    /// Same object as the base player, cast to HPlayer in setMe; used for player time, bag, role,
    /// activity and battle pass access.
    /// </summary>
    public HPlayer hme;
    /// <summary>
    /// Typed view of this part's data, assigned in setData; funcDataMap holds one DreamFloristData
    /// per function id.
    /// </summary>
    DreamFloristPartData _d;

    /// <summary>
    /// Per function id, one cache entry per order slot, indexed like orderList. Stays null until
    /// the first load or init, and is kept in player save by SaveOrderCacheData.
    /// </summary>
    Dictionary<int, List<DreamFloristOrderCacheData>> _orderCacheDatas;

    public override void setMe(Player player)
    {
        base.setMe(player);
        // Explicit cast, so a player that is not an HPlayer throws here.
        hme=(HPlayer)player;
    }

    public override void setData(BaseData data)
    {
        base.setData(data);
        // Explicit cast, so data of any other type throws here rather than later.
        _d=(DreamFloristPartData)data;
    }

    public DreamFloristPartData getHPartData()
    {
        return _d;
    }
    protected override BaseData createPartData()
    {
        return new DreamFloristPartData();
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

    /// <summary>
    /// Activity ids are mapped to function ids. Activities whose function has no florist main
    /// config are ignored. The cache is cleared before InitData so that stale seen-order state from
    /// an earlier run is not compared against the reset slots.
    /// </summary>
    public override void onActivityOpen(int id, bool atTime)
    {
        base.onActivityOpen(id, atTime);
        var funcId = GActivityConfig.getG(id).functionID;
        if(GDreamFloristMainConfig.getG(funcId) == null)
        {
            return;
        }

        ClearOrderCacheData(funcId);

        InitData(funcId);
    }

    /// <summary>
    /// Creates default data for a new function id. Reused data keeps its order list, but the score,
    /// claimed rewards and all pots are cleared. Only pots whose unlockOrderNum is 0 or less are
    /// created here; the rest arrive later through openPotIds in OnCompleteOrderResponse. Example:
    /// three pot configs with unlock values 0, 0 and 5 give two empty pots.
    /// </summary>
    void InitData(int functionId)
    {
        var funcData = _d.funcDataMap.get(functionId);
        if(funcData == null)
        {
            funcData = new DreamFloristData();
            funcData.initDefault();
            _d.funcDataMap.put(functionId, funcData);
        }
        else
        {
            funcData.completeOrderNum = 0;
            funcData.orderRewardList.clear();
            funcData.potMap.clear();
        }
        // Restarts the water-drop recovery clock at the current player time.
        funcData.lastRecoverWaterDropTime = hme.getTimeMillis();
        var config = GDreamFloristMainConfig.getG(functionId);
        var potConfigList = GDreamFloristPotConfig.getConfigList(config.id);
        for(int i = 0; i < potConfigList.Count; i++)
        {
            var potConfig = potConfigList[i];
            if(potConfig.unlockOrderNum <= 0)
            {
                var potData = new DreamFloristPotData();
                potData.initDefault();
                funcData.potMap.put(potConfig.id, potData);
            }
        }
        if(funcData.orderList == null)
        {
            funcData.orderList = new SList<DreamFloristOrderData>();
        }
        // Slots are created only when the list is empty, so reused data keeps its existing slot
        // count even if orderMaxNum in the config differs.
        if(funcData.orderList.Count == 0)
        {
            for(int i = 0; i < config.orderMaxNum; i++)
            {
                var orderData = new DreamFloristOrderData();
                orderData.orderId = 0;
                orderData.nextRefreshOrderTime = 0;
                orderData.orderFinalTime = 0;
                funcData.orderList.add(orderData);
            }
        }
        // Zeroes every slot, including reused ones, so no order or timer survives the reset.
        for(int i = 0; i < funcData.orderList.Count; i++)
        {
            var orderData = funcData.orderList[i];
            orderData.orderId = 0;
            orderData.nextRefreshOrderTime = 0;
            orderData.orderFinalTime = 0;
        }
    }

    /// <summary>
    /// Every handler and query goes through this method. The first lookup of an unknown function id
    /// therefore creates and stores default data as a side effect.
    /// </summary>
    public DreamFloristData GetDreamFloristData(int functionId)
    {
        if(!_d.funcDataMap.contains(functionId))
        {
            InitData(functionId);
        }
        return _d.funcDataMap.get(functionId);
    }

    public void OpenFloristRequest(int functionId)
    {
        // The open event is logged as soon as the request is sent, without waiting for the
        // response.
        DreamFloristOpenRequest.create(functionId).send();
        Log_plant_open(functionId);
    }

    public void OnOpenRequest(int functionId, SList<IntIntData> seedIds)
    {
        // The response only triggers a red point refresh; no local state changes here.
        GameC.redPoint.refreshOne((int)RedPointType.Function_DreamFlorist);
    }

    public void PlantFlowerRequest(int funcId, int potId, int seedId)
    {
        DreamFloristPlantFlowerRequest.create(funcId, potId, seedId).send();
    }

    /// <summary>
    /// Records the seed and the current player time as the planting time; GetFlowerState measures
    /// growth from toPlantTime.
    /// </summary>
    public void OnPlantFlowerResponse(int funcId, int potId, int seedId)
    {
        var funcData = GetDreamFloristData(funcId);
        var potData = funcData.potMap.get(potId);
        potData.seedId = seedId;
        potData.toPlantTime = hme.getTimeMillis();
        Log_plant_flower(funcId, seedId, potId);
        GameC.redPoint.refreshOne((int)RedPointType.Function_DreamFlorist);
        me.dispatch(DreamFloristEvents.FloristPlantFlower, potId);
    }

    public void HarvestFlowerRequest(int funcId, int potId)
    {
        DreamFloristHarvestRequest.create(funcId, potId).send();
    }

    /// <summary>
    /// For each pot, a harvested flower is counted under its flowerItem in the shared map only if a
    /// seed was planted. The pot's old seed id goes into plantPotIds (0 for an empty pot), and then
    /// the pot is emptied. Example: two pots whose flowers share item 7 give the log text "7:2;".
    /// </summary>
    public void OnHarvestFlowerResponse(int funcId, IntList potIds)
    {
        var funcData = GetDreamFloristData(funcId);
        // Builder and map are fields reused across calls, so they are cleared first to drop the
        // previous harvest.
        _pickFlowerLogSB.Clear();
        _pickFlowerLogMap.clear();
        var plantPotIds=new IntIntMap();
        for(int i = 0; i < potIds.Count; i++)
        {
            var potId = potIds[i];
            var potData = funcData.potMap.get(potId);
            if(potData.seedId > 0)
            {
                var flowerConfig = GDreamFloristFlowerConfig.getG(funcId, potData.seedId);
                if(_pickFlowerLogMap.contains(flowerConfig.flowerItem))
                {
                    _pickFlowerLogMap.addValue(flowerConfig.flowerItem, 1);
                }
                else
                {
                    _pickFlowerLogMap.put(flowerConfig.flowerItem, 1);
                }
            }
            // Captured before the reset so the event receives the seed that was harvested.
            plantPotIds.put(potId, potData.seedId);
            potData.seedId = 0;
            potData.toPlantTime = 0;
        }
        _pickFlowerLogMap.forEach((flowerId, flowerNum) =>
        {
            // Appends one "item:count;" entry per distinct flower item.
            _pickFlowerLogSB.Append(flowerId + ":" + flowerNum + ";");
        });
        Log_plant_flower_pick(funcId, _pickFlowerLogSB.ToString());
        GameC.redPoint.refreshOne((int)RedPointType.Function_DreamFlorist);
        me.dispatch(DreamFloristEvents.FloristHarvestFlower, plantPotIds);
    }

    public void RefreshOrderRequest(int functionId, int orderIndex)
    {
        DreamFloristRefreshOrderRequest.create(functionId, orderIndex).send();
    }

    /// <summary>
    /// The server sends only changed slots, keyed by slot index, and each one replaces the slot
    /// object in place. The cache comparison runs before the red point refresh and the event, so
    /// listeners already see updated New flags.
    /// </summary>
    public void OnRefreshOrderResponse(int funcId, IntObjectMap<DreamFloristOrderData> refreshOrder)
    {
        var funcData = GetDreamFloristData(funcId);
        refreshOrder.forEach((index, order) =>
        {
            funcData.orderList.set(index, order);
        });

        UpdateOrderCacheData(funcId);
        GameC.redPoint.refreshOne((int)RedPointType.Function_DreamFlorist);
        me.dispatch(DreamFloristEvents.FloristRefreshOrder);
    }

    public void CompleteOrderRequest(int functionId, int orderIndex, bool spendMoney)
    {
        DreamFloristCompleteOrderRequest.create(functionId, orderIndex, spendMoney).send();
    }

    /// <summary>
    /// Newly unlocked pots are added empty and each is logged. For configs without isBp, the slot
    /// at orderIndex is emptied, gets the server's next refresh time, and its order score is added
    /// to completeOrderNum. For isBp configs the slot is left as is and the event carries order id
    /// 0.
    /// </summary>
    public void OnCompleteOrderResponse(int funcId, int orderIndex, IntList openPotIds, long nextRefreshOrderTime)
    {
        var funcData = GetDreamFloristData(funcId);
        var config = GDreamFloristMainConfig.getG(funcId);
        if(openPotIds != null && openPotIds.Count > 0)
        {
            for(int i = 0; i < openPotIds.Count; i++)
            {
                var potData = new DreamFloristPotData();
                potData.initDefault();
                funcData.potMap.put(openPotIds[i], potData);
                
            }
        }
        if(openPotIds != null)
        {
            openPotIds.forEach((potId) =>
            {
                Log_plant_flowerpot(funcId, potId);
            });
        }
        int orderId = 0;
        if(!config.isBp)
        {
            var orderData = funcData.orderList.get(orderIndex);
            // Read before the slot is zeroed, so the config lookup, score, log and event all use
            // the completed order.
            orderId = orderData.orderId;
            orderData.orderId = 0;
            orderData.orderFinalTime = 0;
            orderData.nextRefreshOrderTime = nextRefreshOrderTime;
            var orderConfig = GDreamFloristOrderConfig.getG(funcId, orderId);
            // completeOrderNum accumulates order scores, not a count of orders. Example: 40 plus
            // an order scoring 15 gives 55, which CheckHasCanReceiveReward compares against reward
            // thresholds.
            funcData.completeOrderNum += orderConfig.score;
            
            Log_plant_flower_task(orderId, orderConfig.reward);
        }
        me.dispatch(DreamFloristEvents.FloristCompleteOrder, orderId);
        GameC.redPoint.refreshOne((int)RedPointType.Function_DreamFlorist);
    }

    public void UseWaterDropRequest(int functionId, int potId, int waterDropNum)
    {
        DreamFloristUseWaterDropRequest.create(functionId, potId, waterDropNum).send();
    }

    /// <summary>
    /// Watering moves the planting time earlier so that GetFlowerState sees more elapsed growth.
    /// The water-drop recovery time comes from the server.
    /// </summary>
    public void OnUseWaterDropResponse(int functionId, int potId, int waterDropNum, long lastRecoverWaterDropTime)
    {
        var funcData = GetDreamFloristData(functionId);
        var potData = funcData.potMap.get(potId);
        var waterDropExpediteTime = GDreamFloristMainConfig.getG(functionId).waterDropExpediteTime * waterDropNum;
        // Config time is in seconds and toPlantTime is in milliseconds. Example: 2 drops at 300 s
        // each pull toPlantTime back by 600000 ms.
        potData.toPlantTime -= waterDropExpediteTime * 1000L;
        funcData.lastRecoverWaterDropTime = lastRecoverWaterDropTime;
        Log_plant_flower_watering(functionId, potData.seedId, potId, waterDropNum);
        GameC.redPoint.refreshOne((int)RedPointType.Function_DreamFlorist);
        me.dispatch(DreamFloristEvents.FloristBonusJuice, new int[] { potId, waterDropNum });
    }

    public void ReceivedRewardRequest(int funcId, int rewardNum)
    {
        DreamFloristReceivedRewardRequest.create(funcId, rewardNum).send();
    }

    /// <summary>
    /// rewardNum is stored as a claimed score threshold; IsContainIndex and
    /// CheckHasCanReceiveReward look it up. The reward id is then resolved only for logging.
    /// </summary>
    public void OnReceivedRewardResultResponse(int functionId, int rewardNum)
    {
        var funcData = GetDreamFloristData(functionId);
        funcData.orderRewardList.add((rewardNum));
        GameC.redPoint.refreshOne((int)RedPointType.Function_DreamFlorist);

        // Lookup keyed by function id, then by reward threshold; the result maps the role's level
        // to a reward id.
        var sectionTool = GDreamFloristMainConfig.scoreSectionTool.sectionToolDic.get(functionId).get(rewardNum);
        var cur = hme.hrole.getHPartData().levelLevel;
        var rewardId = sectionTool.get(cur);
        Log_plant_flower_reward(rewardId);

        me.dispatch(DreamFloristEvents.FloristClaimReward);
    }

    /// <summary>
    /// Runs after a level for every function id that has stored data and a joinable activity. On a
    /// win, it counts reward items whose id matches a sack key and whose num is above 0, then
    /// stores that count for the activity in activityDeltaNum. A count of 0 writes nothing, so any
    /// earlier stored value stays.
    /// </summary>
    public void levelResult(bool result, int enterRate, SList<ItemData> rewardList)
    {
        _d.funcDataMap.forEach((functionId, data) =>
        {
            // A return inside the lambda skips only this function id, not the rest of the map.
            if(!isRunning(functionId))
            {
                return;
            }
             if(result)
            {
                var activityId = GActivityConfig.getIDByFunctionID(functionId);
                var rewardNum = 0;
                if (rewardList == null || rewardList.Count == 0)
                {
                    rewardNum = 0;
                    return;
                }

                for (int i = 0; i < rewardList.Count; i++)
                {
                    var itemData = rewardList[i];
                    foreach (var diData in GDreamFloristMainConfig.getG(functionId).sack)
                    {
                        var itemId = diData.key;
                        if (itemData.id == itemId && itemData.num > 0)
                        {
                            // Counted once per matching pair of reward item and sack entry.
                            rewardNum++;
                        }
                    }
                }
                if (rewardNum > 0)
                {
                    // put replaces any earlier value for this activity rather than adding to it.
                    hme.hrole.activityDeltaNum.put(activityId, rewardNum);
                }
            }
        });
    }

    bool isRunning(int functionId)
    {
        // A function counts as running when its activity passes checkCanJoinActivity.
        var id = GActivityConfig.getIDByFunctionID(functionId);
        return hme.hactivity.checkCanJoinActivity(id, false);
    }
    /// <summary>
    /// 当前背包中是否持有袋子
    /// </summary>
    /// <param name="functionId"></param>
    /// <returns></returns>
    public bool CheckHasFloristSack(int functionId)
    {
        return CheckFloristSackNum(functionId) > 0;
    }

    /// <summary>
    /// Adds bag counts over every sack item in the config. Example: sack items held 1 and 2 times
    /// give 3.
    /// </summary>
    public int CheckFloristSackNum(int functionId)
    {
        var num = 0;
        foreach (var diData in GDreamFloristMainConfig.getG(functionId).sack)
        {
            var itemId = diData.key;
            num += hme.hbag.getItemNum(itemId);
        }

        return num;
    }

    /// <summary>
    /// 获取袋子
    /// </summary>
    /// <param name="functionId"></param>
    /// <returns></returns>
    public int GetFloristSackItem(int functionId)
    {
        // Returns only the first configured sack item.
        return GDreamFloristMainConfig.getG(functionId).sack[0].key;
    }

    /// <summary>
    /// score is a threshold value, not a list position; this is true once that threshold's reward
    /// has been recorded as claimed.
    /// </summary>
    public bool IsContainIndex(int functionId, int score)
    {
        var funcData = GetDreamFloristData(functionId);
        return funcData.orderRewardList.contains(score);
    }

    /// <summary>
    /// Checks every pot; empty pots are skipped. The result is true if any planted pot reports
    /// growth state 3.
    /// </summary>
    public bool CheckHasHarvestFlower(int functionId)
    {
        var flag=false;
        var funcData = GetDreamFloristData(functionId);
        funcData.potMap.forEach((potId, potData) =>
        {
            if(potData.seedId <= 0)
            {
                return;
            }
            //花是否成熟
            if(GetFlowerState(functionId, potId) == 3)
            {
                flag = true;
            }
        });

        return flag;
    }

    /// <summary>
    /// State starts at 1 and goes up once for each growth stage whose cumulative end time has
    /// passed. Scanning stops at the first stage still in the future. Example: stage times [60,
    /// 120] s and planted 100 s ago: the 60 s boundary is past, giving 2, and the 180 s boundary is
    /// not, so the result is 2. With every stage passed the result is the array length plus 1. Now
    /// comes from DateControl, whereas planting uses hme.getTimeMillis.
    /// </summary>
    public int GetFlowerState(int functionId, int potId)
    {
        var state = 1;
        var funcData = GetDreamFloristData(functionId);
        var potData = funcData.potMap.get(potId);
        var flowerConfig = GDreamFloristFlowerConfig.getG(functionId, potData.seedId);
        var currentTime = DateControl.getTimeMillis();
        var plantTime = potData.toPlantTime;
        var temp = (long)0;
        for(int i = 0; i < flowerConfig.growthStateElapsedTime.Length; i++)
        {
            temp += flowerConfig.growthStateElapsedTime[i];
            // Uses seconds-to-milliseconds conversion; a boundary exactly at now counts as passed.
            if(plantTime + temp * 1000 - currentTime > 0)
            {
                break;
            }
            state++;
        }
        return state;
    }

    /*订单是否可完成 */
    public int CheckHasCompleteOrderIndex(int functionId)
    {
        var index = -1;
        var funcData = GetDreamFloristData(functionId);
        for(int i = 0; i < funcData.orderList.Count; i++)
        {
            var orderData = funcData.orderList.get(i);
            if(orderData.orderId == 0)
            {
                continue;
            }
            if(CheckOrderIsCanComplete(functionId, orderData))
            {
                return i;
            }
        }
        return index;
    }

    /// <summary>
    /// An empty slot (order id 0) is never completable. Orders of type 2 are timed and fail once
    /// the current time reaches orderFinalTime. Otherwise the bag must hold at least the needed
    /// count of every required flower.
    /// </summary>
    public bool CheckOrderIsCanComplete(int functionId, DreamFloristOrderData orderData)
    {
        if(orderData.orderId == 0)
        {
            return false;
        }
        var config = GDreamFloristOrderConfig.getG(functionId, orderData.orderId);
        if(config.orderType == 2)
        {
            var currentTime = DateControl.getTimeMillis();
            var finalTime = orderData.orderFinalTime;
            if (currentTime >= finalTime)
            {
                return false;
            }
        }
        for(int i = 0; i < config.needFlower.Length; i++)
        {
            var diData = config.needFlower[i];
            var itemId = diData.key;
            var needNum = diData.value;
            if(hme.hbag.getContainer().getItemNum(itemId) < needNum)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Totals the price of the flowers the bag is missing for this order. value adds price times
    /// shortfall for each short flower, while key is overwritten by each shortfall's price key, so
    /// the last one wins. Example: need 5, have 2, price 10 gives value 30. With no shortfall the
    /// default DIntData is returned.
    /// </summary>
    public DIntData CheckOrderNeedRepairCurrent(int functionId, DreamFloristOrderData orderData)
    {
        var result = new DIntData();
        var config = GDreamFloristOrderConfig.getG(functionId, orderData.orderId);
        for(int i = 0; i < config.needFlower.Length; i++)
        {
            var diData = config.needFlower[i];
            var itemId = diData.key;
            var needNum = diData.value;
            var currentNum = hme.hbag.getContainer().getItemNum(itemId);
            if(currentNum < needNum)
            {
                var flowerPrice = GDreamFloristFlowerConfig.getFlowerPrice(functionId, itemId);
                result.key = flowerPrice.key;
                result.value += flowerPrice.value * (needNum - currentNum);
            }
        }
        return result;
    }

    public void RefreshGuide()
    {
        // Zeroing these four keep values lets CheckCanGuide allow the guide chain again from its
        // first step.
        HGameC.player.system.saveKeepInt(785001, 0);
        HGameC.player.system.saveKeepInt(785002, 0);
        HGameC.player.system.saveKeepInt(785003, 0);
        HGameC.player.system.saveKeepInt(785004, 0);
    }

    /// <summary>
    /// Steps unlock in order. The first key is allowed while its value is 0. Each later key is
    /// allowed only while its own value is 0 and the previous key's value is above 0. Any other key
    /// gives false. Example: values [1, 0, 0, 0] allow 785002 but not 785003.
    /// </summary>
    public bool CheckCanGuide(int keepKey)
    {
        var keepKey1 = HGameC.player.system.getKeepInt(785001);
        var keepKey2 = HGameC.player.system.getKeepInt(785002);
        var keepKey3 = HGameC.player.system.getKeepInt(785003);
        var keepKey4 = HGameC.player.system.getKeepInt(785004);        
        if(785001 == keepKey && keepKey1 == 0)
        {
            return true;
        }
        if(785002 == keepKey && keepKey1 > 0 && keepKey2 == 0)
        {
            return true;
        }
        if(785003 == keepKey && keepKey2 > 0 && keepKey3 == 0)
        {
            return true;
        }
        if(785004 == keepKey && keepKey3 > 0 && keepKey4 == 0)
        {
            return true;
        }
        return false;
    }

    public void RefreshBPGuide()
    {
        // Zeroes all six keep values used by CheckCanBPGuide.
        HGameC.player.system.saveKeepInt(859001, 0);
        HGameC.player.system.saveKeepInt(859002, 0);
        HGameC.player.system.saveKeepInt(859003, 0);
        HGameC.player.system.saveKeepInt(859004, 0);
        HGameC.player.system.saveKeepInt(859005, 0);
        HGameC.player.system.saveKeepInt(859006, 0);
    }

    /// <summary>
    /// Same ordered-step rule as CheckCanGuide, over six keep values.
    /// </summary>
    public bool CheckCanBPGuide(int keepKey)
    {
        var keepKey1 = HGameC.player.system.getKeepInt(859001);
        var keepKey2 = HGameC.player.system.getKeepInt(859002);
        var keepKey3 = HGameC.player.system.getKeepInt(859003);
        var keepKey4 = HGameC.player.system.getKeepInt(859004);
        var keepKey5 = HGameC.player.system.getKeepInt(859005);
        var keepKey6 = HGameC.player.system.getKeepInt(859006);
        if (859001 == keepKey && keepKey1 == 0)
        {
            return true;
        }
        if (859002 == keepKey && keepKey1 > 0 && keepKey2 == 0)
        {
            return true;
        }
        if (859003 == keepKey && keepKey2 > 0 && keepKey3 == 0)
        {
            return true;
        }
        if (859004 == keepKey && keepKey3 > 0 && keepKey4 == 0)
        {
            return true;
        }
        if (859005 == keepKey && keepKey4 > 0 && keepKey5 == 0)
        {
            return true;
        }
        if (859006 == keepKey && keepKey5 > 0 && keepKey6 == 0)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 刷新订单缓存数据
    /// </summary>
    /// <param name="functionId"></param>
    void UpdateOrderCacheData(int functionId)
    {
        // Loads the cache from player save, or creates it, the first time this function id is
        // used.
        if(_orderCacheDatas == null || !_orderCacheDatas.ContainsKey(functionId))
        {
            LoadViewOpenBeforeData(functionId);
        }
        // Slot i of orderList is matched to cache entry i, so the cache list must have at least as
        // many entries as orderList.
        var orderCacheDatas = _orderCacheDatas[functionId];
        var funcData = GetDreamFloristData(functionId);
        DreamFloristOrderData orderData = null;
        
        for(int i = 0; i < funcData.orderList.Count; i++)
        {
            orderData = funcData.orderList.get(i);
            var cacheData = orderCacheDatas[i];
            // A filled slot becomes New when its order id differs from the cached id, or when the
            // id is the same but a nonzero final time has changed. In other cases the state is
            // left as it was. The cached OrderId is not updated here, so an order stays New until
            // RefreshOrderCacheData records it.
            if (orderData.orderId > 0)
            {
                if (cacheData.OrderId != orderData.orderId)
                {
                    cacheData.State = (int)DreamFloristOrderState.New;
                }
                else
                {
                    if (orderData.orderFinalTime > 0 )
                    {
                        if(cacheData.orderFinalTime != orderData.orderFinalTime)
                        {
                            cacheData.State = (int)DreamFloristOrderState.New;
                        }
                    }
                }
            }
            else
            {
                // An empty slot is always marked Empty, whatever state it had before.
                cacheData.State = (int)DreamFloristOrderState.Empty;
            }
            cacheData.nextRefreshOrderTime = orderData.nextRefreshOrderTime;
            cacheData.orderFinalTime = orderData.orderFinalTime;
        }
        SaveOrderCacheData(functionId);
    }

    /// <summary>
    /// Marks all current orders as seen: copies ids and times into the cache, sets every slot to
    /// Normal and saves. Does nothing if the cache has not been loaded yet.
    /// </summary>
    public void RefreshOrderCacheData(int functionId)
    {
        if (_orderCacheDatas == null || !_orderCacheDatas.ContainsKey(functionId))
        {
            return;
        }
        var funcData = GetDreamFloristData(functionId);
        DreamFloristOrderData orderData = null;
        var orderCacheDatas = _orderCacheDatas[functionId];
        for (int i = 0; i < funcData.orderList.Count; i++)
        {
            orderData = funcData.orderList.get(i);
            var cacheData = orderCacheDatas[i];
            cacheData.OrderId = orderData.orderId;
            cacheData.State = (int)DreamFloristOrderState.Normal;
            cacheData.nextRefreshOrderTime = orderData.nextRefreshOrderTime;
            cacheData.orderFinalTime = orderData.orderFinalTime;
        }
        SaveOrderCacheData(functionId);
    }

    /// <summary>
    /// Ensures the function's data exists, then replaces its cache list with orderMaxNum Empty
    /// entries and saves them.
    /// </summary>
    void InitOrderCacheData(int functionId)
    {
        var funcData = GetDreamFloristData(functionId);
        if(_orderCacheDatas == null)
        {
            _orderCacheDatas = new Dictionary<int, List<DreamFloristOrderCacheData>>();
        }
        if(!_orderCacheDatas.ContainsKey(functionId))
        {
            _orderCacheDatas.Add(functionId, new List<DreamFloristOrderCacheData>());
        }
        // Cleared so that a second call does not append a second set of entries.
        _orderCacheDatas[functionId].Clear();
        var config = GDreamFloristMainConfig.getG(functionId);
        for(int i = 0; i < config.orderMaxNum; i++)
        {
            var cacheData = new DreamFloristOrderCacheData();
            cacheData.OrderId = 0;
            cacheData.nextRefreshOrderTime = 0;
            cacheData.orderFinalTime = 0;
            cacheData.State = (int)DreamFloristOrderState.Empty;
            _orderCacheDatas[functionId].Add(cacheData);
        }
        SaveOrderCacheData(functionId);
    }

    /// <summary>
    /// 读取打开界面前的数据
    /// </summary>
    void LoadViewOpenBeforeData(int functionId)
    {
        var tempStr = HGameC.playerSave.getString(DreamFloristUtil.GetOrderCacheDefine(functionId));
        if(!string.IsNullOrEmpty(tempStr))
        {
            Ctrl.localLog("tempStr " + tempStr);
            if (_orderCacheDatas == null)
            {
                _orderCacheDatas = new Dictionary<int, List<DreamFloristOrderCacheData>>();
            }
            if (!_orderCacheDatas.ContainsKey(functionId))
            {
                _orderCacheDatas[functionId] = JsonUtility.FromJson<Tripeaks.Utils.Serialization<DreamFloristOrderCacheData>>(tempStr).ToList();
            }
            else
            {
                _orderCacheDatas.Add(functionId, JsonUtility.FromJson<Tripeaks.Utils.Serialization<DreamFloristOrderCacheData>>(tempStr).ToList());
            }
        }
        else
        {
            InitOrderCacheData(functionId);
        }
    }

    /// <summary>
    /// Writes the whole list for one function id under that function's save key. The dictionary
    /// entry must already exist, or the indexer throws KeyNotFoundException.
    /// </summary>
    void SaveOrderCacheData(int functionId)
    {
        var jsonData = JsonUtility.ToJson(new Tripeaks.Utils.Serialization<DreamFloristOrderCacheData>(_orderCacheDatas[functionId]));
        Ctrl.localLog(string.Format("梦想花店{0}缓存数据:{1}", functionId.ToString(), jsonData));
        HGameC.playerSave.setString(DreamFloristUtil.GetOrderCacheDefine(functionId), jsonData);
    }

    /// <summary>
    /// Drops the in-memory list and blanks the saved string, so the next cache access goes through
    /// InitOrderCacheData.
    /// </summary>
    void ClearOrderCacheData(int functionId)
    {
        Ctrl.localLog(string.Format("梦想花店{0}清除缓存数据", functionId.ToString()));
        if (_orderCacheDatas != null)
        {
            _orderCacheDatas.Remove(functionId);
        }
        HGameC.playerSave.setString(DreamFloristUtil.GetOrderCacheDefine(functionId), "");
    }

    /// <summary>
    /// 检测是否有新订单
    /// </summary>
    /// <param name="functionId"></param>
    /// <returns></returns>
    public bool CheckHasNewOrder(int functionId)
    {
        if (_orderCacheDatas == null || !_orderCacheDatas.ContainsKey(functionId))
        {
            LoadViewOpenBeforeData(functionId);
        }
        var orderCacheDatas = _orderCacheDatas[functionId];
        for (int i = 0; i < orderCacheDatas.Count; i++)
        {
            var cacheData = orderCacheDatas[i];
            if(cacheData.State == (int)DreamFloristOrderState.Empty)
            {
                continue;
            }
            if(cacheData.State == (int)DreamFloristOrderState.New)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Checks only function ids whose activity is running. A red point is shown when an empty pot
    /// meets any seed in the bag, or a reward threshold is unclaimed, a flower is harvestable, an
    /// order is completable, or, for isBp configs, a battle pass reward is receivable. hasRed is
    /// shared across all functions, so once one function sets it, the later checks are skipped for
    /// the remaining functions.
    /// </summary>
    public bool HasRedPoint()
    {
        var hasRed = false;
        GDreamFloristMainConfig.getGDic().forEachValue((mainConfig) =>
        {
            var functionId = mainConfig.id;
            if(!isRunning(functionId))
            {
                return;
            }
            
            var hasEmptyPot = false;
            // Also creates default data for a running function that has none yet, through
            // GetDreamFloristData.
            GetDreamFloristData(functionId).potMap.forEachValue((potData) =>
            {
                if(potData.seedId == 0)
                {
                    hasEmptyPot = true;
                }
            });
            
            bool hasSeed = false;
            GDreamFloristFlowerConfig.funcConfigMap.get(functionId).forEach((flowerConfig) =>
            {
                if(hme.hbag.getContainer().getItemNum(flowerConfig.seedId) > 0)
                {
                    hasSeed = true;
                }
            });
            //如果存在空的花盆且有种子 则红点提示
            if(hasEmptyPot && hasSeed)
            {
                hasRed = true;
            }
            //是否有可领取的奖励
            if(!hasRed)
            {
                hasRed = CheckHasCanReceiveReward(functionId);
            }
            //是否有花可采摘
            if(!hasRed)
            {
                hasRed = CheckHasHarvestFlower(functionId);
            }
            //是否有订单可完成
            if(!hasRed)
            {
                hasRed = CheckHasCompleteOrderIndex(functionId) > -1;
            }
            //是否有任务可完成
            if(!hasRed && mainConfig.isBp)
            {
                hasRed = hme.activityBattlePass.IsCanReceiveReward(functionId) != null;
            }
        });

        return hasRed;
    }

    /// <summary>
    /// True if any threshold that completeOrderNum has reached is still unclaimed. Example:
    /// thresholds [10, 30, 60], score 35 and claimed [10] leave 30 unclaimed, so the result is
    /// true.
    /// </summary>
    bool CheckHasCanReceiveReward(int functionId)
    {
        var rewardMap = GDreamFloristMainConfig.scoreSectionTool.sectionToolDic.get(functionId);
        var funcData = GetDreamFloristData(functionId);
        var needScoreList = GDreamFloristMainConfig.scoreSectionTool.needScoreDic.get(functionId);
        for (int i = 0; i < needScoreList.Count; i++)
        {
            var needScore = needScoreList.get(i);
            if(funcData.completeOrderNum >= needScore)
            {
                if(!hme.dreamFlorist.IsContainIndex(functionId, needScore))
                {
                    return true;
                }
            }
        }
        return false;
    }
    #region 埋点接口
    public void LogNewEmiComp_Buy(int rewardId, long timeLeft)
    {
        var config = RewardConfig.get(rewardId);
        var showItemStr = "";
        if (config != null)
        {
            showItemStr = config.getShowItemsStr();
        }
        // Integer division turns milliseconds into whole seconds; 90500 logs "90". An unknown
        // reward id logs empty content.
        EventTracker.Instance().Add("TimeLeft", (timeLeft / 1000).ToString()).Add("PurchaseContent", showItemStr).LogEvent("NewEmiComp_Buy");
    }

    public void Log_plant_open(int functionId)
    {
        // isBp configs log under separate event names throughout these methods.
        if(GDreamFloristMainConfig.getG(functionId).isBp)
        {
            EventTracker.Instance().LogEvent("flowerbp_open");
        }
        else
        {
            EventTracker.Instance().LogEvent("plant_open");
        }
    }

    public void Log_plant_flowerpot(int functionId, int potId)
    {
        if (GDreamFloristMainConfig.getG(functionId).isBp)
        {
            EventTracker.Instance().Add("flowerpot_get", potId.ToString()).LogEvent("flowerbp_flowerpot");
        }
        else
        {
            EventTracker.Instance().Add("flowerpot_get", potId.ToString()).LogEvent("plant_flowerpot");
        }
    }

    public void Log_plant_flower(int functionId, int seedId, int potId)
    {
        if (GDreamFloristMainConfig.getG(functionId).isBp)
        {
            EventTracker.Instance().Add("flowerseed_id", seedId.ToString()).Add("flowerpot_id", potId.ToString()).LogEvent("flowerbp_plant");
        }
        else
        {
            EventTracker.Instance().Add("flowerseed_id", seedId.ToString()).Add("flowerpot_id", potId.ToString()).LogEvent("plant_flower");
        }
    }

    public void Log_plant_flower_pick(int functionId, string flowerInfo)
    {
        if(GDreamFloristMainConfig.getG(functionId).isBp)
        {
            // For isBp configs, adds the current battle pass score currency, truncated to int, to
            // the event.
            var bpConfig = GActivityBattlePassMainConfig.getG(functionId);
            var score = (int)hme.hrole.getCurrency(bpConfig.scoreCurrency);
            EventTracker.Instance().Add("flowerbp_score", score).Add("pick_flower_info", flowerInfo).LogEvent("flowerbp_pick");
        }
        else
        {
            EventTracker.Instance().Add("pick_flower_info", flowerInfo).LogEvent("plant_flower_pick");
        }
    }

    public void Log_plant_flower_watering(int functionId, int seedId, int potId, int waterNum)
    {
        var funcConfig = GDreamFloristMainConfig.getG(functionId);
        if (funcConfig.isBp)
        {
            // Called after the response, so this is the bag's water-drop count left after
            // watering.
            var waterDropNum = hme.hbag.getContainer().getItemNum(funcConfig.waterDropItemId);
            EventTracker.Instance().Add("flowerseed_id", seedId.ToString()).Add("flowerpot_id", potId.ToString()).Add("water_num", waterNum.ToString()).Add("water_remain", waterDropNum.ToString()).LogEvent("flowerbp_watering");
        }
        else
        {
            EventTracker.Instance().Add("flowerseed_id", seedId.ToString()).Add("flowerpot_id", potId.ToString()).Add("water_num", waterNum.ToString()).LogEvent("plant_flower_watering");
        }
    }

    /// <summary>
    /// 埋点 玩家获取水滴
    /// </summary>
    /// <param name="waterget_type">详见dreamFlorista活动UI文案</param>
    /// <param name="costtype">付费货币类型 1为现金 10为红钻</param>
    /// <param name="cost">付费价格</param>
    /// <param name="waterNum">水滴数量</param>
    public void Log_plant_flower_waterget(int waterget_type, int costtype, int cost, int waterNum)
    {
        // Cost type 1 maps to 0, 10 maps to 1, and any other value is logged as -1.
        int type = -1;
        if(costtype == 1)
        {
            type = 0;
        }
        if(costtype == 10)
        {
            type = 1;
        }
        EventTracker.Instance().Add("waterget_type", waterget_type.ToString()).Add("waterget_costtype", type.ToString()).Add("waterget_cost", cost.ToString()).Add("water_num", waterNum.ToString()).LogEvent("plant_flower_waterget");
    }

    public void Log_plant_flower_task(int orderId, int rewardId)
    {
        // Called from OnCompleteOrderResponse with the order config's reward id.
        EventTracker.Instance().Add("task_ID", orderId.ToString()).Add("reward_id", rewardId.ToString()).LogEvent("plant_flower_task");
    }

    public void Log_plant_flower_reward(int rewardId)
    {
        EventTracker.Instance().Add("reward_id", rewardId.ToString()).LogEvent("plant_flower_reward");
    }

    /// <summary>
    /// 埋点 宝石合并新手引导
    /// </summary>
    /// <param name="step">完成到第几步</param>
    public void Log_dinnermerge_newbee(int step)
    {
        var guideKeepInt1 = HGameC.player.system.getKeepInt(785001);
        var guideKeepInt2 = HGameC.player.system.getKeepInt(785002);
        var guideKeepInt3 = HGameC.player.system.getKeepInt(785003);
        var guideKeepInt4 = HGameC.player.system.getKeepInt(785004);
        var eventTracker = EventTracker.Instance();
        for (int i = 1; i <= step; i++)
        {
            if(i == 3)
            {
                if(guideKeepInt2 > 0)
                {
                    eventTracker.Add(string.Format("gemmerge_{0}", i.ToString()), "");
                }
            }
            else if(i >= 3 && i <= 6)
            {
                if(guideKeepInt3 > 0)
                {
                    eventTracker.Add(string.Format("gemmerge_{0}", i.ToString()), "");
                }
            }
            else
            {
                eventTracker.Add(string.Format("gemmerge_{0}", i.ToString()), "");
            }
            
        }
        //如果没有完成第一轮就完成了第二第三轮
        if(step < 7 && guideKeepInt4 > 0)
        {
            eventTracker.Add(string.Format("gemmerge_{0}", 7.ToString()), "");
            eventTracker.Add(string.Format("gemmerge_{0}", 8.ToString()), "");
        }
        eventTracker.LogEvent("plant_flower_newbee");
    }

    public void Log_dinnermergeBP_newbee(int step)
    {
        var eventTracker = EventTracker.Instance();
        // Unlike the non-battle-pass version, every step up to step is added without checking keep
        // values.
        for (int i = 1; i <= step; i++)
        {
            eventTracker.Add(string.Format("gemmerge_{0}", i.ToString()), "");
        }
        eventTracker.LogEvent("flowerbp_newuser");
    }

    /// <summary>
    /// seed_have is the bag count of every configured seed for the function. seed_get lists the
    /// given seeds as "id:num;" pairs, built in the shared builder.
    /// </summary>
    public void Log_flowerbp_seed(int functionId, SList<ItemData> seedIds)
    {
        var seedNum = 0;
        GDreamFloristFlowerConfig.funcConfigMap.get(functionId).forEach((flowerConfig) =>
        {
            var num = hme.hbag.getContainer().getItemNum(flowerConfig.seedId);
            seedNum += num;
        });

        _pickFlowerLogSB.Clear();
        for (int i = 0; i < seedIds.Count; i++)
        {
            var seedData = seedIds[i];
            _pickFlowerLogSB.Append(seedData.id + ":" + seedData.num + ";");
        }
        EventTracker.Instance().Add("seed_get", _pickFlowerLogSB.ToString()).Add("seed_have", seedNum.ToString()).LogEvent("flowerbp_seed");
    }

    public void Log_flowerbp_reward(int functionId, int stage_id, int reward_type, int reward_id)
    {
        // Stage ids for reward type 2 are offset by the number of stage reward configs for this
        // function at the player's current ad layer. Example: stage 2 with 10 such configs logs
        // 12.
        if (reward_type == 2)
        {
            var stageCount = 0;
            var layer = hme.activityBattlePass.GetActivityBattlePassAdLayer(functionId);
            GActivityBattlePassStageRewardConfig.getGDic().forEachValue((data) =>
            {
                if (data.funcId == functionId && data.layer == layer)
                {
                    stageCount++;
                }
            });
            stage_id += stageCount;
        }
        EventTracker.Instance().Add("function_id", functionId.ToString()).Add("stage_id", stage_id.ToString()).Add("reward_type", reward_type.ToString()).Add("reward_id", reward_id.ToString()).LogEvent("flowerbp_reward");
    }

    public void Log_flowerbp_purchase(int functionId, int goodId)
    {
        // The logged pay amount is the price looked up for goodId.
        var price = Tripeaks.Utils.OsUtil.Price(goodId);
        EventTracker.Instance().Add("pay_num", price.ToString()).LogEvent("flowerbp_purchase");
    }

    /// <summary>
    /// Returns the nonzero collect-exchange count of the last florist function reached in the
    /// config dictionary's iteration order, or 0 if every count is zero.
    /// </summary>
    public int GetCollectExchangeNum(bool firstWins)
    {
        var collectExchangeNum = 0;
        GDreamFloristMainConfig.getGDic().forEachValue((mainConfig) =>
        {
            var functionId = mainConfig.id;
            var num = HGameC.player.collectExchange.getFunctionNum(functionId);
            if (num != 0)
            {
                collectExchangeNum = num;
            }
        });

        return collectExchangeNum;
    }
    #endregion

    /// <summary>
    /// Shared by harvest logging and seed logging; each user clears it before appending.
    /// </summary>
    StringBuilder _pickFlowerLogSB = new StringBuilder();
    /// <summary>
    /// Maps each flower item to its harvested count; rebuilt on each OnHarvestFlowerResponse.
    /// </summary>
    IntIntMap _pickFlowerLogMap = new IntIntMap();
}
