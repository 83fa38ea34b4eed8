/*
 * Saves an in-progress Klondike game as JSON in player save storage and decides later whether the
 * game may be resumed. CheckNeedRestore runs the gating checks in order: the feature switch,
 * whether activity 57 can be joined, the daily count against its limit, and whether saved data
 * exists and has not expired. If they pass it arms _canRestore; otherwise it deletes the save.
 * RestoreGame then queues the opening of the inner UI through a scene switch action and sets
 * IsRestoring, after which RestoreManager applies the cached memento to a KlondikeManager once and
 * raises the daily count. RecordOperate overwrites the save after each operation, and
 * ClearDailyTriggerTimeLimit sets the count back to zero.
 */
using System;
using Newtonsoft.Json;
using ShineEngine;

namespace Klondike;

public class KlondikeRestoreControl : Singleton<KlondikeRestoreControl>
{
    /// <summary>
    /// Save key under which the serialized memento is stored as one JSON string.
    /// </summary>
    private const string RestoreSaveKey = "KlondikeRestoreSaveKey";
    /// <summary>
    /// Save key for the number of successful restores, stored as a string and read back as a
    /// number.
    /// </summary>
    private const string RestoreTimeLimitKey = "KlondikeRestoreTimeLimitKey";
    
    private const bool IsTest = false;

    /// <summary>
    /// 标记是否需要恢复
    /// </summary>
    public bool IsRestoring = false;
    
    /// <summary>
    /// 标记是否应该执行恢复玩法操作
    /// </summary>
    private bool _canRestore;
    
    //JSON序列化配置
    private JsonSerializerSettings _jsonSetting;
    
    //当前游戏中的数据
    private KlondikeRestoreMemento _memento;

    private void TestLog(string message, Action callback = null)
    {
        Ctrl.log("纸牌接龙恢复--" + message);
    }
    
    private void TestMementoLog(string message, Action callback = null)
    {
        Ctrl.localLog("纸牌接龙恢复数据--" + message);
    }
    
    /// <summary>
    /// 恢复玩法
    /// </summary>
    public bool RestoreGame()
    {
        // 界面层判断是否满足当前UI可恢复游戏触发条件
        if (!_canRestore)
        {
            // A refusal leaves IsRestoring untouched, so RestoreManager stays blocked.
            return false;
        }

        // Set before the UI work is queued, because RestoreManager does nothing unless this flag
        // is true.
        IsRestoring = true;
        //确保UI操作在正确的流程中，以免造成UI异常
        HGameC.player.hscene.addSwitchAction(
            () =>
            {
                HGameUI.klondikeInner.Open();
            },
            () =>
            {
                // The second delegate returns true only when the inner Klondike UI is not already
                // showing and the outer game UI reports IsMoveStateInner.
                return ! HGameUI.klondikeInner.isShow && HGameUI.gameOuter.IsMoveStateInner();
            },
            false
            );
        // 没触发恢复玩法之前记录的数据不再具有恢复能力
        _canRestore = false;
        // True only means the open action was queued; the board itself is restored later by
        // RestoreManager.
        return true;
    }

    /// <summary>
    /// 恢复Manager
    /// </summary>
    /// <param name="manager">游戏用Manager</param>
    /// <param name="score">需要恢复的积分</param>
    /// <returns></returns>
    public bool RestoreManager(KlondikeManager manager, out int score)
    {
        score = 0;
        // IsRestoring is cleared before manager.Restore runs, so each RestoreGame allows one
        // attempt, and a failed restore is not retried.
        if(! IsRestoring || _memento == null) return false;
        IsRestoring = false;
        
        // Score is written out even when the restore below fails, so callers should check the
        // return value first.
        score = _memento.Score;
        if (! manager.Restore(_memento))
        {
            return false;
        }

        //如果恢复成功，记录一次触发次数
        int curCount = HGameC.playerSave.getStringNum(RestoreTimeLimitKey);
        curCount++;
        HGameC.playerSave.setString(RestoreTimeLimitKey, curCount.ToString());
        return true;
    }

    #region 界面交互

    /// <summary>
    /// 检查是否需要进行恢复操作
    /// </summary>
    public void CheckNeedRestore()
    {
        bool canRestore = CheckCanRestore();
        TestLog("开始检测是否需要纸牌接龙恢复" + canRestore, null);
        if (canRestore)
        {
            _canRestore = true;
        }
        else
        {
            _canRestore = false;
            // When any condition fails, the stored save is deleted so it cannot be resumed later.
            ClearMemento();
        }
    }

    /// <summary>
    /// 清空存档（一般是玩法结束之后执行，不让玩家利用节点的切换恢复游戏）
    /// </summary>
    public void ClearMemento()
    {
        HGameC.playerSave.removeString(RestoreSaveKey);
    }
    
    /// <summary>
    /// 是否可以有恢复触发条件
    /// </summary>
    /// <returns></returns>
    private bool CheckCanRestore()
    {
        // The cheap checks come first, and the save is only read and deserialized after the
        // switch, activity and daily-limit checks pass.
        if(!GGlobal.klondikeRestoreIsOpen) return false;
        // 当前是否可参加活动
        if (!HGameC.player.hactivity.checkCanJoinActivityForG(57)) return false;
        // 当前玩法是否满足触发玩法恢复条件
        if (!CheckDailyTriggerTimeLimit()) return false;
        // 当前关卡是否有可恢复数据
        string str = HGameC.playerSave.getString(RestoreSaveKey);
        if(string.IsNullOrEmpty(str)) return false;
        // Malformed JSON makes JsonConvert throw, and the exception is not caught here.
        KlondikeRestoreMemento memento = JsonConvert.DeserializeObject<KlondikeRestoreMemento>(str);
        if(memento == null) return false;
        // The memento is cached before the expiry check, so _memento is set even when the data
        // turns out to be expired.
        _memento = memento;
        TestLog(memento.ToString(), null);
        // 是否满足有效时长条件
        long curTimeStamp = DateControl.getTimeMillis();
        // The configured effective time is multiplied by TimeUtils.minuteTime. With a value of 30,
        // the save stays valid while TimeStamp + 30 * minuteTime is not less than now, so equality
        // still counts as valid.
        long limitDuration = GGlobal.klondikeRestoreEffectiveTime * TimeUtils.minuteTime;
        if (memento.TimeStamp + limitDuration < curTimeStamp)
        {
            Ctrl.warnLog("纸牌接龙恢复，关卡数据失效；当前时间：" + curTimeStamp + ", 记录时间：" + memento.TimeStamp);
            return false;
        }
        return true;
    }

    /// <summary>
    /// 检查当日触发上限
    /// </summary>
    /// <returns>如果可以恢复返回true</returns>
    private bool CheckDailyTriggerTimeLimit()
    {
        // 读表项
        int timeLimit = GGlobal.klondikeRestoreTimeLimit;
        // UTC0点到现在的次数
        int curCount = HGameC.playerSave.getStringNum(RestoreTimeLimitKey);
        TestLog($"检查每日次数：curCount{curCount}， timeLimit{timeLimit}");
        // The comparison is strict: a limit of 0 disables restoring entirely, and a count equal to
        // the limit also blocks it.
        return curCount < timeLimit;
    }

    public void ClearDailyTriggerTimeLimit()
    {
        TestLog("清除每日次数");
        HGameC.playerSave.setString(RestoreTimeLimitKey, "0");
    }
    
    /// <summary>
    /// 获取Json序列化参数
    /// </summary>
    /// <returns>序列化参数</returns>
    private JsonSerializerSettings GetJsonSetting()
    {
        // The settings are built on the first call and reused by every later serialization.
        if (_jsonSetting != null)
        {
            return _jsonSetting;
        }
        // 默认值不序列化
        // 空值不序列化
        JsonSerializerSettings setting = new JsonSerializerSettings
        {
            DefaultValueHandling = DefaultValueHandling.Ignore, 
            NullValueHandling = NullValueHandling.Ignore
        };
        _jsonSetting = setting;
        return setting;
    }

    /// <summary>
    /// 记录玩家操作数据
    /// </summary>
    /// <param name="memento">当前玩家玩法数据</param>
    public void RecordOperate(KlondikeRestoreMemento memento)
    {
        // Each call replaces both the cached memento and the stored string, so only the latest
        // operation survives.
        _memento = memento;
        string str = JsonConvert.SerializeObject(_memento, GetJsonSetting());
        TestMementoLog(str);
        HGameC.playerSave.setString(RestoreSaveKey, str);
    }
    #endregion
}
