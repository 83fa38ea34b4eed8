/*
 * Computes battle pass progress from the configuration tables and the player's score currency, and
 * plays the flying score icon effect. Stage rows are filtered by function id and by the layer that
 * GetActivityBattlePassAdLayer picks, so GetMaxCount, GetBattlePassStageRewardConfigs and
 * getStageRewardConfig select stages the same way. GetBattlePassStageRewardConfigs builds a fresh
 * sorted list of view items with per-stage progress. When a loop reward score is set, it appends a
 * loop item from GetLoopItemData. GetCurIndex and GetStageDataBySource walk such a list to find
 * the stage a score falls in. Methods taking num = -1 read the current currency instead, so
 * callers can pass an earlier score to show older progress.
 */
using System;
using DG.Tweening;
using ShineEngine;
using UnityEngine;

namespace hotfix
{
    public class ActivityBattlePassControl : Singleton<ActivityBattlePassControl>
    {
        /// <summary>
        /// Player captured when the singleton is created; every score lookup below reads through
        /// it.
        /// </summary>
        private HPlayer hme = HGameC.player;
        /// <summary>
        /// Flight time, in seconds, of each flying icon along its path.
        /// </summary>
        private float duration = 1f;
        /// <summary>
        /// Seconds before the first flying icon is released.
        /// </summary>
        private float delay = 0.01f;
        /// <summary>
        /// Seconds between the releases of successive icons; the tenth icon is released at 9 * 50 +
        /// 10 = 460 ms.
        /// </summary>
        private float interval = 0.05f;

        /// <summary>
        /// Counts the whole loop rounds the score has passed beyond the fixed stages, and returns 0
        /// while the score is at or below maxCount. Example: maxCount 300, score 450 and
        /// loopHaveCount 100 give (450 - 300) / 100 = 1. The division is integer division, so
        /// loopHaveCount must be non-zero; GetLoopItemData calls this only after checking
        /// loopRewardScore &gt; 0.
        /// </summary>
        public int GetLoopCount(int maxCount, int curSourceCount, int loopHaveCount)
        {
            if (curSourceCount <= maxCount)
                return 0;
            return Mathf.FloorToInt((curSourceCount - maxCount)/loopHaveCount);
        }

        /// <summary>
        /// 是否无限循环
        /// </summary>
        public bool CurIsLoopReward(int funId,int num = -1)
        {
            var mainConfig = GActivityBattlePassMainConfig.getG(funId);
            if (mainConfig == null)
                return false;

            if (mainConfig.loopRewardScore <= 0)
                return false;

            // True only when a loop reward score is configured and the score (num, or the player's
            // currency when num is -1) has reached the summed need of all fixed stages; reaching
            // it exactly counts.
            var maxCount = GetMaxCount(funId);
            int curSourceCount;
            if (num != -1)
                curSourceCount = num;
            else
                curSourceCount = (int)hme.role.getCurrency(mainConfig.scoreCurrency);
            if (curSourceCount >= maxCount)
                return true;
            return false;
        }

        /// <summary>
        /// 获取最大进度值，段数*经验
        /// </summary>
        public int GetMaxCount(int funID)
        {
            var mainConfig = GActivityBattlePassMainConfig.getG(funID);
            if(mainConfig == null)
                return 0;
            var maxCount = 0;
            // Sums needNum over this function's stage rows in the current layer; rows of other
            // layers are skipped, and no matching rows give 0. Example: stages needing 100, 200
            // and 300 give 600.
            GActivityBattlePassStageRewardConfig.getGDic().forEachValue((data) =>
            {
                if (data.funcId == funID)
                {
                    int curLayer = GetActivityBattlePassAdLayer(funID);
                    if (data.layer == curLayer)
                    {
                        maxCount += data.needNum;
                    }
                }
            });
            return maxCount;
        }
        
        //根据经验数值获取显示的段数据
        public ActivityBattlePassItemData GetCurIndex(int funID,int num = -1)
        {
            var mainConfig = GActivityBattlePassMainConfig.getG(funID);
            ActivityBattlePassItemData data = null;
            if (mainConfig != null)
            {
                int curSourceCount;
                if (num != -1)
                    curSourceCount = num;
                else
                    curSourceCount = (int)hme.role.getCurrency(mainConfig.scoreCurrency);
                // The list is built with the same num, so its stage values match the score used
                // here.
                var eachLevelDic = GetBattlePassStageRewardConfigs(funID,num);
                // Walks stages in order, subtracting each need, and returns the first stage the
                // score cannot cover. Example: needs 100 and 200 with score 250 leave 150 after
                // the first stage and -50 on the second, so the second is returned. A score that
                // covers a stage exactly leaves 0 and moves on. The loop item sits last, so it is
                // returned only after every fixed stage is covered; without one, the last fixed
                // stage is returned.
                for (int i = 0; i < eachLevelDic.Count; i++)
                {
                    if (eachLevelDic[i].isLoopItem)
                        return eachLevelDic[i];

                    curSourceCount -= eachLevelDic[i].neexValue;
                    if (curSourceCount < 0)
                    {
                        return eachLevelDic[i];
                    }
                    data = eachLevelDic[i];
                }
            }

            // null when the main config is missing or no stages exist.
            return data;
        }
        
        //获取能领取的奖励
        public ActivityBattlePassItemData GetBattlePassStageCanReward(int funcID,SList<ActivityBattlePassItemData> list)
        {
            var IsBuyVip = hme.activityBattlePass.IsBuyVip(funcID);
            // Returns the first item in list order whose value has reached its need and that still
            // has a reward open. A reward is open when the item's isNorReward flag is false, or
            // when its isVipReward flag is false and the player bought the VIP pass. Items with
            // both flags set are skipped, and null is returned when none qualifies.
            for (int i = 0; i < list.Count; i++)
            {
                var itemData = list[i];
                var curIsNorReward = itemData.isVipReward;
                var curIsVipReward = itemData.isNorReward;
                if (!(curIsNorReward && curIsVipReward))
                {
                    bool nrIsOpen = false;
                    bool viIsOpen = false;
                    if (itemData.value >= itemData.neexValue)
                    {
                        if (!curIsVipReward)
                            nrIsOpen = true;
                        if (!curIsNorReward && IsBuyVip)
                            viIsOpen = true;
                        if (nrIsOpen || viIsOpen)
                        {
                            return itemData;
                        }
                    }
                }
            }

            return null;
        }
        
        /// <summary>
        /// Linear search for the item whose stageIndex equals index; null when the main config is
        /// missing or no item matches.
        /// </summary>
        public ActivityBattlePassItemData GetStageDataByIndex(int funcID, SList<ActivityBattlePassItemData> list, int index)
        {
            var config = GActivityBattlePassMainConfig.getG(funcID);
            if (config != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].stageIndex == index)
                    {
                        return list[i];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Same walk as GetCurIndex, but over a list the caller already holds and an explicit
        /// score, so repeated lookups during an animation reuse one list instead of rebuilding it.
        /// </summary>
        public ActivityBattlePassItemData GetStageDataBySource(int funcID, SList<ActivityBattlePassItemData> list, int source)
        {
            var mainConfig = GActivityBattlePassMainConfig.getG(funcID);
            ActivityBattlePassItemData data = null;
            if (mainConfig != null)
            {
                int curSourceCount = source;
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].isLoopItem)
                        return list[i];

                    curSourceCount -= list[i].neexValue;
                    if (curSourceCount < 0)
                    {
                        return list[i];
                    }
                    data = list[i];
                }
            }

            return data;
        }
        
        /// <summary>
        /// 获取所有阶段数据(每次都刷新，用于看到的是当前阶段)
        /// </summary>
        public SList<ActivityBattlePassItemData> GetBattlePassStageRewardConfigs(int funID,int num = -1)
        {
            // A new list is returned on every call, so callers may change its items without
            // affecting the tables; it is empty when the main config is missing.
            SList<ActivityBattlePassItemData> configs = new SList<ActivityBattlePassItemData>();
            var mainConfig = GActivityBattlePassMainConfig.getG(funID);
            if (mainConfig == null)
                return configs;
            var maxCount = 0;
            GActivityBattlePassStageRewardConfig.getGDic().forEachValue((data) =>
            {
                if (data.funcId == funID)
                {
                    int curLayer = GetActivityBattlePassAdLayer(funID);
                    if (data.layer == curLayer)
                    {
                        // maxCount totals the needs of all included stages and is stored on every
                        // fixed item as maxValue.
                        maxCount += data.needNum;
                        var viewData = new ActivityBattlePassItemData();
                        viewData.funcId = funID;
                        viewData.stageIndex = data.stageId;
                        viewData.lv = data.stageId;
                        viewData.neexValue = data.needNum;
                        viewData.value = 0;
                        viewData.config = data;
                        viewData.scoreCurrency = mainConfig.scoreCurrency;
                        configs.add(viewData);       
                    }
                }
            });
            if (configs.Count > 0)
            {
                // Items are sorted by stageIndex so the progress walk below runs from the first
                // stage upward, whatever the table order.
                configs.sort((a, b) =>
                {
                    return MathUtils.intCompare(a.stageIndex, b.stageIndex);
                });

                int curSourceCount = 0;
                if (num != -1)
                    curSourceCount = num;
                else
                    curSourceCount = (int)hme.role.getCurrency(mainConfig.scoreCurrency);
                var totalNeedNume = 0;
                // needMaxValue holds the cumulative need up to and including this stage, and value
                // holds the progress inside it. Example: needs 100 and 200 with score 150 give the
                // first stage value 100 and needMaxValue 100. For the second, 50 - 200 = -150
                // remains, so value is 200 - 150 = 50 and needMaxValue is 300.
                for (int i = 0; i < configs.Count; i++)
                {
                    totalNeedNume += configs[i].neexValue;
                    curSourceCount -= configs[i].neexValue;
                    configs[i].maxValue = maxCount;
                    configs[i].maxStage = configs.Count;
                    configs[i].needMaxValue = totalNeedNume;
                    if (curSourceCount < 0)
                    {
                        configs[i].value = configs[i].neexValue + curSourceCount;
                    }
                    else
                    {
                        configs[i].value = configs[i].neexValue;
                    }
                }
            }

            // The loop item is appended after sorting, so it sits last. Its stageIndex continues
            // the fixed numbering, and its lv adds the fixed stage count to its round. Example: 3
            // fixed stages and loop lv 2 give stageIndex 4 and lv 5.
            if (mainConfig.loopRewardScore > 0)
            {
                var LoopItemData = GetLoopItemData(funID, num);
                if (LoopItemData != null)
                {
                    LoopItemData.stageIndex = configs.Count + 1;
                    LoopItemData.lv = LoopItemData.lv + configs.Count;
                    configs.add(LoopItemData);
                }
            }

            return configs;
        }

        /// <summary>
        /// Builds a standalone loop item: neexValue is the loop reward score, value is the progress
        /// inside the current round, and stageIndex and lv are the round number, starting at 1.
        /// Example: fixed stages totalling 300, score 450 and loop score 100 give loopCount 1,
        /// value 150 % 100 = 50 and round 2. Returns null without a main config or loop score.
        /// </summary>
        public ActivityBattlePassItemData GetLoopItemData(int funcId,int num = -1)
        {
            var mainConfig = GActivityBattlePassMainConfig.getG(funcId);
            if (mainConfig == null)
                return null;

            if (mainConfig.loopRewardScore <= 0)
                return null;

            ActivityBattlePassItemData config = new ActivityBattlePassItemData() { isLoopItem = true };
            var mainMaxCount = GetMaxCount(funcId);
            var mainCurHaveCount = num != -1 ? num : (int)hme.role.getCurrency(mainConfig.scoreCurrency);
            int loopHaveCount = mainConfig.loopRewardScore;
            var loopCount = GetLoopCount(mainMaxCount, mainCurHaveCount, loopHaveCount);
            config.scoreCurrency = mainConfig.scoreCurrency;
            config.neexValue = loopHaveCount;
            config.value = (mainCurHaveCount - mainMaxCount) % loopHaveCount;
            config.stageIndex = loopCount + 1;
            config.lv = loopCount + 1;
            // maxValue keeps the fixed-stage total; maxStage and needMaxValue are not set on the
            // loop item.
            config.maxValue = mainMaxCount;
            config.funcId = mainConfig.id;
            return config;
        }
        //活动结算
        public GActivityBattlePassStageRewardConfig getStageRewardConfig(int funcId, int stageId)
        {
            // Of the rows for this function and stage id, returns the first one in the current
            // layer; null when there are none or none matches.
            SList<GActivityBattlePassStageRewardConfig> vec = GActivityBattlePassStageRewardConfig.getStageReward(funcId, stageId);
            
            if(vec == null || vec.isEmpty())
                return null;
            
            int layer = GetActivityBattlePassAdLayer(funcId);
            
            foreach(GActivityBattlePassStageRewardConfig v in vec)
            {
                if(v.layer == layer)
                    return v;
            }
            return null;
        }
        
        /// <summary>
        /// Goes from activity to function id, then to the main config, then to the score currency's
        /// icon; an empty string when the main config or currency row is missing.
        /// </summary>
        public string GetActivityBattlePassScoureIcon(int activityId)
        {
            var cMainConfig = GActivityBattlePassMainConfig.getG(GActivityConfig.getG(activityId).functionID);
            if (cMainConfig != null)
            {
                var config = GCurrencyConfig.getG(cMainConfig.scoreCurrency);
                if (config != null)
                {
                    return config.icon;
                }
            }
            return "";
        }
        
        /// <summary>
        /// Plays the effect only when the player has pending score for this function. Returns the
        /// timer ids from FlyIcon so the caller can cancel them, or null when nothing is flown.
        /// </summary>
        public IntSet CheckFlyBattlePassIcon(int funcId, Vector3 startTran,Transform endTran,Transform parent,Action cb = null)
        {
            var num = hme.activityBattlePass.GetBattlePassSource(funcId);
            var activityConfig = GActivityBattlePassMainConfig.getG(funcId);
            if (activityConfig != null)
            {
                if (num > 0)
                {
                    var vipConfig = GCurrencyConfig.getG(activityConfig.scoreCurrency);
                    // The target grows to 1.2 over 0.5 s while icons fly and shrinks back in the
                    // completion callback.
                    endTran.DOScale(Vector3.one * 1.2f, 0.5f);
                    return FlyIcon(startTran, endTran, parent, num, vipConfig.icon, () =>
                    {
                        endTran.DOScale(Vector3.one, 0.5f);
                        cb?.Invoke();
                        // Pending score is cleared inside the completion callback, so it stays
                        // pending if the timers are cancelled before it runs.
                        hme.activityBattlePass.RemoveBattlePassSource(funcId);
                    });
                }
            }

            return null;
        }
        
        /// <summary>
        /// Spawns icons under parent near start, each released by its own timeout and flown to end,
        /// then runs callback from a separate timeout. An empty icon path runs the callback at once
        /// and returns null.
        /// </summary>
        private IntSet FlyIcon(Vector3 start, Transform end,Transform parent,int num,string icon, Action callback)
        {
            IntSet intSet = new IntSet();
            if (string.IsNullOrEmpty(icon))
            {
                callback?.Invoke();
                return null;
            }

            num = 10;
            for (int i = 0; i < num; i++)
            {
                var icon2 = new GameObject("battlePassSourceIcon");
                icon2.transform.SetParent(parent);
                icon2.AddComponent<ImageLoader>().load(icon);
                var trans = icon2.transform;
                trans.position = start + RandomPosition(0.5f, 0.5f);
                trans.localScale = Vector3.one;
                icon2.SetActive(false);
                // Icon i becomes visible at i * 50 + 10 ms; until then it stays hidden at its
                // spawn point.
                var id = TimeDriver.instance.setTimeOut(() =>
                {
                    icon2.SetActive(true);
                    // The path starts where the icon sits and bends through a random point up to 1
                    // unit sideways and 1.5 units up or down. It ends at end's position, read when
                    // the timer fires.
                    Vector3 mid = trans.position;
                    Vector3 end2 = mid + RandomPosition(1, 1.5f);
                    Vector3[] ways = new Vector3[3] {mid, end2, end.position};
                    trans.DOPath(ways, duration, PathType.CatmullRom, PathMode.Full3D, 10)
                        .SetEase(Ease.InCirc).OnComplete(
                            () =>
                            {
                                VibrationControl.play(VibrationType.Weak);
                                // Each landing icon gives a weak vibration and destroys itself.
                                UnityEngine.Object.Destroy(icon2);
                            });
                }, (int) (i * interval * 1000 + delay * 1000));
                // Ids of -1 are not stored, so the set holds only scheduled timers.
                if (id != -1) intSet.add(id);
            }

            // The final callback fires at (10 * 0.05 + 1) * 1000 = 1500 ms, after the last icon
            // (released at 460 ms) finishes its 1 s flight.
            int id2 = TimeDriver.instance.setTimeOut(() =>
            {
                callback?.Invoke();
            }, (int) ((num * interval + duration) * 1000));
            if (id2 != -1) intSet.add(id2);

            return intSet;
        }

        /// <summary>
        /// Random offset within plus or minus delta in x and y; the Vector2 converts to a Vector3
        /// with z 0.
        /// </summary>
        private Vector3 RandomPosition(float deltaX, float deltaY)
        {
            return new Vector2(MathUtils.randomRangeF(-deltaX, deltaX), MathUtils.randomRangeF(-deltaY, deltaY));
        }
	
	//获取广告层
        public int GetActivityBattlePassAdLayer(int funID)
        {
            // The advertise layer is computed first but returned only when advertising is in its
            // cycle state; otherwise the campaign type serves as the layer. Every stage lookup in
            // this class filters rows by this value.
            var groupFull = hme.advertise.getAdLayerType(funID, 1, 1, 0, 1);
			//检测量够时，检查段调整是否需要跟着调整
            var camType = hme.hrole.getCampaignType();
            if (!hme.advertise.isCycle())
            {
				//量够时
                return camType;
            }
            return groupFull;
        }
    }
}
