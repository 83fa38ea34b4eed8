/*
 * Adds typed helpers on top of the inherited string store: bools and ints are saved as their
 * string form through getString/setString, and longs go into a separate longDic on the cache data.
 * Per-level results are kept in levelInfoMap, which holds a pass timestamp and two fail counters
 * for each level. The time-window queries measure each pass timestamp against
 * HGameC.player.getTimeMillis(), and checkLevelInfoMap trims the map once it holds more than 1000
 * levels. Every accessor goes through getHData, so all of them assume the inherited _data is an
 * HClientPlayerLocalCacheData.
 */
using System;
using ShineEngine;
using BaseGame;
using UnityEngine;
using Newtonsoft.Json;

/// <summary>
/// H玩家存储控制
/// </summary>
public class HPlayerSaveControl : PlayerSaveControl
{
    public HClientPlayerLocalCacheData getHData()
    {
        // A direct cast, so it throws InvalidCastException if _data is any other type; every
        // method below depends on it.
        return (HClientPlayerLocalCacheData)_data;
    }

    public void setBool(string key, bool value)
    {
        setString(key, value.ToString());
    }

    public bool getBool(string key)
    {
        string str = getString(key);
        // An empty value reads as false. Any other text goes to Convert.ToBoolean, which accepts
        // the "True"/"False" text that setBool writes and throws FormatException on other text.
        return !string.Empty.Equals(str) ? Convert.ToBoolean(str) : false;
    }

    public int addStringValue(string key, int num)
    {
        // A missing or non-numeric value starts from 0, so the first call with num 5 stores "5"
        // and returns 5.
        int cur = getStringNum(key);
        cur += num;
        setString(key, cur.ToString());
        return cur;
    }

    public int getStringNum(string key)
    {
        // TryParse leaves result at 0 when parsing fails, so absent or non-numeric values read as
        // 0 rather than throwing.
        int.TryParse(getString(key), out int result);
        return result;
    }

    public int setStringNum(string key, int num)
    {
        setString(key, num.ToString());
        return num;
    }

    public override void setStringLong(string key, long value)
    {
        // Longs bypass the string store, so a key written here is not visible to getString.
        getHData().longDic.put(key, value);
    }

    public override long getStringLong(string key)
    {
        if (getHData().longDic.contains(key))
        {
            return getHData().longDic.get(key);
        }

        // -1 marks an absent key; the FBFans red point tests for a negative value to mean nothing
        // has been saved yet.
        return -1L;
    }

    /// <summary>
    /// A pass stamps the current time on the level, and a failure increments both failTimes and
    /// dynamicFailTimes, creating the entry at 1 when the level is new. A pass leaves both fail
    /// counters as they are.
    /// </summary>
    public void setLevelInfo(int level,bool result)
    {
        if (result)
        {
            if (getHData().levelInfoMap.contains(level))
            {
                var data = getHData().levelInfoMap.get(level);
                data.passTimeStamp = HGameC.player.getTimeMillis();
                // The entry is written back under the same level key after it is updated.
                getHData().levelInfoMap.put(level,data);
            }
            else
            {
                ClientPlayerLocalCacheLevelData data = new ClientPlayerLocalCacheLevelData();
                data.passTimeStamp = HGameC.player.getTimeMillis();
                getHData().levelInfoMap.put(level,data);
            }
        }
        else
        {
            if (getHData().levelInfoMap.contains(level))
            {
                var data = getHData().levelInfoMap.get(level);
                data.failTimes++;
                data.dynamicFailTimes++;
                getHData().levelInfoMap.put(level,data);
            }
            else
            {
                
                ClientPlayerLocalCacheLevelData data = new ClientPlayerLocalCacheLevelData();
                data.failTimes = 1;
                data.dynamicFailTimes = 1;
                getHData().levelInfoMap.put(level,data);
            }
        }
    }
    
    public int getLevelFailTimes(int level)
    {
        if (getHData().levelInfoMap.contains(level))
        {
            return getHData().levelInfoMap[level].failTimes;
        }
        return 0;
    }
    
    public int getLevelDynamicFailTimes(int level)
    {
        if (getHData().levelInfoMap.contains(level))
        {
            return getHData().levelInfoMap[level].dynamicFailTimes;
        }
        return 0;
    }

    /// <summary>
    /// Clears only dynamicFailTimes for every recorded level; failTimes keeps its running total.
    /// </summary>
    public void resetLevelDynamicFailTimes()
    {
        getHData().levelInfoMap.forEach((level, levelInfo) =>
        {
            levelInfo.dynamicFailTimes = 0;
        });
    }

    /// <summary>
    /// Counts levels whose last pass lies within deltaDays before now; for example, deltaDays 3
    /// gives a window of 259,200,000 ms. delta &gt; 0 excludes timestamps at or after now. It reads
    /// HGameC.playerSave rather than this instance.
    /// </summary>
    public int getNearestLevelPassTimes(int deltaDays)
    {
        int levelPassTimes = 0;
        var now = HGameC.player.getTimeMillis();
        var dayTime = (long)86400000 * deltaDays;
        HGameC.playerSave.getHData().levelInfoMap.forEach((level, levelInfo) =>
        {
            var delta = now - levelInfo.passTimeStamp;
            if (delta > 0 && delta < dayTime)
            {
                levelPassTimes++;
            }
        });
        return levelPassTimes;
    }

    /// <summary>
    /// Same count as getNearestLevelPassTimes, but the window is in hours: hour 6 gives 21,600,000
    /// ms.
    /// </summary>
    public int getNearestLevelPassTimesByHour(int hour)
    {
        int levelPassTimes = 0;
        long now = HGameC.player.getTimeMillis();
        var dayTime = (long)3600000 * hour;
        HGameC.playerSave.getHData().levelInfoMap.forEach((level, levelInfo) =>
        {
            var delta = now - levelInfo.passTimeStamp;
            if (delta > 0 && delta < dayTime)
            {
                levelPassTimes++;
            }
        });
        return levelPassTimes;
    }

    public void checkLevelInfoMap() //记录1000个关卡
    {
        // Trimming only starts above 1000 entries; for example, 1005 entries gives removeCount 5.
        var removeCount = HGameC.playerSave.getHData().levelInfoMap.Count - 1000;
        if (removeCount > 0)
        {
            var now = HGameC.player.getTimeMillis();
            // The threshold is two days, 172,800,000 ms. Only levels last passed longer ago than
            // that can be removed.
            var dayTime = (long)(86400000 * 2);
            var removeList = new IntList(removeCount);
            
            // Removal candidates are taken in the map's iteration order until removeCount reaches
            // 0. If fewer levels are older than two days, the map stays above 1000 entries.
            HGameC.playerSave.getHData().levelInfoMap.forEach((level, levelInfo) =>
            {
                if (removeCount > 0 && now - levelInfo.passTimeStamp > dayTime)
                {
                    removeList.add(level);
                    removeCount--;
                }
            });

            // The keys are removed only after forEach finishes, so the map is not changed while it
            // is being iterated.
            for (int i = 0; i < removeList.Count; i++)
            {
                HGameC.playerSave.getHData().levelInfoMap.remove(removeList[i]);
            }
        }
    }
}
