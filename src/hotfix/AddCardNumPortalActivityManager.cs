/*
 * Tracks a per-player card-count "portal": decides whether one may open, opens it, persists its
 * state and lowers its card count after lost levels. All state lives in one AddCardNumPortalItem,
 * stored as JSON under a single keep-string key. RefreshPortalRequest replaces the in-memory item
 * with the saved copy on every CheckHasAddNumPortal call, so any edit must be saved before the
 * next check. A normal flow is CheckCanOpenAddNumPortal, then OpenPortalRequest, then EnterLevel
 * and levelResult around each level. The Log methods send analytics events through EventTracker.
 */
using GamePlus.Analysis;
using ShineEngine;
using TriPeaks.Global;
using UnityEngine;
using PritaVik;
using DateControl = ShineEngine.DateControl;
using TimeUtils = ShineEngine.TimeUtils;


namespace hotfix
{
    /// <summary>
    /// Singleton, so the cached portal item and level flags are shared by every caller.
    /// </summary>
    public class AddCardNumPortalActivityManager:Singleton <AddCardNumPortalActivityManager>
    
    {
        
        private const string AddCardNumPortalKey = "addCardNumPortalKey";

        private const string AddCardNumPortalKeyDefine = "addCardNumPortalKey_{0}";

        /// <summary>
        /// Null until RefreshPortalRequest or OpenPortalRequest runs; most methods below read it
        /// without a null check.
        /// </summary>
        private AddCardNumPortalItem _addCardNumPortalItem;
        
        /// <summary>
        /// Set by EnterLevel and cleared by levelResult, so it describes only the level in
        /// progress.
        /// </summary>
        private bool _hasAddCardNumPortal;
        
        /// <summary>
        /// Updated only when EnterLevel finds an active portal; otherwise it keeps the previous
        /// level's value.
        /// </summary>
        private int _addCardNum;

        /// <summary>
        /// Read once, when the singleton is created, from HGameC.player.
        /// </summary>
        public HPlayer hme = HGameC.player;
        
        
        /// <summary>
        /// Builds a per-function key, e.g. functionId 7 gives "addCardNumPortalKey_7"; saving and
        /// loading use the plain AddCardNumPortalKey instead.
        /// </summary>
        private string GetAddCardNumPortalKey(int functionId)
        {
            return string.Format(AddCardNumPortalKeyDefine, functionId.ToString());
        }



        public bool HasAddCardNumPortal
        {
            get { return _hasAddCardNumPortal; }
        }

        public int AddCardNum
        {
            get { return _addCardNum; }
        }

        public void TestLog(string message)
        {
        }



        /// <summary>
        /// Reloads from storage first, then reports active only if the portal was started, its
        /// lifetime has not passed and more than 5 cards remain; a never-opened item has startTime
        /// 0 and fails.
        /// </summary>
        public bool CheckHasAddNumPortal()
        {
            RefreshPortalRequest();
            
            
            if (_addCardNumPortalItem == null)
            {
                return false;
            }

            if (_addCardNumPortalItem.startTime <= 0)
            {
                return false;
            }
            
            
            //检查是否超过传送门可以使用的时间
            long curTime = DateControl.getTimeMillis();
            long endTime = GetAddNumPortalEndTime();
            if (curTime > endTime)
            {
                TestLog("当天第"+ _addCardNumPortalItem.dailyOpenTimes.ToString() + "轮传送门结束");
                return false;
            }
            

            //检查传送门剩余的加卡数量
            if (_addCardNumPortalItem.curAddCardNum <= 5)
            {
                // A count of exactly 5 already counts as used up, so an active portal needs at
                // least 6.
                TestLog("当天第"+ _addCardNumPortalItem.dailyOpenTimes.ToString() + "轮传送门数量小于5");
                return false;
            }
            
            return true;
        }

        public long GetAddNumPortalStartTime()
        {
            if (_addCardNumPortalItem != null)
            {
                return _addCardNumPortalItem.startTime;
            }

            return 0;
        }

        public long GetAddNumPortalEndTime()
        {
            // Lifetime is portalTime in minutes scaled by TimeUtils.minuteTime and added to
            // startTime; e.g. portalTime 30 gives startTime + 30 × minuteTime.
            return GActivityAddCardNumPortalConfig.getG(_addCardNumPortalItem.functionId).portalTime *
                   TimeUtils.minuteTime + _addCardNumPortalItem.startTime;
        }


        /// <summary>
        /// Floors the count at 5: a stored 3 returns 5, a stored 8 returns 8; no item returns 0.
        /// </summary>
        public int GetCurrentAddNum()
        {
            if (_addCardNumPortalItem == null) return 0;
            if (_addCardNumPortalItem.curAddCardNum >= 5)
            {
                return _addCardNumPortalItem.curAddCardNum;
            }
            else
            {
                return 5;
            }
        }

        public int GetFailedCardNum()
        {
            // Reads the configured loss penalty for the current item's functionId.
            return GActivityAddCardNumPortalConfig.getG(_addCardNumPortalItem.functionId).failReduceCardNum;
        }

        /// <summary>
        /// Previews the count after a loss without changing the stored item.
        /// </summary>
        public int GetFailedAddNum()
        {
            if (_addCardNumPortalItem == null) return 0;
            int curAddCardNum = GetCurrentAddNum();
            var portalConfig = GActivityAddCardNumPortalConfig.getG(_addCardNumPortalItem.functionId);
            curAddCardNum -= portalConfig.failReduceCardNum;
            // Example: count 8 with penalty 2 gives 6; count 6 with penalty 3 gives 3, clamped to
            // 5. Because it starts from GetCurrentAddNum, a stored value below 5 is first lifted
            // to 5.
            curAddCardNum = (curAddCardNum < 5) ? 5 : curAddCardNum;
            return curAddCardNum;
        }



        /// <summary>
        /// Returns the functionId that may open now, or 0 when any check fails.
        /// </summary>
        public int CheckCanOpenAddNumPortal()
        {
            int functionId = 0;
            
            // Every config whose activity exists and can be joined overwrites functionId, so the
            // last such config in iteration order wins; tempConfig.id is used as a function ID.
            GActivityAddCardNumPortalConfig.getGDic().forEachValue((tempConfig) =>
            {
                int activityId = GActivityConfig.getIDByFunctionID(tempConfig.id);
                GActivityConfig activityConfig = GActivityConfig.getG(activityId);
               if (activityConfig == null)
               {
                   return;
               } 
               if (!hme.hactivity.checkCanJoinActivityForG(activityId))
               {
                   return;
               }
               functionId = activityConfig.functionID;
            });
            if (functionId == 0)
            {
                return 0;
            }

            //检查是否已经有加卡传送门正在生效,无需检查能不能开启
            if (CheckHasAddNumPortal())
            {
                // CheckHasAddNumPortal has just reloaded the item from storage, so every later
                // check reads the saved state.
                return 0;
            }
            
            //检查广告分层是否满足开启条件
            if (!CheckAdLayerType(functionId))
            {
                return 0;
            }
            GActivityAddCardNumPortalConfig portalConfig = GActivityAddCardNumPortalConfig.getG(functionId);
            if (portalConfig == null)
            {
                return 0;
            }
            // The first opening of a day skips the cooldown, daily limit and level checks. It
            // still needs the open condition unless isNotUseOnceAginCondition is true.
            // CheckIsDailyFirstOpen also resets dailyOpenTimes and saves.
            if (CheckIsDailyFirstOpen())
            {
                if (!portalConfig.isNotUseOnceAginCondition)
                {
                    TestLog("开始检测当天第一次条件");
                    if (!CheckOnceAgainOpenCondition(functionId))
                    {
                        return 0;
                    }
                }
                TestLog("传送门可以当天首次开启");
                return functionId;
            }
            
            // For repeat openings the checks run in order: cooldown, daily limit, level, open
            // condition; the first failure returns 0.
            if (!CheckCd(functionId))
            {
                return 0;
            }
            if (!CheckDailyOpenLimit(functionId))
            {
                return 0;
            }

            if (!CheckOnceAgainUnlockLevel(functionId))
            {
                return 0;
            }

            if (!CheckOnceAgainOpenCondition(functionId))
            {
                return 0;
            }

            TestLog("传送门可以当天再次开启");
            return functionId;
        }
        
        
        //检查当前广告分层是否在配置的解锁分层内
        private bool CheckAdLayerType(int functionId)
        {
            GActivityAddCardNumPortalConfig addCardNumPortalConfig = GActivityAddCardNumPortalConfig.getG(functionId);
            // Linear search of unlockLayer for the player's ad layer; an empty array never
            // matches.
            int curAdLayerType = hme.advertise.getHPartData().adLayerType;
            bool isInUnlockLayer = false;
            TestLog("adLayerType:" + curAdLayerType.ToString());
            for(int i = 0;i<addCardNumPortalConfig.unlockLayer.Length; i++)
            {
                if (addCardNumPortalConfig.unlockLayer[i]==curAdLayerType)
                {
                    isInUnlockLayer = true;
                    break;
                }
            }
            return isInUnlockLayer;

        }
        
        /// <summary>
        /// True when no portal has ever started or the last start fell on another day than now.
        /// </summary>
        private bool CheckIsDailyFirstOpen()
        {
            if (_addCardNumPortalItem.startTime > 0)
            {
                long curTime = DateControl.getTimeMillis();
                if (TimeUtils.isSameDay(_addCardNumPortalItem.startTime,curTime)) return false;
            }
            //是第一次开启时，要将每天开启次数置0,因为有可能之前一次开启后当天没重新开启
            _addCardNumPortalItem.dailyOpenTimes = 0;
            // Saving here makes the reset survive the reload that the next CheckHasAddNumPortal
            // performs.
            SaveCardNumPortal();
            return true;
        }

        /// <summary>
        /// Chooses the cooldown start by state. An exhausted portal waits CD after endTime;
        /// otherwise it waits lifetime plus CD after startTime. Example: portalTime 30 and CD 10
        /// block until startTime + 40 minutes' worth, or endTime + 10.
        /// </summary>
        private bool CheckCd(int functionId)
        {
            GActivityAddCardNumPortalConfig portalConfig = GActivityAddCardNumPortalConfig.getG(functionId);
            long curTime = DateControl.getTimeMillis();
            long cdTime = portalConfig.onceAgineOpenCD * TimeUtils.minuteTime;
            long lifeTime = portalConfig.portalTime * TimeUtils.minuteTime;
            
            //加卡数量已耗尽时
            if (_addCardNumPortalItem.curAddCardNum <= 5)
            {
                //宕中断处理
                if (_addCardNumPortalItem.endTime<=0)
                {
                    // Stamping now and saving makes the cooldown count from this check whenever no
                    // end time was recorded.
                    _addCardNumPortalItem.endTime = curTime;
                    SaveCardNumPortal();
                }
                if (curTime <= cdTime + _addCardNumPortalItem.endTime)
                {
                    TestLog("传送门CD中,数量已经小于5");
                    return false;
                }
            }
            else
            {
                // An item that never started has startTime 0 and skips the cooldown.
                if (_addCardNumPortalItem.startTime>0&&curTime <= lifeTime + cdTime + _addCardNumPortalItem.startTime)
                {
                    TestLog("传送门CD中");
                    return false;
                }
            }
            return true;
        }

        private bool CheckDailyOpenLimit(int functionId)
        {
            GActivityAddCardNumPortalConfig portalConfig = GActivityAddCardNumPortalConfig.getG(functionId);
            // -1 means no daily limit; e.g. limit 3 blocks once dailyOpenTimes reaches 3.
            if (portalConfig.dailyOpenLimit !=-1)
            {
                if (_addCardNumPortalItem.dailyOpenTimes >= portalConfig.dailyOpenLimit)
                {
                    TestLog(string.Format("传送门开启次数超出, cur{0}, con:{1}",_addCardNumPortalItem.dailyOpenTimes,portalConfig.dailyOpenLimit));
                    return false;
                }
            }
            return true;
        }

        private bool CheckOnceAgainUnlockLevel(int functionId)
        {
            GActivityAddCardNumPortalConfig portalConfig = GActivityAddCardNumPortalConfig.getG(functionId);
            int openLevel = portalConfig.onceAgainOpenLevel;
            // Fails when the player's level is below onceAgainOpenLevel.
            int curLevel = HGameC.player.hrole.getNormalLeveLevel() ;
            TestLog("curLevel:"+curLevel.ToString()+",onceAgainOpenLevel:"+openLevel.ToString());
            if (curLevel < openLevel)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// True when the player's currency 1 buys fewer extra-card purchases than canBuyAddFiveNum.
        /// </summary>
        private bool CheckOnceAgainCanBuyFiveNum(GActivityAddCardNumPortalConfig portalConfig)
        {
            int curRoleLevel = HGameC.player.hrole.getNormalLeveLevel();
            //游戏中的综改关卡 
            GMapLevelConfig mapLevelConfig = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(),curRoleLevel);
            //普通关卡
            if (mapLevelConfig == null)
            {
                // When no map config exists for the normal level, it falls back to the level from
                // getCurRealLevelLevel2.
                int curLevelLevel = hme.hrole.getCurRealLevelLevel2();
                mapLevelConfig = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), curLevelLevel);
            }
            long playerMoney = hme.role.getCurrency(1);
            int abnType = hme.hrole.getAbnTestType();
            long moreCardCost = hme.store.getMapLevelCost1(mapLevelConfig.GetExtraCardCostId(abnType), 0, 1);
            // Integer division; e.g. money 1000 and cost 300 give 3, so a config of 4 returns
            // true.
            long canBuyAddFiveNum = playerMoney / moreCardCost;
            TestLog(string.Format("moreCardCoast:{0},canBuyAddFiveNum:{1}",moreCardCost,canBuyAddFiveNum));
            if (canBuyAddFiveNum >= portalConfig.canBuyAddFiveNum)
            {
                
                return false;
            }

            return true;

        }
        private bool CheckOnceAgainHasFiveNum(GActivityAddCardNumPortalConfig portalConfig)
        {
            
            // True when the owned count of this tool is below hasAddFiveNum.
            int moreFreeNum = hme.hbag.getAllToolPropNum(new int[]{111,1});
            TestLog(string.Format("moreFreeNum:{0},portalConfig.hasAddFiveNum:{1}",moreFreeNum,portalConfig.hasAddFiveNum));
            //配置为0时，只要拥有该道具就不满足条件
            if (portalConfig.hasAddFiveNum == 0)
            {
                if (moreFreeNum > 0)
                {
                    return false;
                }
                return true;
            }
            if (moreFreeNum >= portalConfig.hasAddFiveNum)
            {
                return false;
            }
            return true;
        }

        private bool CheckOnceAgainLevelWinningNum(GActivityAddCardNumPortalConfig portalConfig)
        {
            int nowLastWinTimes = hme.hrole.getHPartData().nowLastWinTimes;
            DIntData WinningNumRecord = portalConfig.levelWinningNum;
            TestLog(string.Format("nowLastWinTimes:{0},key:{1},value:{2}",nowLastWinTimes,WinningNumRecord.key,WinningNumRecord.value));
            // key picks the comparison: 0 means at most value, 1 means at least value, anything
            // else fails. Example: key 1, value 3, with 4 recent wins returns true.
            if (WinningNumRecord.key == 0)
            {
                if (nowLastWinTimes <= WinningNumRecord.value)
                {
                    return true;
                }
            }else if (WinningNumRecord.key == 1)
            {
                if (nowLastWinTimes >= WinningNumRecord.value)
                {
                    return true;
                }
            }
            return false;
        }

        private bool CheckOnceAgainLevelFailNum(GActivityAddCardNumPortalConfig portalConfig)
        {
            // Reads the saved level-fail count; only key 1, meaning at least value, can pass.
            int nowLastFailTimes = HGameC.playerSave.getStringNum(ConstData.LEVEL_FAIL_TIMES );
            DIntData FailNumRecord = portalConfig.levelFailNum;
            TestLog(string.Format("nowLastFailTimes:{0},key:{1},value:{2}",nowLastFailTimes,FailNumRecord.key,FailNumRecord.value));
            if (FailNumRecord.key == 1)
            {
                if (nowLastFailTimes >= FailNumRecord.value)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Passes if any one condition holds; a -1 setting turns off its check. The win check has
        /// no such setting but fails for keys other than 0 and 1.
        /// </summary>
        private bool CheckOnceAgainOpenCondition(int functionId)
        {
            GActivityAddCardNumPortalConfig portalConfig = GActivityAddCardNumPortalConfig.getG(functionId);
            if (portalConfig.canBuyAddFiveNum !=-1)
            {
                if (CheckOnceAgainCanBuyFiveNum(portalConfig))
                {
                    return true;
                }
            }
            
            if (portalConfig.hasAddFiveNum != -1)
            {
                if (CheckOnceAgainHasFiveNum(portalConfig))
                {
                    return true;
                }
            }

            if (CheckOnceAgainLevelWinningNum(portalConfig))
            {
                return true;
            }
            
            if (portalConfig.levelFailNum.key != -1)
            {
            if (CheckOnceAgainLevelFailNum(portalConfig))
            {
                return true;
            }
            }

            return false;
        }



        /// <summary>
        /// Takes a snapshot of portal state at level start for the level's UI and rules.
        /// </summary>
        public void EnterLevel()
        {
            _hasAddCardNumPortal = CheckHasAddNumPortal();
            if (_hasAddCardNumPortal)
            {
                _addCardNum = GetCurrentAddNum();
            }
        }

        /// <summary>
        /// Portal ownership for the penalty comes from hrole.HasAddCardNumPortal, not from this
        /// class's flag, which is cleared either way.
        /// </summary>
        public void levelResult(bool result, int enterRate)
        {
            bool hadPortal = hme.hrole.HasAddCardNumPortal;
            if (_hasAddCardNumPortal)
            {
                _hasAddCardNumPortal = false;
            }
            
            //尚未读取存档数据时先刷新
            if (_addCardNumPortalItem == null)
            {
                // Called only to load the saved item; its result is ignored.
                CheckHasAddNumPortal();
            }
            

            // Nothing to deduct when no portal has ever been opened.
            if (_addCardNumPortalItem.startTime <= 0 || _addCardNumPortalItem.functionId <= 0)
            {
                return;
            }


            //失败时扣减传送门的卡牌数量
            if (!result && hadPortal)
            {
                
                var portalConfig = GActivityAddCardNumPortalConfig.getG(_addCardNumPortalItem.functionId);
                // Example: 10 cards with penalty 3 drop to 7, then to 4. At 4 the end time is
                // stamped, and CheckCd measures the cooldown from it.
                _addCardNumPortalItem.curAddCardNum -= portalConfig.failReduceCardNum;
                TestLog(_addCardNumPortalItem.ToString());
                
                if (_addCardNumPortalItem.curAddCardNum <= 5)
                {
                    _addCardNumPortalItem.endTime = DateControl.getTimeMillis();
                }
                SaveCardNumPortal();
            }

        }


        //只在开启弹出框点击确定的时候开启
        public void OpenPortalRequest(int functionId)
        { 
            var portalConfig = GActivityAddCardNumPortalConfig.getG(functionId);
            if (_addCardNumPortalItem == null)
            {
                _addCardNumPortalItem = new AddCardNumPortalItem();
                _addCardNumPortalItem.dailyOpenTimes = 0;
            }
            _addCardNumPortalItem.functionId = functionId;
            _addCardNumPortalItem.startTime = DateControl.getTimeMillis();
            _addCardNumPortalItem.curAddCardNum = portalConfig.addCardNum;
            // The increment comes after any daily reset, so the first opening of a day records 1.
            _addCardNumPortalItem.dailyOpenTimes++;
            _addCardNumPortalItem.endTime = 0;
            TestLog("开启一个传送门");
            // Logs before saving, using the new dailyOpenTimes.
            LogAddFiveChangeMore();
            SaveCardNumPortal();
        }



        /// <summary>
        /// Writes the whole item under one key, so there is one portal record per player whatever
        /// the functionId.
        /// </summary>
        private void SaveCardNumPortal()
        {
            string AddCardNumPortalJson = JsonUtility.ToJson(_addCardNumPortalItem);
            hme.system.saveKeepString(AddCardNumPortalKey,AddCardNumPortalJson);
        }

        /// <summary>
        /// With nothing stored it creates a new item with all fields zero, which every check treats
        /// as never opened.
        /// </summary>
        public void RefreshPortalRequest()
        {
            string AddCardNumPortalJson = hme.system.getKeepString(AddCardNumPortalKey);
            if (string.IsNullOrEmpty(AddCardNumPortalJson))
            {
                _addCardNumPortalItem = new AddCardNumPortalItem();
                return;
            }
            _addCardNumPortalItem = JsonUtility.FromJson<AddCardNumPortalItem>(AddCardNumPortalJson);
        }

        /// <summary>
        /// Persisted portal state: times come from DateControl.getTimeMillis, endTime 0 means no
        /// end has been recorded, and dailyOpenTimes counts openings on startTime's day.
        /// </summary>
        public class AddCardNumPortalItem
        {
            public int functionId;
            public long startTime;
            public long endTime;
            public int curAddCardNum;
            public int dailyOpenTimes;

            /// <summary>
            /// Leaves out the timestamps.
            /// </summary>
            public override string ToString()
            {
                return string.Format("functionId:{0},curAddCardNum:{1},dailyOpenTimes:{2}",functionId,curAddCardNum,dailyOpenTimes);
            }

        }


        //加五后增益数值
        public void LogAddFiveChangeMore()
        {
            // Records the day's opening count for each opened portal.
            EventTracker.Instance()
                .Add("day_open_times",_addCardNumPortalItem.dailyOpenTimes.ToString())
                .LogEvent("add_five_change_more");
        }
        
        //加N开始条件满足
        public void Log_addN_open()
        {
            EventTracker.Instance()
                .LogEvent("addN_open");
        }

        
/// <summary>
/// addN卡弹窗触发，点击N张牌按钮点击入口，包含直接开始游戏和打开弹窗
/// </summary>
/// <param name="buy">总弹窗中是否购买</param>
/// <param name="openShop">总弹窗中是否打开商店</param>
        public  void Log_addN_trigger(bool buy,bool openShop)
        {
            // Only counts and logs while the role holds the card-count buff.
            if(!HGameC.player.hrole.HasAddCardNumPortal)return;//当前是否拥有加卡相关的数值buff
            // Incremented before logging, so the sent trigger number includes this click.
            HGameC.player.hrole.AddCardNumTriggerClickNum++;
            // Reports the attempt number as the saved fail count plus one.
            var playNum=HGameC.playerSave.getStringNum(ConstData.LEVEL_FAIL_TIMES)+1;
            EventTracker.Instance()
                .Add("play_num",playNum.ToString())
                .Add("N_num",HGameC.player.hrole.AddCardNumPortalCardNum.ToString())
                .Add("N_buy",buy)
                .Add("N_shop",openShop)
                .Add("addN_trigger_num",HGameC.player.hrole.AddCardNumTriggerClickNum)
                .LogEvent("addN_trigger");
        }
        // addN按钮点击成功
        public  void Log_addN_succeed()
        {
            // Logs only with the buff active, reusing the trigger count from Log_addN_trigger.
            if(!HGameC.player.hrole.HasAddCardNumPortal)return;
            EventTracker.Instance()
                .Add("addN_trigger_num",HGameC.player.hrole.AddCardNumTriggerClickNum.ToString())
                .LogEvent("addN_succeed");
        }

        public void Log_addN_fail(int fail_butten)
        {
            // Logs without checking for the buff.
            EventTracker.Instance()
                .Add("fail_butten",fail_butten.ToString())
                .LogEvent("addN_fail");
        }
      
    }
    
}
