/*
 * Tracks the collectible drops a player gathers during one battle, keyed by function ID, and
 * serves the collect-exchange screens and item lookups built on that data. Each battle starts with
 * clearCurCollectData, then initCollectData, initMultiCollectData or InitCollect2Data create
 * per-function LevelDropItem entries. addFunctionCollectData and addFunctionCollectData2 push
 * amounts onto those entries, and the Remove methods pop the last push. The open collect-exchange
 * event ID and its cost item are cached in _curOpenFunctionID and _collectConfig, and
 * openEventFunction, closeEventFunction and beforeLogin clear both caches. The rest checks
 * exchange limits against the bag, fills and sorts exchange rows, and maps a function ID to its
 * collect item ID, icon, or open state.
 */
using src.game.view.tool;
namespace Hotfix
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using GamePlus.Analysis;
    using GamePlus.utils;
    using ShineEngine;
    using src.game.view.tool;
    using TriPeaks.Global;
    using static ShineEngine.HClassUtils;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// A player part: setMe and setData must run before the lookup methods, since almost every
    /// method reads hme or the bag through it.
    /// </summary>
    public class CollectExchangePart : PlayerBasePart
    {
        /// <summary>
        /// The same player as the base part's me, kept as HPlayer so role data, activities, pk and
        /// battle-pass state can be reached without casting at each use.
        /// </summary>
        public HPlayer hme;

        /// <summary>
        /// Holds the first open event group found by getCurFunctionID, or -1 for not resolved yet.
        /// When no group is open it stays -1, so the search runs again on every call until one
        /// opens.
        /// </summary>
        private int _curOpenFunctionID = -1;

        // 玩家持有的收集物品列表.
        public IntList curCollectList = new IntList();

        // 玩家持有的收集物品数量信息
        public IntObjectMap<LevelDropItem> curCollectNumMap = new IntObjectMap<LevelDropItem>();

        // 玩家持有的忽略多倍收集物品的数量信息
        public IntIntMap ignoreDoubleCollectNum = new IntIntMap();

        // 玩家持有的第二套收集兑换活动精灵类型
        private List<int> _collect2FunctionList = new List<int>();
        /// <summary>
        /// Part data cast once in setData; getHPartData returns it without another cast.
        /// </summary>
        private CollectExchangePartData _d;
        /// <summary>
        /// Cost item of the open event, filled lazily by getCollectItemConfig; null means it must
        /// be looked up again.
        /// </summary>
        private ItemConfig _collectConfig = null;

        /// <summary>
        /// The cast throws InvalidCastException if the player is not an HPlayer, so every player
        /// given to this part must be one.
        /// </summary>
        public override void setMe(Player player)
        {
            base.setMe(player);

            hme = (HPlayer)player;
        }

        /// <summary>
        /// createPartData supplies this same type, so the cast holds for data the part creates
        /// itself.
        /// </summary>
        public override void setData(BaseData data)
        {
            base.setData(data);

            _d = (CollectExchangePartData)data;
        }

        public CollectExchangePartData getHPartData()
        {
            return _d;
        }

        protected override BaseData createPartData()
        {
            return new CollectExchangePartData();
        }

        public override void init()
        {
        }

        public override void dispose()
        {
        }

        //Event

        public override void afterReadData()
        {
        }

        //System

        public override void construct()
        {
        }

        protected override void beforeMakeData()
        {
        }

        //玩法开启关闭部分
        public override void onFunctionOpen(int id)
        {
        }

        public override void onFunctionClose(int id)
        {
        }

        /// <summary>
        /// Both caches are cleared so the next query resolves the open event and its cost item
        /// again instead of reusing the ones from the closed event. The collect item view is hidden
        /// only when it is showing.
        /// </summary>
        public void closeEventFunction(int functionID)
        {
            _collectConfig = null;
            _curOpenFunctionID = -1;

            if (HGameUI.collectItem.isShow)
            {
                HGameUI.collectItem.hide();
            }
        }

        /// <summary>
        /// Clears the cached event and item before login, so values from an earlier session are
        /// never returned afterwards.
        /// </summary>
        public override void beforeLogin()
        {
            base.beforeLogin();

            _collectConfig = null;
            _curOpenFunctionID = -1;
        }

        /// <summary>
        /// Same reset as on close. The new event is not looked up here; the next getCurFunctionID
        /// call does that.
        /// </summary>
        public void openEventFunction()
        {
            _collectConfig = null;
            _curOpenFunctionID = -1;
        }

        // 获取当前开启的functionID
        public int getCurFunctionID()
        {
            // Cached path: after one successful lookup the group set is not walked again until a
            // reset clears the cache.
            if (_curOpenFunctionID != -1)
            {
                return _curOpenFunctionID;
            }

            // forEach cannot break, so the == -1 guard keeps the first open group met in the set's
            // iteration order. A later open group does not overwrite it.
            GFunctionConfig.getG(FunctionType.CollectExchange).funEventGroupIDSet.forEach(v =>
            {
                if (_curOpenFunctionID == -1 &&
                    hme.funEventGroup.isEventOpen(v))
                {
                    _curOpenFunctionID = v;
                }
            });
            // Returns -1 when no group in the set is open.
            return _curOpenFunctionID;
        }

        // 函数是否开启
        public bool isEventOpen()
        {
            // Any ID of 0 or below counts as closed, so both -1 and 0 give false.
            return getCurFunctionID() > 0;
        }

        /// <summary>
        /// Result is cached until a reset. The first exchange config of the open function gives a
        /// cost ID, and that cost's first item key is the collect item. For example, if that
        /// config's cost lists item 501 first, item 501's config is cached. Callers check
        /// isEventOpen first, as getCurCollectItemData does, because the lookup uses whatever
        /// getCurFunctionID returns.
        /// </summary>
        public ItemConfig getCollectItemConfig()
        {
            if (_collectConfig != null)
            {
                return _collectConfig;
            }

            CostConfig costConfig =
                CostConfig.get(GExchangeConfig.getGExchangeConfigList(getCurFunctionID()).get(0).costID);

            _collectConfig = ItemConfig.get(costConfig.items[0].key);

            return _collectConfig;
        }

        /// <summary>
        /// Same derivation as getCollectItemConfig but for fixed function 68. Nothing is cached, so
        /// each call repeats the config lookups.
        /// </summary>
        public ItemConfig getActivityCollectItemConfig()
        {
            return ItemConfig.get(CostConfig.get(GExchangeConfig.getGExchangeConfigList(68).get(0).costID)
                .items[0].key);
        }

        /// <summary>
        /// Returns null while no event is open. Otherwise builds display item data for the collect
        /// item, with its amount set to this battle's count for the open function.
        /// </summary>
        public ItemData getCurCollectItemData()
        {
            if (!isEventOpen())
            {
                return null;
            }
            return me.bag.createItem(getCollectItemConfig().id, getFunctionNum(getCurFunctionID()));
        }

        /// <summary>
        /// Gated on activity 26 being joinable. The count comes from the battle entry for function
        /// 68, which is 0 when no entry exists.
        /// </summary>
        public ItemData getActivityCurCollectItemData()
        {
            if (!hme.hactivity.checkCanJoinActivityForG(26))
            {
                return null;
            }

            return me.bag.createItem(getActivityCollectItemConfig().id,
                getFunctionNum(68));
        }

        /// <summary>
        /// 战斗开始
        /// </summary>
        public void clearCurCollectData()
        {
            // Empties all four battle collections, so counts, history and the second-set function
            // list from the previous battle are gone before new entries are created.
            curCollectList.clear();
            curCollectNumMap.clear();
            ignoreDoubleCollectNum.clear();
            _collect2FunctionList.Clear();
        }

        /// <summary>
        /// Puts a fresh entry that replaces any existing one for the function. Only randomItemNum
        /// is set here, unlike initMultiCollectData, which also presets curItemNum.
        /// </summary>
        public void initCollectData(int functionID, int randomItemNum)
        {
            var dicData = new LevelDropItem();
            dicData.randomItemNum = randomItemNum;
            curCollectNumMap.put(functionID, dicData);
        }

        /// <summary>
        /// Rebuilds the second-set function list from GGlobal.levelDropItem2FuncIds. An ID is
        /// listed only if its activity has been joined and IsCollect2CanJoin agrees. The Contains
        /// check keeps an ID that appears twice in the array from being listed twice.
        /// </summary>
        public void InitCollect2Data()
        {
            _collect2FunctionList.Clear();
            int[] functionIds = GGlobal.levelDropItem2FuncIds;
            for (int i = 0; i < functionIds.Length; i++)
            {
                int functionId = functionIds[i];
                int activityId = GActivityConfig.getIDByFunctionID(functionId);
                if (HGameC.player.hactivity.checkCanJoinActivityForHasJoin(activityId) &&
                    IsCollect2CanJoin(functionId) && !_collect2FunctionList.Contains(functionId))
                {
                    _collect2FunctionList.Add(functionId);
                }

                // Runs for every configured ID, joined or not, so each one gets a fresh entry with
                // randomItemNum 0. getFunctionNum then reads that entry instead of falling back to
                // its no-entry path.
                initCollectData(functionId, 0);
            }
        }

        // 这里针对任务争霸二代接入判断条件
        public bool IsCollect2CanJoin(int functionID)
        {
            // Only function 989 has an extra rule; every other ID passes.
            bool isJoin = true;
            if (functionID == 989)
            {
                // Function 989 joins only while the player has joined pk and is not waiting for
                // its reward.
                return hme.pk.IsJoin() && !hme.pk.IsWaitReward();
            }

            return isJoin;
        }

        /// <summary>
        /// Returns the live list itself, so a caller that changes it also changes what
        /// RemoveFunctionCollectData2 walks.
        /// </summary>
        public List<int> GetCollect2FunctionList()
        {
            return _collect2FunctionList;
        }

        // 初始化多倍收集道具数据
        public void initMultiCollectData(int functionID, int randomItemNum)
        {
            var dicData = new LevelDropItem();
            dicData.randomItemNum = randomItemNum;
            dicData.curItemNum = randomItemNum;
            curCollectNumMap.put(functionID, dicData);
        }

        /// <summary>
        /// Sums curItemNum over every entry in the map. For example, entries holding 3 and 5 give
        /// 8, and an empty map gives 0.
        /// </summary>
        public int getAllCollectNum()
        {
            int allNum = 0;
            curCollectNumMap.forEachValue(v => { allNum += v.curItemNum; });

            return allNum;
        }

        /// <summary>
        /// Two modes. A num other than -1 is pushed as given, after optional first-pass scaling. A
        /// num of -1 rolls the amount from the drop table. Every call appends the function ID to
        /// curCollectList, so that list records each collect event, repeats included.
        /// </summary>
        public void addFunctionCollectData(int functionID, int num = -1, bool checkDouble = true)
        {
            var levelDropItemConfig = GLevelDropItemConfig.getG(functionID);
            curCollectList.add(functionID);

            var dicData = curCollectNumMap.get(functionID);

            // Explicit amount path. A missing entry is created with randomItemNum 0 first, so a
            // push can happen before any init call for that function.
            if (num != -1)
            {
                if (dicData == null)
                {
                    initCollectData(functionID, 0);
                    dicData = curCollectNumMap.get(functionID);
                }

                if (checkDouble)
                {
                    num = GetLevelDropNum(functionID, num);
                }

                dicData.push(num);
                return;
            }

            // The random path needs an entry created earlier by an init call; it reads dicData's
            // counters without creating it.
            LevelDropItemUtil.GetLevelDropItem(functionID, out _, out var finalDropPointRateList, out var dropList);

            // enterRate is used 1-based: rate 1 reads index 0 of both lists, so it must be at
            // least 1 and no larger than the list lengths.
            var enterRate = hme.hrole.getHPartData().enterRate;
            var rate = finalDropPointRateList[enterRate - 1];

            // currPoint is a flat run of pairs: weight at even index, amount at the following odd
            // index. The first pair's amount at index 1 is the default drop.
            var currPoint = dropList[enterRate - 1];
            int dropItemNum = currPoint[1];

            // cur is the rate minus the default amount times randomItemNum. remain is originalNum
            // minus the default amount times the drops already recorded. For example, rate 100,
            // default 2, randomItemNum 10 gives cur 80; originalNum 60 with 5 recorded drops gives
            // remain 50. Since 80 > 50, the weighted roll is used; otherwise the default amount is
            // kept.
            int cur = rate - currPoint[1] * dicData.randomItemNum;
            int remain = dicData.originalNum - currPoint[1] * dicData.dropList.length();
            if (cur > remain)
            { //随着掉落增多减少随机几率
                // Total weight is the sum of the even-index entries. For {5,1,3,2,2,4} that is
                // 5+3+2 = 10.
                int total = 0;
                for (int k = 0; k < currPoint.Length; k += 2)
                {
                    total += currPoint[k];
                }

                // Walks the pairs from the last one back, taking each weight off the total until
                // the roll reaches the remaining total. With {5,1,3,2,2,4}, totals fall to 8, 5,
                // 0: a roll of 8 or more gives 4, 5 to 7 gives 2, and 0 to 4 gives 1.
                int index = MathUtils.randomRange(0, total);
                for (int k = currPoint.Length - 1; k >= 0; k -= 2)
                {
                    total -= currPoint[k - 1];
                    if (index >= total)
                    {
                        dropItemNum = currPoint[k];
                        break;
                    }
                }
            }
            else
            {
                dropItemNum = currPoint[1];
            }

            // Keeps the amount from before first-pass scaling, so the entry stores both the scaled
            // and unscaled values of this drop.
            int randomPoints = dropItemNum;

            if (checkDouble)
            {
                dropItemNum = GetLevelDropNum(functionID, dropItemNum);
            }


            dicData.push(dropItemNum, randomPoints);
        }

        /// <summary>
        /// Pushes the player's enterRate as both values, with no table roll or scaling. The entry
        /// must already exist, e.g. created by InitCollect2Data.
        /// </summary>
        public void addFunctionCollectData2(int functionID)
        {
            curCollectList.add(functionID);
            var dicData = curCollectNumMap.get(functionID);

            var enterRate = hme.hrole.getHPartData().enterRate;
            dicData.push(enterRate, enterRate);
        }

        /// <summary>
        /// Reads the most recent push of an existing entry; the entry is not created here.
        /// </summary>
        public LevelDropItemNumData GetLastAdd(int functionID)
        {
            LevelDropItem levelDropItem = curCollectNumMap.get(functionID);
            return levelDropItem.GetLastAdd();
        }

        /// <summary>
        /// Only on a first pass with a first-win rate above 1 is the amount multiplied and rounded
        /// up. For example, 3 at rate 1.5 gives ceil(4.5) = 5. Rates of 1 or less leave the amount
        /// unchanged, so it is never reduced.
        /// </summary>
        private int GetLevelDropNum(int functionID, int num)
        {
            if (hme.hrole.getHPartData().isFirstPass)
            {
                float firstWinRate = GLevelDropItemConfig.GetFirstWinPointsRate(functionID);
                if (firstWinRate > 1)
                {
                    num = (int)Math.Ceiling(num * firstWinRate);
                }
            }

            return num;
        }

        /// <summary>
        /// Same scaling as GetLevelDropNum, but the first-pass flag comes from multiCore instead of
        /// role data.
        /// </summary>
        public int GetLevelDropNumMultiCore(int functionID, int num)
        {
            if (hme.multiCore.IsFirstPass())
            {
                float firstWinRate = GLevelDropItemConfig.GetFirstWinPointsRate(functionID);
                if (firstWinRate > 1)
                {
                    num = (int)Math.Ceiling(num * firstWinRate);
                }
            }

            return num;
        }

        /// <summary>
        /// Undoes the last push for one function; a function with no entry is ignored.
        /// </summary>
        public void RemoveFunctionCollectData(int funcId)
        {
            LevelDropItem levelDropItem = curCollectNumMap.get(funcId);
            if (levelDropItem != null)
            {
                levelDropItem.pop();
            }
        }

        /// <summary>
        /// Pops once from every function in the second-set list. Entries InitCollect2Data created
        /// for unlisted functions are left as they are.
        /// </summary>
        public void RemoveFunctionCollectData2()
        {
            for (int i = 0; i < _collect2FunctionList.Count; i++)
            {
                LevelDropItem levelDropItem = curCollectNumMap.get(_collect2FunctionList[i]);
                if (levelDropItem != null)
                {
                    levelDropItem.pop();
                }
            }
        }

        /// <summary>
        /// Adds to the running amount for the function rather than replacing it, so repeated calls
        /// accumulate.
        /// </summary>
        public void addIgnoreDoubleNum(int functionID, int num)
        {
            ignoreDoubleCollectNum.addValue(functionID, num);
        }

        public int getIgnoreDoubleNum(int functionID)
        {
            return ignoreDoubleCollectNum.get(functionID);
        }

        /// <summary>
        /// A function with no entry reads 0 instead of failing on a missing key.
        /// </summary>
        public int getFunctionNum(int functionID)
        {
            if (!curCollectNumMap.contains(functionID))
            {
                return 0;
            }

            return curCollectNumMap.get(functionID).curItemNum;
        }

        /** 获取拥有兑换道具总数*/
        public int GetCollectPonts(int functionID)
        {
            CostConfig costConfig =
                CostConfig.get(GExchangeConfig.getGExchangeConfigList(functionID).get(0).costID);

            return hme.hbag.getItemNum(costConfig.items[0].key);
        }

        /** 获取已兑换数量*/
        public int GetLastCount(int id)
        {
            // A negative maxCount marks an unlimited entry, reported as int.MaxValue. Limited
            // entries read the recorded count from the bag's exchangeMap.
            if (GExchangeConfig.getG(id).maxCount < 0)
            {
                return int.MaxValue;
            }

            return hme.hbag.getHPartData().exchangeMap.get(id);
        }

        //是否可以兑换
        public bool IsCanExchange(GExchangeConfig config)
        {
            if (config == null)
            {
                return false;
            }

            var lastCount = GetLastCount(config.id);
            // The limit test is skipped for unlimited entries, so the int.MaxValue from
            // GetLastCount is never compared here.
            if (config.maxCount >= 0 && lastCount >= config.maxCount)
            {
                return false;
            }

            // Within the limit, the answer rests only on whether the bag can pay the cost.
            return me.bag.hasCost(config.costID);
        }

        public bool IsCanExchange(int functionId)
        {
            // True as soon as any config in the function's list passes; null entries are skipped,
            // and an empty list gives false.
            var configs = GExchangeConfig.getGExchangeConfigList(functionId).toArray();
            for (int i = 0; i < configs.Length; i++)
            {
                GExchangeConfig config = configs[i];
                if (config != null && IsCanExchange(config))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The tracking event and reward log are written before me.bag.exchange is called. The
        /// reward and cost configs are looked up from ExchangeConfig by the same id.
        /// </summary>
        public void SendMessage(int id, int count, int groupId, string activityScope, int functionId)
        {
            //大数据
            EventTracker.Instance().Add("reward_id", id).Add("activity_config_id", groupId)
                .Add("activity_scope", activityScope).Add("functionid", functionId)
                .LogEvent("collection_exchange");


            int rewaId = ExchangeConfig.get(id).rewarID;
            var rewardconfig = RewardConfig.get(rewaId);

            GamePlusLog.Instance.LogReward(rewardconfig.getShowItems(), "Exchange");

            int costId = ExchangeConfig.get(id).costID;
            var costConfig = CostConfig.get(costId);

            me.bag.exchange(id, count);
        }

        /// <summary>
        /// Fills one exchange row: cost amount, reward name and icon, reward click, then one of
        /// three button states. For example, with maxCount 3: lastCount 3 hides the button and
        /// shows the run-out text; lastCount 1 without enough items shows a greyed button and
        /// "1/3".
        /// </summary>
        public void RushExchangeItem(int index, GExchangeConfig config, UIElement_collect grid,
            SList<ItemCommonShowTool> itemCommonShowTools, Action<int, Transform> onClickReward,
            Action<int> onClickExchange)
        {
            grid.Button.setTextString(GTextEnum.ActivityDailyChallenge_exchange_skin);

            var needItemConfig = CostConfig.get(config.costID);

            grid.needNum.setString("X" + needItemConfig.items[0].value.ToString());

            var item = grid.item_collectItem0;

            var rewardconfig = RewardConfig.get(config.rewarID);
            GItemConfig itemConfig = GItemConfig.getG(rewardconfig.items[0].key);
            grid.itemName.setString(itemConfig.name);
            // The index must be valid in itemCommonShowTools, since the tool is fetched by
            // position.
            itemCommonShowTools.get(index).itemData(me.bag.createItem(itemConfig.id));
            // Every element the branches below toggle is reset first, so the result does not
            // depend on what the row showed before.
            grid.coinNum.setActive(false);
            grid.Button.setActive(true);
            grid.Text_mast.setActive(true);
            grid.Text_finish.setActive(false);
            item.button.button.targetGraphic.raycastTarget = true;
            // The lambda captures this row's item config, so a tap reports the reward shown in
            // this row.
            item.button.click = () => { onClickReward(itemConfig.id, item.transform); };

            // Read before the branch and reused for the counter text below.
            var lastCount = GetLastCount(config.id);
            if (IsCanExchange(config))
            {
                grid.Button.setActive(true);
                // Paired with turnGrayFunction in the else branch, so a row that becomes
                // exchangeable again loses its grey look.
                GGameUtils.removeMaterial(grid.Button.gameObject);
                grid.Button.click = () => { onClickExchange(config.id); };
            }
            else
            {
                // Exact equality: an unlimited entry gives int.MaxValue, which never equals a
                // negative maxCount, so an unaffordable unlimited entry takes the grey branch.
                if (lastCount == config.maxCount)
                {
                    grid.Button.setActive(false);
                    grid.Text_mast.setActive(false);
                    grid.Text_finish.setActive(true);
                    grid.Text_finish.setString(GTextEnum.Collect_run_out);
                }
                else
                {
                    grid.Button.setActive(true);
                    //判断为灰时需要屏蔽原来的兑换方法
                    GGameUtils.turnGrayFunction(grid.Button.gameObject);
                    grid.Button.click =
                        () => { HGameUI.getTips().showText(GTextEnum.Drop_not_enought, Vector3.zero, 1200); };
                }
            }

            // The counter shows the unlimited text for negative limits, or "count/limit"
            // otherwise, e.g. "2/5".
            if (config.maxCount < 0)
            {
                grid.Text_mast.setString(GTextEnum.Collect_unlimit);
            }
            else
            {
                string countStr = string.Format("{0}/{1}", lastCount, config.maxCount);
                grid.Text_mast.setString(countStr);
            }
        }

        /// <summary>
        /// Same flow as the other overload for activity rows. The differences: the reward amount
        /// can show in coinNum, and the grey button's tip uses the activity text.
        /// </summary>
        public void RushExchangeItem(int index, GExchangeConfig config, UIElement_collectActivity grid,
            SList<ItemCommonShowTool> itemCommonShowTools, Action<int, Transform> onClickReward,
            Action<int> onClickExchange)
        {
            grid.Button.setTextString(GTextEnum.ActivityDailyChallenge_exchange_skin);

            var needItemConfig = CostConfig.get(config.costID);

            grid.needNum.setString("X" + needItemConfig.items[0].value.ToString());

            var item = grid.item_collectItem0;

            var rewardconfig = RewardConfig.get(config.rewarID);
            GItemConfig itemConfig = GItemConfig.getG(rewardconfig.items[0].key);
            grid.itemName.setString(itemConfig.name);
            itemCommonShowTools.get(index).itemData(me.bag.createItem(itemConfig.id));
            grid.coinNum.setActive(false);
            grid.Button.setActive(true);
            grid.Text_mast.setActive(true);
            grid.Text_finish.setActive(false);

            // Only a reward item with type 3, showType 1 and secondType 100 shows its amount, e.g.
            // "x20" for a reward of 20.
            if (itemConfig.type == 3 &&
                itemConfig.showType == 1 &&
                itemConfig.secondType == 100)
            {
                grid.coinNum.setActive(true);
                grid.coinNum.setString("x" + rewardconfig.items[0].value.ToString());
            }

            item.button.button.targetGraphic.raycastTarget = true;
            item.button.click = () => { onClickReward(itemConfig.id, item.transform); };

            var lastCount = GetLastCount(config.id);
            if (IsCanExchange(config))
            {
                grid.Button.setActive(true);
                GGameUtils.removeMaterial(grid.Button.gameObject);
                grid.Button.click = () => { onClickExchange(config.id); };
            }
            else
            {
                if (lastCount == config.maxCount)
                {
                    grid.Button.setActive(false);
                    grid.Text_mast.setActive(false);
                    grid.Text_finish.setActive(true);
                    grid.Text_finish.setString(GTextEnum.Collect_run_out);
                }
                else
                {
                    grid.Button.setActive(true);
                    //判断为灰时需要屏蔽原来的兑换方法
                    GGameUtils.turnGrayFunction(grid.Button.gameObject);
                    grid.Button.click = () =>
                    {
                        HGameUI.getTips()
                            .showText(GTextEnum.Drop_not_enought_activity, Vector3.zero, 1200);
                    };
                }
            }

            if (config.maxCount < 0)
            {
                grid.Text_mast.setString(GTextEnum.Collect_unlimit);
            }
            else
            {
                string countStr = string.Format("{0}/{1}", lastCount, config.maxCount);
                grid.Text_mast.setString(countStr);
            }
        }

        /// <summary>
        /// Sorts in place so exchangeable entries come first, each group in ascending id. For
        /// example, ids 5 (can), 2 (cannot) and 3 (can) end up as 3, 5, 2. Each comparison calls
        /// IsCanExchange again, so bag state is read many times per sort.
        /// </summary>
        public void RushList(UISScrollView<UIElement_collect> sScrollView,
            ref SList<GExchangeConfig> changeList)
        {
            bool abool;
            bool bbool;

            changeList.sort((a, b) =>
            {
                abool = IsCanExchange(a);
                bbool = IsCanExchange(b);

                if (abool == false && bbool == true)
                {
                    return 1;
                }

                if (abool && bbool || abool == false && bbool == false)
                {
                    if (a.id > b.id)
                        return 1;
                    else if (a.id < b.id)
                        return -1;

                    return 0;
                }

                if (abool && bbool == false)
                {
                    return -1;
                }

                return 0;
            });

            // The scroll position is reset before the data is set, so the refreshed list opens at
            // its first entry.
            sScrollView.scrollView.setScrollProgress(); //设置滚动条至第一个
            sScrollView.setDataList(changeList);
        }

        /// <summary>
        /// Same ordering as the other overload; this one leaves the scroll position where it was.
        /// </summary>
        public void RushList(UISScrollView<UIElement_collectActivity> sScrollView,
            ref SList<GExchangeConfig> changeList)
        {
            bool abool;
            bool bbool;

            changeList.sort((a, b) =>
            {
                abool = IsCanExchange(a);
                bbool = IsCanExchange(b);

                if (abool == false && bbool == true)
                {
                    return 1;
                }

                if (abool && bbool || abool == false && bbool == false)
                {
                    if (a.id > b.id)
                        return 1;
                    else if (a.id < b.id)
                        return -1;

                    return 0;
                }

                if (abool && bbool == false)
                {
                    return -1;
                }

                return 0;
            });

            sScrollView.setDataList(changeList);
        }


        /// <summary>
        /// Checks the special config sets first: pvp multiple rank, dream florist, both battle pass
        /// kinds and dice pk. Only then does it switch on the main function ID from
        /// getFunRevertMainID. Each matched path returns at once, and an ID nothing matches gives
        /// an empty string.
        /// </summary>
        public string getItemIcon(int functionID)
        {
            string icon = "";
            if (GPvpMultipleRankConfig.FunctionMap.contains(functionID))
            {
                // A null item config from the pvp rank part leaves the empty string.
                var item = HGameC.player.pvpMultipleRank.getCollectItemConfig(functionID);
                if (item != null)
                {
                    icon = item.icon;
                }

                return icon;
            }

            if (GDreamFloristMainConfig.getGDic().contains(functionID))
            {
                icon = ItemConfig.get(GDreamFloristMainConfig.getG(functionID).sack[0].key).icon;
                return icon;
            }

            if (hme.battlePassSeason.IsBPEvent(functionID))
            {
                icon = ItemConfig.get(CurrencyConfig.get(GBattlePassMainConfig.getG(functionID).scoreCurrency)
                    .bindItemID).icon;
                return icon;
            }

            if (hme.battlePassNewSeason.IsBPEvent(functionID))
            {
                icon = ItemConfig.get(CurrencyConfig.get(GBattlePassNewMainConfig.getG(functionID)
                    .scoreCurrency).bindItemID).icon;
                return icon;
            }

            if (GDicePkMainConfig.getGDic().contains(functionID))
            {
                icon = ItemConfig
                    .get(GCurrencyConfig.getG(GDicePkMainConfig.getG(functionID).currencyId).bindItemID)
                    .icon;
                return icon;
            }


            // The switch uses the main ID, but several cases still look up their own config with
            // the original functionID.
            int funID = GFunctionConfig.getFunRevertMainID(functionID);

            switch (funID)
            {
                // These two cases go through HGameC.player's collectExchange rather than this
                // instance, and share its cached cost item.
                case FunctionType.CollectExchange:
                {
                    icon = HGameC.player.collectExchange.getCollectItemConfig().icon;
                    break;
                }
                case FunctionType.CollectExchangeActivity:
                {
                    icon = HGameC.player.collectExchange.getActivityCollectItemConfig().icon;
                    break;
                }

                case FunctionType.tripeaksPveSubmitProps1:
                case FunctionType.tripeaksPveSubmitProps2:
                {
                    icon =
                        ItemConfig.get(GPveSubmitPropConfig.getG(functionID).commitItem.key).icon;
                    break;
                }

                case FunctionType.PvpCamp1:
                case FunctionType.PvpCamp2:
                {
                    icon =
                        ItemConfig.get(GActivityPVPCampInfoConfig.getConfig().commitItemID).icon;
                    break;
                }

                case FunctionType.ActivityAdventure:
                {
                    icon = ItemConfig.get(CurrencyConfig.get(21).bindItemID)
                        .icon;
                    break;
                }

                case FunctionType.ActivityGoldPig:
                {
                    icon = ItemConfig.get(CurrencyConfig.get(22).bindItemID)
                        .icon;
                    break;
                }

                case FunctionType.DinnerParty:
                {
                    icon = ItemConfig.get(CurrencyConfig.get(26).bindItemID).icon;
                    break;
                }
                case FunctionType.Explore:
                {
                    icon = ItemConfig.get(CurrencyConfig.get(GAdventureMainConfig.getG(functionID)
                        .currencyId).bindItemID).icon;
                    break;
                }
                case FunctionType.MiningAdventure:
                {
                    icon = ItemConfig.get(CurrencyConfig.get(GAdventureMainConfig.getG(functionID)
                        .currencyId).bindItemID).icon;
                    break;
                }
                case FunctionType.Ugc2dCollection:
                {
                    icon = ItemConfig.get(GPvpCollectExchangeMainConfig.getG(536).dropItems).icon;
                    break;
                }

                case FunctionType.PvpCardsExchange:
                {
                    icon = ItemConfig.get(GFlopCardsMainConfig.getG(539).ticketsId).icon;
                    break;
                }

                case FunctionType.ActivityDragonBoat:
                {
                    icon = ItemConfig.get(CurrencyConfig.get(32).bindItemID).icon;
                    break;
                }

                case FunctionType.ActivityDinnerPartySelfServiceCash:
                {
                    icon = ItemConfig.get(CurrencyConfig.get(30).bindItemID).icon;
                    break;
                }

                case FunctionType.ActivityDigAndBloom:
                {
                    icon = ItemConfig.get(CurrencyConfig.get(33).bindItemID).icon;
                    break;
                }
                case FunctionType.ActivityDarkHarvest:
                {
                    icon = ItemConfig.get(CurrencyConfig.get(34).bindItemID).icon;
                    break;
                }

                case FunctionType.DinnerPartyWorld:
                {
                    icon = ItemConfig.get(CurrencyConfig.get(25).bindItemID).icon;
                    break;
                }

                case FunctionType.Nightmare:
                {
                    icon = ItemConfig.get(GetNightmareItemId()).icon;
                    break;
                }

                case FunctionType.NewPveSubmitActivity:
                {
                    icon = ItemConfig.get(getItemID(functionID)).icon;
                    break;
                }

                case FunctionType.ActivitySpring:
                {
                    icon = ItemConfig.get(CurrencyConfig.get(36).bindItemID).icon;
                    break;
                }
                // The entry with the lowest itemId is used. LINQ First throws
                // InvalidOperationException if the config table is empty.
                case FunctionType.DinnerPartyMerge:
                {
                    icon = ItemConfig.get(GDinnerPartyMergeSackConfig.getGDic()
                        .OrderBy(c => c.itemId)
                        .First().itemId).icon;
                    break;
                }
                case FunctionType.ActivitySpring2:
                {
                    icon = ItemConfig.get(CurrencyConfig.get(37).bindItemID).icon;
                    break;
                }

                case FunctionType.GemMerge:
                {
                    icon = ItemConfig.get(GJewelMergeSackConfig.getGDic()
                        .OrderBy(c => c.itemId)
                        .First().itemId).icon;
                    break;
                }

                case FunctionType.ActivitySpring3:
                {
                    icon = ItemConfig.get(CurrencyConfig.get(45).bindItemID).icon;
                    break;
                }

                case FunctionType.Excavate:
                {
                    var currencyID = CurrencyConfig.get(GExcavateRewardMainConfig.getG(functionID)
                        .energyCurrency).bindItemID;
                    icon = ItemConfig.get(currencyID).icon;
                    break;
                }
                case FunctionType.ActivityCollectMatch:
                {
                    icon = ItemConfig.get(GActivityBoxKeyMergeConfig.getGDic()
                        .OrderBy(c => c.itemId)
                        .First().itemId).icon;
                    break;
                }
                case FunctionType.ActivityNewSummer:
                {
                    icon = ItemConfig.get(CurrencyConfig.get(54).bindItemID).icon;
                    break;
                }
                case FunctionType.ActivityCarnival:
                {
                    icon = ItemConfig.get(CurrencyConfig.get(53).bindItemID).icon;
                    break;
                }

                case FunctionType.ActivityBalloonFly:
                {
                    icon = ItemConfig.get(CurrencyConfig.get(55).bindItemID).icon;
                    break;
                }

                // These three IDs take the item from getItemID. A result of 0 or less, as when no
                // level is saved, gives an empty string instead of an item lookup.
                case 972:
                case 978:
                case 996:
                {
                    int itemId = getItemID(funID);
                    icon = itemId > 0 ? ItemConfig.get(itemId).icon : string.Empty;
                    break;
                }

                case FunctionType.ActivityWheat:
                {
                    icon = ItemConfig.get(CurrencyConfig.get(57).bindItemID).icon;
                    break;
                }

                case FunctionType.ActivityNewYearBoat:
                {
                    icon = ItemConfig.get(CurrencyConfig.get(58).bindItemID).icon;
                    break;
                }

                // The icon name is taken straight from the event config, not from an item config;
                // a missing config leaves the empty string.
                case FunctionType.ActivityTreasureHunt:
                {
                    GActivityTreasureHuntConfig cfg = GActivityTreasureHuntConfig.getG(functionID);

                    if (cfg != null)
                    {
                        icon = cfg.viewShowIcon;
                    }

                    break;
                }
                case FunctionType.ActivityBalloonFly2:
                {
                    icon = ItemConfig.get(CurrencyConfig.get(59).bindItemID).icon;
                    break;
                }

                case FunctionType.ActivityToyBear:
                {
                    icon = ItemConfig.get(CurrencyConfig.get(60).bindItemID).icon;
                    break;
                }

                default:
                    break;
            }

            return icon;
        }

        /// <summary>
        /// Only ActivityCollectMatch uses the large icon, and the test compares the raw functionID,
        /// not the main ID. getItemIcon still runs first for every ID.
        /// </summary>
        public string getItemBigIcon(int functionID)
        {
            string icon = getItemIcon(functionID);
            if (functionID == FunctionType.ActivityCollectMatch)
            {
                icon = GItemConfig.getG(GActivityBoxKeyMergeConfig.getGDic()
                    .OrderBy(c => c.itemId)
                    .First().itemId).iconBig;
            }

            return icon;
        }

        /// <summary>
        /// Type 2 selects the sheep item. Type 0 and every other type fall back to the default
        /// nightmare item.
        /// </summary>
        public int GetNightmareItemId()
        {
            var nightmareConfig =
                GGameNightmareConfig.getG(CardConditionUtil.Instance.getNightmareId());
            if (nightmareConfig.nightmareType == 0)
            {
                return GGlobal.nightmareItemId;
            }
            else if (nightmareConfig.nightmareType == 2)
            {
                return GGlobal.nightmareSheepItemId;
            }
            else
            {
                return GGlobal.nightmareItemId;
            }
        }

        /// <summary>
        /// Same resolution order as getItemIcon but returns an item ID. 0 means no item: it is
        /// returned when the pvp rank item is null, when no case matches, or when a box case finds
        /// no saved level or config.
        /// </summary>
        public int getItemID(int functionID)
        {
            int itemID = 0;
            if (GPvpMultipleRankConfig.FunctionMap.contains(functionID))
            {
                var item = HGameC.player.pvpMultipleRank.getCollectItemConfig(functionID);

                if (item == null)
                {
                    return 0;
                }
                return item.id;
            }

            if (GDreamFloristMainConfig.getGDic().contains(functionID))
            {
                itemID = GDreamFloristMainConfig.getG(functionID).sack[0].key;
                return itemID;
            }

            if (hme.battlePassSeason.IsBPEvent(functionID))
            {
                itemID = CurrencyConfig
                    .get(GBattlePassMainConfig.getG(functionID).scoreCurrency).bindItemID;
                return itemID;
            }

            if (hme.battlePassNewSeason.IsBPEvent(functionID))
            {
                itemID = CurrencyConfig
                    .get(GBattlePassNewMainConfig.getG(functionID).scoreCurrency).bindItemID;
                return itemID;
            }

            if (GDicePkMainConfig.getGDic().contains(functionID))
            {
                itemID = GCurrencyConfig.getG(GDicePkMainConfig.getG(functionID).currencyId)
                    .bindItemID;
                return itemID;
            }

            int funID = GFunctionConfig.getFunRevertMainID(functionID);

            switch (funID)
            {
                case FunctionType.CollectExchange:
                {
                    itemID = HGameC.player.collectExchange.getCollectItemConfig().id;
                    break;
                }
                case FunctionType.CollectExchangeActivity:
                {
                    itemID = HGameC.player.collectExchange.getActivityCollectItemConfig().id;
                    break;
                }
                case FunctionType.tripeaksPveSubmitProps1:
                case FunctionType.tripeaksPveSubmitProps2:
                {
                    itemID = GPveSubmitPropConfig.getG(functionID).commitItem.key;
                    break;
                }
                case FunctionType.PvpCamp1:
                case FunctionType.PvpCamp2:
                {
                    itemID = (GActivityPVPCampInfoConfig.getConfig().commitItemID);
                    break;
                }

                case FunctionType.ActivityAdventure:
                {
                    itemID = CurrencyConfig.get(21).bindItemID;
                    break;
                }

                case FunctionType.ActivityGoldPig:
                {
                    itemID = CurrencyConfig.get(22).bindItemID;
                    break;
                }
                case FunctionType.DinnerParty:
                {
                    itemID = CurrencyConfig.get(26).bindItemID;
                    break;
                }
                case FunctionType.Explore:
                {
                    itemID = CurrencyConfig
                        .get(GAdventureMainConfig.getG(functionID).currencyId).bindItemID;
                    break;
                }
                case FunctionType.MiningAdventure:
                {
                    itemID = CurrencyConfig
                        .get(GAdventureMainConfig.getG(functionID).currencyId).bindItemID;
                    break;
                }
                case FunctionType.Ugc2dCollection:
                {
                    itemID = GPvpCollectExchangeMainConfig.getG(536).dropItems;
                    break;
                }

                case FunctionType.PvpCardsExchange:
                {
                    itemID = GFlopCardsMainConfig.getG(539).ticketsId;
                    break;
                }
                case FunctionType.ActivityDragonBoat:
                {
                    itemID = CurrencyConfig.get(32).bindItemID;
                    break;
                }

                case FunctionType.ActivityDinnerPartySelfServiceCash:
                {
                    itemID = CurrencyConfig
                        .get(30).bindItemID;
                    break;
                }

                case FunctionType.ActivityDigAndBloom:
                {
                    itemID = CurrencyConfig.get(33).bindItemID;
                    break;
                }

                case FunctionType.ActivityDarkHarvest:
                {
                    itemID = CurrencyConfig.get(34).bindItemID;
                    break;
                }
                case FunctionType.DinnerPartyWorld:
                {
                    itemID = CurrencyConfig.get(25).bindItemID;
                    break;
                }

                case FunctionType.Nightmare:
                {
                    itemID = GetNightmareItemId();
                    break;
                }
                case FunctionType.NewPveSubmitActivity:
                {
                    // The item comes from the current NPC commit state, so it can change as that
                    // state moves on.
                    itemID = HGameC.player.newPveCommitProps.getCurNpcCommitItem();
                    break;
                }

                case FunctionType.ActivitySpring:
                {
                    itemID = CurrencyConfig.get(36).bindItemID;
                    break;
                }
                case FunctionType.DinnerPartyMerge:
                {
                    itemID = GDinnerPartyMergeSackConfig.getGDic()
                        .OrderBy(c => c.itemId)
                        .First().itemId;
                    break;
                }
                case FunctionType.ActivitySpring2:
                {
                    itemID = CurrencyConfig.get(37).bindItemID;
                    break;
                }

                case FunctionType.GemMerge:
                {
                    itemID = GJewelMergeSackConfig.getGDic()
                        .OrderBy(c => c.itemId)
                        .First().itemId;
                    break;
                }

                case FunctionType.ActivitySpring3:
                {
                    itemID = CurrencyConfig.get(45).bindItemID;
                    break;
                }

                case FunctionType.Excavate:
                {
                    itemID = CurrencyConfig.get(GExcavateRewardMainConfig.getG(functionID)
                        .energyCurrency).bindItemID;
                    break;
                }
                case FunctionType.ActivityCollectMatch:
                {
                    itemID = GActivityBoxKeyMergeConfig.getGDic()
                        .OrderBy(c => c.itemId)
                        .First().itemId;
                    break;
                }
                case FunctionType.ActivityNewSummer:
                {
                    itemID = CurrencyConfig.get(54).bindItemID;
                    break;
                }
                case FunctionType.ActivityCarnival:
                {
                    itemID = CurrencyConfig.get(53).bindItemID;
                    break;
                }

                case FunctionType.ActivityBalloonFly:
                {
                    itemID = CurrencyConfig.get(55).bindItemID;
                    break;
                }

                case FunctionType.ActivityNewYearBoat:
                {
                    itemID = CurrencyConfig.get(58).bindItemID;
                    break;
                }
                case FunctionType.ActivityBalloonFly2:
                {
                    itemID = CurrencyConfig.get(59).bindItemID;
                    break;
                }
                // Each of these three IDs reads its own save key for a level number. Only a
                // positive level triggers the GBoxCollectBoxConfig lookup with 972 and that level,
                // and a null config leaves itemID at 0.
                case 972:
                {
                    int levelDrop = HGameC.playerSave.getStringNum(ConstData.BOX_COLLECT_LEVEL_DROP_ID);

                    if (levelDrop > 0)
                    {
                        GBoxCollectBoxConfig collect = GBoxCollectBoxConfig.getG(972, levelDrop);
                        if (collect != null)
                        {
                            itemID = collect.itemId;
                        }
                    }
                }
                    break;
                case 978:
                {
                    int levelDrop = HGameC.playerSave.getStringNum(ConstData.BOX_COLLECT_LEVEL_WINST_ID);

                    if (levelDrop > 0)
                    {
                        GBoxCollectBoxConfig collect = GBoxCollectBoxConfig.getG(972, levelDrop);
                        if (collect != null)
                        {
                            itemID = collect.itemId;
                        }
                    }
                }
                    break;
                case 996:
                {
                    int levelDrop = HGameC.playerSave.getStringNum(ConstData.BOX_COLLECT_LEVEL_DROP2_ID);

                    if (levelDrop > 0)
                    {
                        GBoxCollectBoxConfig collect = GBoxCollectBoxConfig.getG(972, levelDrop);
                        if (collect != null)
                        {
                            itemID = collect.itemId;
                        }
                    }
                }
                    break;

                case FunctionType.ActivityWheat:
                {
                    itemID = CurrencyConfig.get(57).bindItemID;
                    break;
                }

                case FunctionType.ActivityToyBear:
                {
                    itemID = CurrencyConfig.get(60).bindItemID;
                    break;
                }

                default:
                    break;
            }

            return itemID;
        }

        /// <summary>
        /// 检查当前玩法是否开启
        /// </summary>
        public bool CheckDropItemFunctionIsOpen(int functionId)
        {
            // An activity ID of 0 means the function has no activity, so it is checked by the
            // branches after the activity block.
            int activityId = GActivityConfig.getIDByFunctionID(functionId);

            bool flag = false;
            if (activityId != 0)
            {
                // A pvp rank function needs the activity joined and a rank selected; otherwise
                // flag stays false.
                if (GPvpMultipleRankConfig.FunctionMap.contains(functionId))
                {
                    if (HGameC.player.hactivity.checkCanJoinActivityForHasJoin(activityId))
                    {
                        flag = HGameC.player.pvpMultipleRank.CheckIsSelectRank(functionId);
                    }
                }

                else if (activityId == 472)
                {
                    flag = HGameC.player.newPveCommitProps.checkIsNeedDorpItem();
                }
                else if (activityId == 554)
                {
                    flag = HGameC.player.hactivity.checkCanJoinActivityForHasJoin(activityId) &&
                           HGameC.player.olympic.IsHaveCamp();
                }
                else if (activityId == 556)
                {
                    // Same pk rule as IsCollect2CanJoin uses for function 989.
                    flag = hme.pk.IsJoin() && !hme.pk.IsWaitReward();
                }
                else
                {
                    flag = HGameC.player.hactivity.checkCanJoinActivityForHasJoin(activityId);
                }
            }
            else if (functionId == 526)
            {
                // Function 526 is always reported closed when it has no activity.
                flag = false;
            }
            else if (functionId == 996)
            {
                // Function 996 is open exactly when 972 is. The recursion is one level deep,
                // because 972 never reaches this branch.
                flag = CheckDropItemFunctionIsOpen(972);
            }
            else
            {
                // Any other function without an activity falls back to the event group's open
                // state.
                flag = HGameC.player.funEventGroup.isEventOpen(functionId);
            }

            return flag;
        }
    }
}
