/*
 * Presents function-building level-ups and reward drops through player events instead of scene
 * work, with the same public methods as the hall controller. PlayBuildingLevelUpAnim still paces
 * per-building callbacks three seconds apart under the IsPlay guard, while StartBuildingLevelUp,
 * RefreshDownTime and ShowBoxReward dispatch PlayerEvent values for listeners to handle.
 */
using System;
using DG.Tweening;
using ShineEngine;
using src.game.ui;
using TriPeaks.Core;
using Tripeaks.Data;
using Tripeaks.UI;
using Tripeaks.Utils;
using UnityEngine;

/// <summary>
/// 功能性建筑水晶控制
/// </summary>
public class FunctionBuildingLteController : Singleton<FunctionBuildingLteController>
{
    public bool IsPlay;
    private readonly IntIntMap _countDownIndexDic = new IntIntMap();

    private HPlayer hme
    {
        get
        {
            return HGameC.player;
        }
    }


    /// <summary>
    /// 播放功能性建筑升级动画
    /// </summary>
    /// <param name="list"></param>
    /// <param name="callbackItem"></param> 播放某一项升级动画回调
    /// <param name="callbackAll"></param> 播放所有项升级动画回调
    public void PlayBuildingLevelUpAnim(SList<FunctionBuildingLevelUPOneData> list, Action<int, int> callbackItem, Action callbackAll)
    {
        if (list.isEmpty() || IsPlay)
        {
            return;
        }

        //动画升序
        if (list.Count > 1)
        {
            list.sort((x, y) => x.id.CompareTo(y.id));
        }
        IsPlay = true;
        Sequence sequence = DOTween.Sequence();
        foreach (var oneAnimData in list)
        {
            sequence.AppendCallback(()=> { PlayRewardAim(oneAnimData,callbackItem); });
            sequence.AppendInterval(3f);
        }
        sequence.OnComplete(() =>
        {
            IsPlay = false;
            callbackAll?.Invoke();
        });
        // Dispatched as soon as the sequence is built, without waiting for its entries or
        // OnComplete; an empty list or a running sequence returns before reaching this.
        hme.dispatch(PlayerEvent.FUNCTION_BUILDING_FIRST_LVUP_FINISH);
    }

    /// <summary>
    /// 播放水晶动画
    /// </summary>
    /// <param name="data"></param>
    /// <param name="callback"></param>
    private void PlayRewardAim(FunctionBuildingLevelUPOneData data, Action<int, int> callback)
    {
        // Every entry reaches the item callback, with no config or entity check.
        callback?.Invoke(data.id,data.level);
    }

    /// <summary>
    /// 功能性建筑升级 逻辑处理
    /// 1. 增加功能性建筑解锁进度
    /// 2. 解锁后进行表现
    /// </summary>
    public void StartBuildingLevelUp(RoomEntity roomEntity, int lastItemId, int groupId, int level)
    {
        // All parameters are ignored; only the event is dispatched.
        hme.dispatch(PlayerEvent.BUILDING_FUNCTION_NEW_ITEM_MODEL_SHOW);
    }
     
    /// <summary>
    /// 刷新功能性水晶领取CD
    /// </summary>
    public void RefreshDownTime(FunctionBuildingLevelUPOneData oneData)
    {
        int levelId = oneData.id;
        GFunctionBuildingLevelUPConfig config = GFunctionBuildingLevelUPConfig.getG(oneData.id, oneData.level);
        if (config.heritageCD > 0)
        {
            return;
        }
        
        // Same cooldown formula as the hall controller; a positive remainder schedules one timer
        // per group, replacing any earlier one.
        long r = (oneData.cdStartTime + config.rewardItemCD * 1000) - DateControl.getCurrentTimeMillis();
        if (r > 0)
        {
            if (_countDownIndexDic.contains(levelId))
            {
                TimeDriver.instance.clearTimeOut(_countDownIndexDic.get(levelId));
            }
            int index = TimeDriver.instance.setTimeOut(() =>
            {
                TimeDriver.instance.clearTimeOut(_countDownIndexDic.get(levelId));
                // Expiry dispatches the event whatever the current scene or DLC state.
                hme.dispatch(PlayerEvent.BUILDING_FUNCTION_NEW_ITEM_MODEL_SHOW);
            }, (int)r);
            _countDownIndexDic.put(oneData.id, index);
        }
    }

    public void ClearDownTime()
    {
        _countDownIndexDic.forEachS((id, timeIndex) =>
        {
            TimeDriver.instance.clearTimeOut(timeIndex);
        });
        _countDownIndexDic.clear();
    }
    
    #region 功能性建筑实用水晶开箱动画
    
    /// <summary>
    /// 弹出建筑奖励掉落动画
    /// </summary>
    /// <param name="buildingIds">建筑ID列表</param>
    /// <param name="items">奖励列表</param>
    public void ShowBoxReward(SList<int> buildingIds, SList<ItemData> items)
    { 
        // 在冒险界面展示
        hme.dispatch(PlayerEvent.PLAY_FUNCTION_BUILDING_END_ANIM, items);
    }
    
    #endregion
}
