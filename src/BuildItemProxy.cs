/*
 * Handles player interaction and visual effects on single build items. Click plays the item's
 * click animation and may start a random hero behavior for the chosen slot, while a long press
 * leads to a skin purchase window through the outer game UI. ChangeSpriteState runs at most one
 * looping brightness pulse per entity, stored in itemEffectTweenerDic until stopped or cleared by
 * ClearItemEffectTweener. The remaining methods play Spine animations or queue a single build
 * action on an entity.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ShineEngine;
using Spine;
using Spine.Unity;
using TriPeaks.UI;
using UnityEngine;

/// <summary>
/// 建筑道具逻辑处理
/// </summary>
public class BuildItemProxy : Singleton<BuildItemProxy>
{
    /// <summary>
    /// Entity last passed to Click or StartLongTap; Clear drops the reference.
    /// </summary>
    private BuildItemEntity m_itemEntity;

    /// <summary>
    /// 清除 泛型 开销有点大
    /// </summary>
    public void Clear()
    {
        m_itemEntity = null;
    }
    
    /// <summary>
    /// 设置点击的道具
    /// </summary>
    /// <param name="itemEntity"></param>
    public void SetBuildItem(BuildItemEntity itemEntity)
    {
        m_itemEntity = itemEntity;
    }

    /// <summary>
    /// 播放点击建筑进行的操作 (如果当前播放的表现不是新子弹道具底部挂载播放表现的规则的 下面方法就不可用)
    /// </summary>
    /// <param name="colliderObj">模型挂载碰撞器</param>
    /// <param name="sibIndex">游戏动作槽</param>
    public void Click(BuildItemEntity itemEntity,GameObject colliderObj,int sibIndex,Action callback)
    {
        SetBuildItem(itemEntity);
        var config = itemEntity.buildingItemConfig;
        Singleton<BuildAnimControl>.Instance.Play(colliderObj,config.clickAnimId, true, callback);
        // interactiveAnim is indexed as [slot][choice], each choice read as [npc id, behavior id].
        // Example: sibIndex 1 with behaviors[1] holding {4,2} and {9,5} picks one at random, say
        // {9,5}, and hero 9 plays behavior 5.
        var behaviors = config.interactiveAnim;
        if (behaviors.Length == 0)
        {
            return;
        }
        if (sibIndex < 0)
        {
            // A negative slot falls back to slot 0. A slot past the end or with no choices ends
            // the click after the animation has started.
            sibIndex = 0;
        }
        if (sibIndex < 0 || sibIndex >= behaviors.Length || behaviors[sibIndex].Length == 0)
        {
            return;
        }
        int[][] availableBehaviors = behaviors[sibIndex];
        int index = UnityEngine.Random.Range(0, availableBehaviors.Length);
        // Choices of any other length are ignored, and only NPCs that are heroes play the
        // behavior.
        if (availableBehaviors[index].Length == 2)
        {
            CharaterEntity npc = Singleton<CharaterControl>.Instance.GetNpcEntityById(availableBehaviors[index][0]);
            if (npc == null)
            {
                return;
            }

            if (!(npc is HeroEnity))
            {
                return;
            }
            
            (npc as HeroEnity).PlayBuildItemBehavior(itemEntity.RoomId, config.id, sibIndex, availableBehaviors[index][1]);
        }
    }
    
    /// <summary>
    /// Timer handle that StartLongTap and EndLongTap clear when it is positive.
    /// </summary>
    private int loadingTimeIndex = -1;

    /// <summary>
    /// 长按道具
    /// </summary>
    /// <param name="itemEntity"></param>
    public void StartLongTap(BuildItemEntity itemEntity)
    {
        SetBuildItem(itemEntity);
        if (loadingTimeIndex > 0)
        {
            TimeDriver.instance.clearTimeOut(loadingTimeIndex);
        }
            // The purchase window opens from the callback passed to OnBuildingDown, not here.
            // Inside a DLC, the DLC skin window gets the current DLC build id where the normal
            // window gets the item's room.
            HGameUI.gameOuter.OnBuildingDown(() =>
            {
                HGameUI.sceneTips.StartTask();
                if (Singleton<DlcControl>.Instance.isInDlc)
                {
                    HGameUI.dlcBuySkin.Open(false, -1, Singleton<DlcControl>.Instance.currentDlcBuildConfig.buildId,
                        itemEntity.buildingItemConfig.itemIndex, itemEntity.buildingItemConfig.id); 
                }
                else
                {
                    PlayerUtil.skinSource = 1;
                    HGameUI.buySkin.Open(false, -1,  itemEntity.buildingItemConfig.roomId,
                        itemEntity.buildingItemConfig.itemIndex,itemEntity.buildingItemConfig.id);  
                }
            });
    }

    /// <summary>
    /// 结束长按道具
    /// </summary>
    /// <param name="itemEntity"></param>
    public void EndLongTap(BuildItemEntity itemEntity)
    {
        if (loadingTimeIndex > 0)
        {
            TimeDriver.instance.clearTimeOut(loadingTimeIndex);
            loadingTimeIndex = -1;
        }
        HGameUI.gameOuter.OnBuildingUp();
    }
    

    /// <summary>
    /// 清除垃圾表现
    /// </summary>
    /// <param name="itemEntity"></param>
    /// <param name="callback"></param>
    public void ClearGarbage(BuildItemEntity itemEntity,Action callback)
    {
        Singleton<BuildAnimControl>.Instance.PlayClear(itemEntity, 3, string.Empty, string.Empty, true, callback);
    }

    /// <summary>
    /// One looping brightness tween per entity; the presence of a key is what stops a second pulse
    /// from starting.
    /// </summary>
    private Dictionary<BuildItemEntity, Tweener> itemEffectTweenerDic = new Dictionary<BuildItemEntity, Tweener>();
    

    /// <summary>
    /// 设置建筑道具的状态
    /// </summary>
    /// <param name="itemEntity"></param>
    /// <param name="isChoose"></param>
    public void ChangeSpriteState(BuildItemEntity itemEntity, bool isChoose)
    {
        // Without a transform nothing changes, so deselecting an unloaded entity leaves its tween
        // registered until ClearItemEffectTweener.
        if (itemEntity.transform == null)
        {
            return;
        }

        if (isChoose)
        {
            if (itemEffectTweenerDic.ContainsKey(itemEntity))
            {
                return;
            }
            // The tween moves the local value from 0.9 to 1.1 over 1.5 s and back, endlessly,
            // applying it as brightness on each update.
            float value = 0.9f;
            var tweener = DOTween.To(() => value, x => value = x, 
                1.1f, 1.5f).SetLoops(-1, LoopType.Yoyo).OnUpdate(() =>
            {
                // If the entity loses its transform, the tween kills itself, but its dictionary
                // entry stays.
                if (itemEntity == null || itemEntity.transform == null)
                {
                    if (itemEffectTweenerDic.ContainsKey(itemEntity))
                    {
                        itemEffectTweenerDic[itemEntity].Kill(false);
                    }
                    return;
                }
                itemEntity.SetBrightness(value);
            });
            itemEffectTweenerDic.Add(itemEntity, tweener);
        }
        else
        {
            if (itemEffectTweenerDic.ContainsKey(itemEntity))
            {
                var tweener = itemEffectTweenerDic[itemEntity];
                if (tweener != null)
                {
                    tweener.Kill(false);
                }
                // Deselecting resets brightness to 1 only for entities that had a tween.
                itemEntity.SetBrightness(1f);
                itemEffectTweenerDic.Remove(itemEntity);
            }

        }
    }


    /// <summary>
    /// Kills every tween without resetting brightness, then empties the dictionary.
    /// </summary>
    public void ClearItemEffectTweener()
    {
        foreach (var kv in itemEffectTweenerDic)
        {
            kv.Value.Kill(false);
        }
        itemEffectTweenerDic.Clear();
    }

    

    /// <summary>
    /// 建筑spine道具播放初始化数据中的动画
    /// </summary>
    /// <param name="itemEntity"></param>
    public void SetBuildSpineAnim(BuildItemEntity itemEntity)
    {
        // Reads the item's saved Spine animation name from the building init data and sets it on
        // track 0 without looping. It returns when there is no record, no name or no
        // SkeletonAnimation.
        var data = (BuildingInitDataBuildItemData) Singleton<BuildingInitDataController>.Instance.GetBuildingInitDataByType(4);
        var status = data.GetData(itemEntity.buildingItemConfig.id);
        if (status == null || String.IsNullOrEmpty(status.spineAnimName))
        {
            return;
        }

        var spine = itemEntity.gameObject.GetComponentInChildren<SkeletonAnimation>();
        if (spine == null)
        {
            return;
        }

        spine.AnimationState.SetAnimation(0, status.spineAnimName, false);
    }

    /// <summary>
    /// Plays the animation mapped to spineNameMarker on every BuildItemSpineTab under the item, and
    /// calls callback once the summed durations have passed. Example: tabs with 1.5 s and 0.5 s
    /// animations start together, and the callback fires after 2000 ms. With no gameObject or no
    /// matching animation, the callback runs at once.
    /// </summary>
    public void PlayBuildSpineAnim(BuildItemEntity itemEntity, string spineNameMarker, Action callback)
    {
        var time = 0f;
        if (itemEntity.gameObject == null)
        {
            callback?.Invoke();
            return;
        }
        var spineTabs = itemEntity.gameObject.GetComponentsInChildren<BuildItemSpineTab>();
        foreach (var spineTab in spineTabs)
        {
            var spine = spineTab.GetComponent<SkeletonAnimation>();
            if(spine == null || spine == null || spine.Skeleton == null)
                continue;
            string spineName = string.Empty;
            bool loop = false;
            spineTab.GetSpineNameByKey("BuildTaskAction", spineNameMarker, out spineName, out loop);
            var animation = spine.AnimationState.Data.SkeletonData.FindAnimation(spineName);
            if (animation != null)
            {
                time += animation.Duration;
                spine.AnimationState.SetAnimation(0, spineName, loop);
            }
        }
        if (time <= 0f)
        {
            callback?.Invoke();
            return;
        }
        TimeDriver.instance.setTimeOut(() =>
        {
            callback?.Invoke();
        }, (int)(time*1000));
    }
    
    /// <summary>
    /// Replaces any queued actions with buildAction and its params, then executes it.
    /// </summary>
    public void PlayBuildItemAction(BuildItemEntity entity,BuildAction buildAction, params object[] param)
    {
        entity.ClearBuildAction();
        entity.AddBuildAction(buildAction, param);
        entity.ExcuteBuildAction();
    }
}
