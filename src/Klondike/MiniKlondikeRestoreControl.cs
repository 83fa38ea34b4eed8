/*
 * Saves and resumes the mini Klondike game under its own save key, using the same memento and JSON
 * settings approach as KlondikeRestoreControl but without its feature switch, daily limit, expiry
 * window or restore flags. The caller passes the activity id to CheckCanRestore, which loads and
 * caches the memento. RestoreManager applies the cached memento for as long as it stays cached,
 * and RecordOperate overwrites both the cache and the save.
 */
using System;
using Newtonsoft.Json;
using ShineEngine;

namespace Klondike;

public class MiniKlondikeRestoreControl: Singleton<MiniKlondikeRestoreControl>
{
    private const string RestoreSaveKey = "MiniKlondikeRestoreSaveKey";
    
    //JSON序列化配置
    private JsonSerializerSettings _jsonSetting;
    
    //当前游戏中的数据
    private KlondikeRestoreMemento _memento;

    private void TestLog(string message, Action callback = null)
    {
        Ctrl.log("纸牌接龙小游戏恢复--" + message);
    }
    
    private void TestMementoLog(string message, Action callback = null)
    {
        Ctrl.localLog("纸牌接龙小游戏恢复数据--" + message);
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
        // There is no one-shot flag, so every call while a memento is cached reapplies the same
        // snapshot; score is set even if the restore fails.
        if(_memento == null) return false;
        score = _memento.Score;
        if (! manager.Restore(_memento))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 清空存档（一般是玩法结束之后执行，不让玩家利用节点的切换恢复游戏）
    /// </summary>
    public void ClearMemento()
    {
        // Only the stored string is removed; a memento already cached in _memento stays usable by
        // RestoreManager.
        HGameC.playerSave.removeString(RestoreSaveKey);
    }
    
    /// <summary>
    /// 是否可以有恢复触发条件
    /// </summary>
    /// <returns></returns>
    public bool CheckCanRestore(int activityId)
    {
        // 当前是否可参加活动
        if (!HGameC.player.hactivity.checkCanJoinActivityForG(activityId)) return false;
        // 当前关卡是否有可恢复数据
        string str = HGameC.playerSave.getString(RestoreSaveKey);
        if (string.IsNullOrEmpty(str)) return false;
        KlondikeRestoreMemento memento = JsonConvert.DeserializeObject<KlondikeRestoreMemento>(str);
        if(memento == null) return false;
        // The memento is cached only after it deserializes to a non-null object. Malformed JSON
        // makes JsonConvert throw, and the exception is not caught here.
        _memento = memento;
        TestLog(memento.ToString());
        return true;
    }
    
    /// <summary>
    /// 获取Json序列化参数
    /// </summary>
    /// <returns>序列化参数</returns>
    private JsonSerializerSettings GetJsonSetting()
    {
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
        _memento = memento;
        string str = JsonConvert.SerializeObject(_memento, GetJsonSetting());
        TestMementoLog(str);
        HGameC.playerSave.setString(RestoreSaveKey, str);
    }
}
