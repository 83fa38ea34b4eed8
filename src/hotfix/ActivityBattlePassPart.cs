/*
 * Keeps the client-side state of activity battle passes, with one ActivityBattlePassData per
 * function ID in _d.funcDataMap that records the VIP purchase, the claimed normal and VIP stages
 * and the loop reward count. Opening an activity or event goes through openFunc, which creates or
 * resets that entry. Claims go to the server through the Send methods, and the matching On
 * handlers apply the reply, show items, log analytics and dispatch a GameEvent. endCharge marks
 * the VIP pack bought after a payment. Three lazily created IntIntMaps hold score snapshots and
 * added score per function ID; afterReadData seeds the snapshots.
 */
using ShineEngine;

namespace hotfix
{
    /// <summary>
    /// 活动BattlePass组件
    /// </summary>
    public class ActivityBattlePassPart : PlayerBasePart
    {
        /// <summary>
        /// The same player as the base part's, cast to HPlayer in setMe. Every subsystem call in
        /// this part (currency, activity, advertise, logging) goes through it.
        /// </summary>
        public HPlayer hme;
        /// <summary>
        /// Set in setData; its funcDataMap is the only per-function state that lives in the part
        /// data.
        /// </summary>
        private ActivityBattlePassPartData _d;

        /// <summary>
        /// Running total of score added per function ID. It is kept on this part instance, not in
        /// _d.
        /// </summary>
        private IntIntMap addBattleSource;
        /// <summary>
        /// Score snapshot per function ID for the window, seeded from current currency. The getter
        /// returns -1 when there is no entry.
        /// </summary>
        private IntIntMap lastOpenWinSource;
        /// <summary>
        /// Same kind of snapshot as lastOpenWinSource, but updated on its own through
        /// SetLastTopViewSource.
        /// </summary>
        private IntIntMap lastTopViewSource;

        public override void setMe(Player player)
        {
            base.setMe(player);
            hme = (HPlayer)player;
        }

        public override void setData(BaseData data)
        {
            base.setData(data);
            _d = (ActivityBattlePassPartData)data;
        }

        public ActivityBattlePassPartData getHPartData()
        {
            return _d;
        }

        protected override BaseData createPartData()
        {
            return new ActivityBattlePassPartData();
        }

        public override void init()
        {
        }

        public override void dispose()
        {
        }

        public override void afterReadData()
        {
            // Runs after data is read, so both snapshot maps start at the player's current score
            // for every configured battle pass.
            SetCurLastOpenWinSource();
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

        public override void onActivityOpen(int id, bool atTime)
        {
            base.onActivityOpen(id, atTime);
            // Maps the activity to its function ID. openFunc then checks whether that function is
            // a battle pass.
            var functionID = GActivityConfig.getG(id).functionID;
            openFunc(functionID);
        }

        public void closeEventFunction(int functionID)
        {
        }

        public void openEventFunction(int functionID)
        {
            openFunc(functionID);
        }

        /// <summary>
        /// Returns quietly if funcId has no battle pass main config. Otherwise it creates the entry
        /// if missing, and resets an existing entry as well, so reopening clears the VIP flag, both
        /// claimed-stage sets and the loop count.
        /// </summary>
        public void openFunc(int funcId)
        {
            var conf = GActivityBattlePassMainConfig.getG(funcId);
            if (conf == null)
            {
                return;
            }

            var funcData = _d.funcDataMap.get(funcId);
            if (funcData == null)
            {
                funcData = new ActivityBattlePassData();
                funcData.initDefault();
                _d.funcDataMap.put(funcId, funcData);
            }

            funcData.vipPackBuyFlag = false;
            funcData.gainNormalStageIdSet.clear();
            funcData.gainVipStageIdSet.clear();
            funcData.loopRewardNum = 0;
            // Refreshes the ad layer for this function after the reset.
            hme.advertise.updateAdLayerType(funcId);
        }

        /// <summary>
        /// Returns the main config only when a battle pass config exists and the player can join
        /// the activity; null means not open.
        /// </summary>
        public GActivityBattlePassMainConfig IsActivityBattlePassOpen(int activityId)
        {
            var functionId = GActivityConfig.getG(activityId).functionID;
            var conf = GActivityBattlePassMainConfig.getG(functionId);
            if (conf == null)
            {
                return null;
            }
            
            if (hme.hactivity.checkCanJoinActivityForG(activityId))
                return conf;
            
            return null;
        }

        public bool IsBuyVip(int funID)
        {
            var data = _d.funcDataMap.get(funID);
            return data != null && data.vipPackBuyFlag;
        }

        public bool IsNormalStageReward(int funID, int stageIndex)
        {
            var data = _d.funcDataMap.get(funID);
            return data != null && data.gainNormalStageIdSet.contains(stageIndex);
        }

        public bool IsVipStageReward(int funID, int stageIndex)
        {
            var data = _d.funcDataMap.get(funID);
            return data != null && data.gainVipStageIdSet.contains(stageIndex);
        }

        /// <summary>
        /// Walks stage configs in list order and returns the first one the current score reaches
        /// that still has something to claim. Loop items need curIsLoop and loopRewardHaveCount
        /// above loopRewardCount, whether or not VIP was bought. With VIP a stage qualifies if
        /// either flag is false; without VIP only isNorReward is checked. For example, with score
        /// 120, stages needing 50/100/150 and VIP bought, stage 50 with both flags true is skipped
        /// and stage 100 with isVipReward false is returned.
        /// </summary>
        public ActivityBattlePassItemData IsCanReceiveReward(int funcId)
        {
            var functionConfig = GActivityBattlePassMainConfig.getG(funcId);
            if (functionConfig == null)
                return null;
            var cfgs = Singleton<ActivityBattlePassControl>.Instance.GetBattlePassStageRewardConfigs (funcId);
            // The currency value is truncated to int before the comparison with needMaxValue.
            var curBattleVal = (int) hme.hrole.getCurrency(functionConfig.scoreCurrency);
            for (int i = 0; i < cfgs.Count; i++)
            {
                var cfg = cfgs[i];
                if (curBattleVal >= cfg.needMaxValue)
                {
                    if (cfg.isLoopItem)
                    {
                        if (cfg.curIsLoop && cfg.loopRewardHaveCount - cfg.loopRewardCount > 0)
                            return cfg;
                    }
                    else if (IsBuyVip(funcId))
                    {
                        if (!cfg.isVipReward || !cfg.isNorReward)
                            return cfg;
                    }
                    else if (!cfg.isNorReward)
                    {
                        return cfg;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Only sends the request. Local state changes when the server's reply reaches
        /// OnActivityBattlePassGotReward.
        /// </summary>
        public void SendActivityBattlePassGotReward(int funcId, int stage, bool isVip)
        {
            hme.send(ActivityBattlePassGotRewardRequest.create(funcId, stage, isVip));
        }

        /// <summary>
        /// Checks run in order: function data exists, VIP bought if this is a VIP claim, stage
        /// config exists, stage not already claimed. Any failure logs and returns with no event
        /// dispatched.
        /// </summary>
        public void OnActivityBattlePassGotReward(int funcId, int stageId, bool isVip)
        {
            var funEventData = _d.funcDataMap.get(funcId);
            if (funEventData == null)
            {
                hme.warnLog("活动BP 领取阶段奖励，活动数据不存在 funcId:", funcId);
                return;
            }
            
            if (isVip && !funEventData.vipPackBuyFlag)
            {
                hme.debugLog("活动BP vip礼包未购买 funcId:", funcId);
                return;
            }
            
            GActivityBattlePassStageRewardConfig config = Singleton<ActivityBattlePassControl>.Instance.getStageRewardConfig(funcId, stageId);
            if (config == null)
            {
                hme.debugLog("活动BP 阶段奖励配置不存在 funcId:", funcId, "; stageId:", stageId);
                return;
            }

            int rewardId;
            if (isVip)
            {
                if (funEventData.gainVipStageIdSet.contains(stageId))
                {
                    hme.debugLog("活动BP 领取奖励已领取过 funcId:", funcId, "; stageId:", stageId, "; isVip:", isVip);
                    return;
                }

                // The stage is recorded before the reward is shown, so a repeated reply for the
                // same stage stops at the contains check.
                funEventData.gainVipStageIdSet.add(stageId);
                rewardId = config.battlePassReward;
            }
            else
            {
                if (funEventData.gainNormalStageIdSet.contains(stageId))
                {
                    hme.debugLog("活动BP 领取奖励已领取过 funcId:", funcId, "; stageId:", stageId, "; isVip:", isVip);
                    return;
                }

                funEventData.gainNormalStageIdSet.add(stageId);
                rewardId = config.normalReward;
            }

            RewardConfig rewardConfig = RewardConfig.get(rewardId);
            if (rewardConfig != null)
                HGameUI.awesomeItem.show(rewardConfig.getShowItems());
            // Dream florist functions log through their own reward log; every other battle pass
            // logs the generic functionbp_reward event with the reward ID as a string.
            if (GDreamFloristMainConfig.getG(funcId) != null)
            {
                if (rewardConfig != null)
                    GamePlus.utils.GamePlusLog.Instance.LogReward(rewardConfig.getShowItems(), "flowerbp_reward", 0);
                hme.dreamFlorist.Log_flowerbp_reward(funcId, stageId, isVip ? 1 : 0, rewardId);
            }
            else
                ActivityBpRewardPoint(funcId, rewardId.ToString());

            ActivityBattlePassGotRewardData data = new ActivityBattlePassGotRewardData();
            data.funcId = funcId;
            data.stageId = stageId;
            data.isVip = isVip;
            data.config = config;

            // Listeners receive the function, stage, VIP flag and stage config of this claim.
            me.dispatch(GameEvent.ActivityBattlePassGotReward, data);
        }

        /// <summary>
        /// Resolves the purchase as follows: unqueTypeId gives the operations config, its
        /// functionType gives the VIP pack function ID, and that ID must be purchasable and already
        /// have an entry (created by openFunc). Each failed step returns silently; a second
        /// purchase only logs a warning.
        /// </summary>
        public void endCharge(ChargeResultData resultData)
        {
            if (resultData == null) return;
            GOperationsActivity1Config config = GOperationsActivity1Config.getG(resultData.unqueTypeId);
            if (config == null) return;
            int vipPackFunctionId = GActivityBattlePassMainConfig.getVipPackFunctionId(config.functionType);
            if (vipPackFunctionId <= 0) return;

            if (!canBuy(vipPackFunctionId)) return;
            ActivityBattlePassData data = _d.funcDataMap.get(vipPackFunctionId);
            if (data == null)
            {
                return;
            }

            if (data.vipPackBuyFlag)
            {
                hme.warnLog("活动BP VIP礼包重复购买 funcId:", vipPackFunctionId);
                return;
            }

            // Set before the item popup and logging, so IsBuyVip reports true to any code reacting
            // to the later event.
            data.vipPackBuyFlag = true;
            GActivityBattlePassMainConfig funcConfig = GActivityBattlePassMainConfig.getG(vipPackFunctionId);
            SList<ItemData> rewardList = new SList<ItemData>();
            ItemData itemData = new ItemData();
            itemData.id = funcConfig.vipItemId;
            itemData.num = 1;
            rewardList.add(itemData);
            HGameUI.awesomeItem.show(rewardList, new int[] { 322, funcConfig.id });
            if (GDreamFloristMainConfig.getG(vipPackFunctionId) != null)
                hme.dreamFlorist.Log_flowerbp_purchase(vipPackFunctionId, resultData.goodId);
            else
                BuyActivityBpPoint(vipPackFunctionId);
            me.dispatch(GameEvent.ActivityBattlePassGotVipReward, null);
        }

        /// <summary>
        /// If the function belongs to an activity, it uses the activity join check; otherwise it
        /// asks the event group whether the function is open.
        /// </summary>
        private bool canBuy(int funcId)
        {
            if (GActivityConfig.getIDByFunctionID(funcId) > 0)
                return hme.hactivity.checkCanJoinActivity(GActivityConfig.getIDByFunctionID(funcId));
            else
                return hme.funEventGroup.isEventOpen(funcId);
        }

        /// <summary>
        /// Returns -1 when the function has no data, which keeps it apart from a real count of 0.
        /// </summary>
        public int GetLoopRewardCount(int funcId)
        {
            var filpFlagData = _d.funcDataMap.get(funcId);
            if (filpFlagData == null)
            {
                hme.warnLog("活动BP 领取阶段奖励，活动数据不存在 funcId:", funcId);
                return -1;
            }

            return filpFlagData.loopRewardNum;
        }

        public void SendActivityBattlePassGotLoopReward(int funcId)
        {
            hme.send(ActivityBattlePassGotLoopRewardRequest.create(funcId));
        }

        /// <summary>
        /// The server's loopRewardNum overwrites the local count. If there is no entry for funcId,
        /// nothing happens, including no event.
        /// </summary>
        public void OnActivityBattlePassGotLoopReward(int funcId, int loopRewardNum)
        {
            var funcData = _d.funcDataMap.get(funcId);
            if (funcData != null)
            {
                funcData.loopRewardNum = loopRewardNum;
                ActivityBattlePassGotRewardData data = new ActivityBattlePassGotRewardData();
                data.funcId = funcId;
                data.isLoopReward = true;
                var funcConf = GActivityBattlePassMainConfig.getG(funcId);
                // A VIP buyer gets the VIP loop reward. The analytics string joins the reward ID
                // and its random list ID, so reward 5001 with list 12 gives "5001,12".
                int rewardID = funcData.vipPackBuyFlag ? funcConf.loopVipRewardId : funcConf.loopRewardId;
                var config = RewardConfig.get(rewardID);
                string rewardDes = string.Format("{0},{1}", rewardID.ToString(), config.randomListID.ToString());
                if (GDreamFloristMainConfig.getG(funcId) != null)
                    hme.dreamFlorist.Log_flowerbp_reward(funcId, loopRewardNum, 2, rewardID);
                else
                    ActivityBpRewardPoint(funcId, rewardDes);
                me.dispatch(GameEvent.ActivityBattlePassGotReward, data);
            }
        }

        /// <summary>
        /// The ad layer is only returned while advertising is cyclic; otherwise the player's
        /// campaign type is returned.
        /// </summary>
        public int GetActivityBattlePassAdLayer(int funID)
        {
            var layerType = hme.advertise.getAdLayerType(funID, 1, 1);
            var campLayer = hme.hrole.getCampaignType();
            if (!hme.advertise.isCycle())
                return campLayer;
            return layerType;
        }

        public void SetCurLastOpenWinSource()
        {
            // Iterates every battle pass main config and writes the same current score into both
            // snapshot maps, creating each map on first use.
            GActivityBattlePassMainConfig.getGDic().forEachValue(data =>
            {
                if (lastOpenWinSource == null)
                    lastOpenWinSource = new IntIntMap();
                if (lastTopViewSource == null)
                    lastTopViewSource = new IntIntMap();

                var curBattleVal = (int) hme.hrole.getCurrency(data.scoreCurrency);
                lastOpenWinSource.put(data.id, curBattleVal);
                lastTopViewSource.put(data.id, curBattleVal);
            });
        }

        /// <summary>
        /// Inserts or overwrites the snapshot; either branch leaves num stored for funcId.
        /// </summary>
        public void SetLastTopViewSource(int funcId, int num)
        {
            if (lastTopViewSource == null)
                lastTopViewSource = new IntIntMap();
            if (lastTopViewSource.contains(funcId))
            {
                lastTopViewSource[funcId] = num;
            }
            else
            {
                lastTopViewSource.put(funcId, num);
            }
        }

        /// <summary>
        /// Returns -1 when the map does not exist yet or has no entry.
        /// </summary>
        public int GetLastTopViewSource(int funcId)
        {
            if (lastTopViewSource == null)
                return -1;
            if (lastTopViewSource.contains(funcId))
            {
                return lastTopViewSource[funcId];
            }

            return -1;
        }

        public void SetLastOpenWinSource(int funcId, int num)
        {
            if (lastOpenWinSource == null)
                lastOpenWinSource = new IntIntMap();
            if (lastOpenWinSource.contains(funcId))
            {
                lastOpenWinSource[funcId] = num;
            }
            else
            {
                lastOpenWinSource.put(funcId, num);
            }
        }

        public int GetLastOpenWinSource(int funcId)
        {
            if (lastOpenWinSource == null)
                return -1;
            if (lastOpenWinSource.contains(funcId))
            {
                return lastOpenWinSource[funcId];
            }

            return -1;
        }

        /// <summary>
        /// Removes the snapshot, so GetLastOpenWinSource returns -1 until it is set again.
        /// </summary>
        public void RemoveLastOpenWinSource(int funcId)
        {
            if (lastOpenWinSource == null)
                return;
            if (lastOpenWinSource.contains(funcId))
            {
                lastOpenWinSource.remove(funcId);
            }
        }

        /// <summary>
        /// Adds num to any existing total, so Add(7,10) then Add(7,5) leaves 15 for function 7.
        /// </summary>
        public void AddBattlePassSource(int funcId, int num)
        {
            if (addBattleSource == null)
                addBattleSource = new IntIntMap();
            if (addBattleSource.contains(funcId))
            {
                addBattleSource[funcId] = addBattleSource[funcId] + num;
            }
            else
            {
                addBattleSource.put(funcId, num);
            }
        }

        /// <summary>
        /// Returns 0, not -1, when nothing was added.
        /// </summary>
        public int GetBattlePassSource(int funcId)
        {
            if (addBattleSource == null)
                return 0;
            if (addBattleSource.contains(funcId))
            {
                return addBattleSource.get(funcId);
            }

            return 0;
        }

        /// <summary>
        /// Clears the total for funcId; later additions start again from their own value.
        /// </summary>
        public void RemoveBattlePassSource(int funcId)
        {
            if (addBattleSource == null)
                return;
            if (addBattleSource.contains(funcId))
            {
                addBattleSource.remove(funcId);
            }
        }

        /// <summary>
        /// Analytics event for a VIP pack purchase on a battle pass that is not a dream florist
        /// one.
        /// </summary>
        public void BuyActivityBpPoint(int funcId)
        {
            GamePlus.Analysis.EventTracker.Instance().Add("function_id", funcId).LogEvent("functionbp_purchase");
        }

        /// <summary>
        /// Analytics event for a claimed reward, with rewardId as a plain ID or the loop
        /// "reward,list" string.
        /// </summary>
        public void ActivityBpRewardPoint(int funcId,string rewardId)
        {
            GamePlus.Analysis.EventTracker.Instance().Add("function_id", funcId).Add("reward_id",rewardId).LogEvent("functionbp_reward");
        }
    }
}
