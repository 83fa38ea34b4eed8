/*
 * Tracks a seven-day gift counted from the player's account creation time, reading config 686 and
 * saved data entry 686. Day index i covers the window from createDate + i days to createDate + (i
 * + 1) days, and subFunctionIds[i] is that day's reward id. A reward counts as received when its
 * id is in funcIdSet. That set fills lazily from saved player data whenever it is found empty, and
 * UpdateLocalFuncIdSet extends it. Red-dot checks reduce to "inside today's window and not
 * received"; IsOpen also needs the unlock condition, unclaimed rewards and time left.
 */
using System;
using System.Linq;
using ShineEngine;

namespace hotfix
{
    /// <summary>
    /// 七日签到数据管理类
    /// </summary>
    public class SevenDayGiftControl:Singleton<SevenDayGiftControl>
    {
        /// <summary>
        /// 整个签到的赠送活动架构配置
        /// </summary>
        private GSevenDayGiftConfig config;
        /// <summary>
        /// 存储data中领取过的id获取
        /// </summary>
        private IntSet funcIdSet = new IntSet();
        /// <summary>
        /// 7日签到
        /// </summary>
        private int maxDay = 7;

        public GSevenDayGiftConfig Config
        {
            get
            {
                if (config == null)
                {
                    // Cached after the first read; after Dispose sets it to null, the next read
                    // reloads it.
                    config = GSevenDayGiftConfig.getG(686);
                }
                return config;
            }
            set { config = value; }
        }
        
        private HPlayer hme { get { return HGameC.player; } }
        //判断是否刷出小红点
        public bool HasReward()
        {
            // Unlike HasRewardToday, this does not check IsOpen.
            for (int i = 0; i < Config.subFunctionIds.Length; i++)
            {
                if(CheckTodayHasReward(i))
                    return true;
            }
            return false;
        }
        public bool HasRewardToday()
        {
            // Same test as HasReward, but it returns false whenever IsOpen fails.
            if (!IsOpen()) return false;
            for (int i = 0; i < Config.subFunctionIds.Length; i++)
            {
                if (CheckIsToday(i) && !CheckReceivedFuncId(Config.subFunctionIds[i]))
                {
                    return true;
                }
                
            }
            return false;
        }
        /// <summary>
        /// 获取刷小红点时的天数
        /// </summary>
        /// <returns></returns>
        public int GetRewardDay()
        {
            // Returns a zero-based day index, so the first day gives 0, or -1 when nothing can be
            // claimed right now.
            for (int i = 0; i < Config.subFunctionIds.Length; i++)
            {
                if (CheckTodayHasReward(i))
                    return i;
            }
            return -1;
        }
        /// <summary>
        /// 检测第day天是否有奖励领取
        /// </summary>
        /// <param name="dayIndex"></param>
        /// <returns></returns>
        public bool CheckHasReward(int dayIndex)
        {
            // Only the received set is checked, not the day window, so an unclaimed past or future
            // day still returns true.
            if (CheckReceivedFuncId(Config.subFunctionIds[dayIndex]))
            {
                return false;
            }
            return true;
        }
        
        public bool CheckLastTime(int dayIndex)
        {
            var createTime = hme.hsystem.getHPartData().createDate.getTimeMillis();
            // True while now is before the end of day dayIndex; dayIndex 2 stays true until
            // createDate + 3 days.
            var nextTime = TimeUtils.dayToMillisecond(dayIndex + 1);
            var currTime = DateControl.getTimeMillis();
            return currTime<nextTime+createTime;
        }
        public bool CheckIsToday(int dayIndex)
        {
            var createTime = hme.hsystem.getHPartData().createDate.getTimeMillis();
            var nextTime = TimeUtils.dayToMillisecond(dayIndex + 1);
            // Day 0 starts at createDate itself and day n starts n days later. Both bounds are
            // strict, so the exact boundary millisecond belongs to neither day.
            var lastTime = dayIndex == 0 ? 0 : TimeUtils.dayToMillisecond(dayIndex);
            var currTime = DateControl.getTimeMillis();
            return currTime > lastTime + createTime && currTime < nextTime + createTime;
        }
        /// <summary>
        /// 检测第day天是否有奖励可领取
        /// </summary>
        /// <param name="dayIndex"></param>
        /// <returns></returns>
        private bool CheckTodayHasReward(int dayIndex)
        {
            // The received check runs first and may trigger the lazy load of saved ids.
            if (CheckReceivedFuncId(Config.subFunctionIds[dayIndex]))
            {
                return false;
            }
            return CheckIsToday(dayIndex);
        }
        /// <summary>
        /// 获取活动剩余时间（毫秒）
        /// </summary>
        /// <returns></returns>
        public long GetEndTime()
        {
            var createTime = hme.hsystem.getHPartData().createDate.getTimeMillis();
            var nextTime = TimeUtils.dayToMillisecond(maxDay);
            var currTime = DateControl.getTimeMillis();

            // Negative once seven days since creation have passed; IsOpen treats <= 0 as closed.
            return createTime + nextTime - currTime;
        }
        
        public bool IsOpen()
        {
            // A second openCondition entry of -1 switches the activity off before the unlock check
            // runs.
            if (Config.openCondition.Length > 1 && Config.openCondition[1] == -1) return false;
            if (!hme.hrole.checkUnlock(Config.openCondition,Array.Empty<int>())) return false;
            if (CheckReceivedMax()) return false;
            if (GetEndTime() <= 0) return false;
            return true;
        }
        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
            // Clears the cached config and ids so both reload lazily on next use.
            Config = null;
            funcIdSet.clear();
        }
        
        private bool CheckReceivedFuncId(int funcId)
        {
            // An empty set triggers a reload. If nothing was saved, it stays empty and the reload
            // repeats on every call.
            if (funcIdSet.Count == 0)
            {
                //加载本地数据
                InitLocalFuncIds();
            }

            return funcIdSet.Contains(funcId);
        }
        
        //获取本地funcIdSet
        private void InitLocalFuncIds()
        {
            var hPartData = hme.other.getHPartData().sevenDayGiftDataMap[686];
            if (hPartData == null)
                return;
            var intSet = hPartData.gainedSevenDayGiftFunctionSet;
            if (intSet == null)
                return;
            // Saved ids are merged into funcIdSet, and entries already there are kept.
            intSet.forEach(m =>
            {
                funcIdSet.add(m);
            });
        }
        /// <summary>
        /// 更新本地funcIdSet
        /// </summary>
        /// <param name="funcId"></param>
        public void UpdateLocalFuncIdSet(int funcId)
        {
            // Once the set holds any id, later calls no longer reload from saved data.
            funcIdSet.add(funcId);
        }
        /// <summary>
        /// 检测是否全部领取
        /// </summary>
        private bool CheckReceivedMax()
        {
            if (funcIdSet.Count == 0)
            {
                //加载本地数据
                InitLocalFuncIds();
            }
            // Either holding the last day's id or holding maxDay ids counts as all received, so
            // claiming only the final day already closes the activity.
            var index = Config.subFunctionIds.Length - 1;
            var end = Config.subFunctionIds[index];
            if (funcIdSet.Contains(end))
            {
                return true;
            }

            return funcIdSet.Count == maxDay;
        }
    }
}
