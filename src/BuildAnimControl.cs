/*
 * Runs building animations through IBuildAnim strategies and pools the instances by type code.
 * Play and PlayClear take an instance from the pool or from BuildAnimFactory, Init it on a target
 * and register it in currentAnim under a rising index. They then start it, and the caller can use
 * that index later with Play(int) or Interrpt. When autoDestroy is set, the completion callback
 * runs the caller's callback, unregisters the index and returns the instance to the pool. Clear
 * empties both the pool and the registry and restarts indices at zero.
 */
using System;
using System.Collections.Generic;
using ShineEngine;
using UnityEngine;

public class BuildAnimControl : Singleton<BuildAnimControl>
{
    //池中最大数量 超过坐标灰尘还在 会导致动画错误
    private int maxPoolSize = 8;
    //对象池 区分类型进行保存Dictionary<类型,Queue<对应的实例>>
    private Dictionary<int, Queue<IBuildAnim>> buildAnimPool = new Dictionary<int, Queue<IBuildAnim>>(BuildAnimConst.BuildItemExhibition - 1);
    //key : 动画索引 val:实例化的动画对象
    private Dictionary<int, IBuildAnim> currentAnim= new Dictionary<int, IBuildAnim>();
    //下一个动画索引
    private int nextAnimIndex = 0;
    //获取实例 先从对象池中getted 对象池中没有就创建
    private IBuildAnim GetBuildAnim(int animType)
    {
        // Reuses a queued instance of the type when there is one and otherwise builds a new one.
        // The result is null when BuildAnimFactory has no strategy for the code.
        IBuildAnim buildAnim = null;
        if (buildAnimPool.ContainsKey(animType))
        {
            if (buildAnimPool[animType].Count > 0)
            {
                buildAnim = buildAnimPool[animType].Dequeue();
            }
            else
            {
                buildAnim = BuildAnimFactory.Get(animType);
            }
        }
        else
        {
            buildAnim = BuildAnimFactory.Get(animType);
        }
        return buildAnim;
    }
    //释放动画实例
    private void ReleaseBuildAnim(IBuildAnim buildAnim)
    {
        //清除动画状态 避免没有播放完直接返回 状态未清除
        int animType = buildAnim.GetBuildAnimType();
        buildAnim.Clear();
        if (buildAnimPool.ContainsKey(animType))
        {
            // Once a type's queue holds maxPoolSize instances (8), any further released instance
            // is dropped instead of queued.
            if(buildAnimPool[animType].Count >= maxPoolSize)
            {
                return;
            }
            buildAnimPool[animType].Enqueue(buildAnim);
        }
        else
        {
            Queue<IBuildAnim> queue = new Queue<IBuildAnim>();
            queue.Enqueue(buildAnim);
            buildAnimPool.Add(animType, queue);
        }
    }

    public void Clear()
    {
        buildAnimPool.Clear();
        currentAnim.Clear();
        nextAnimIndex = 0;
    }

    //移除已释放实例的索引
    private void RemoveAnimIndex(int index, IBuildAnim buildAnim)
    {
        IBuildAnim current;
        // Clear resets indices to 0. Removing only when the stored instance matches stops a late
        // callback from an animation started before Clear from deleting a newer animation under
        // the same index.
        if (currentAnim.TryGetValue(index, out current) && current == buildAnim)
        {
            currentAnim.Remove(index);
        }
    }

    /// <summary>
    /// 自定义初始化地图物品动画
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="animType"></param>
    /// <param name="animPath">动画名称</param>
    /// 待播放动画对象
    /// <param name="autoDestroy">是否自动销毁动画实例</param>
    /// <param name="callback"></param>
    public int PlayClear(BuildItemEntity entity, int animType, string animPath, string animName,bool autoDestroy = true, Action callback = null)
    {
        IBuildAnim buildAnim = GetBuildAnim(animType);

        if (buildAnim == null)
        {
            // With no strategy, the entity's own clear animation still runs and gets the callback
            // directly. -1 means there is no index to control.
            entity.PlayClearAnim(callback);
            return -1;
        }
        buildAnim.Init(entity.gameObject, animPath,animName);
        // The index equals the number of animations started so far, e.g. the third gets 2. Entries
        // are removed when an auto-destroyed instance is released or by Clear; indices stay
        // unique until Clear.
        int index = nextAnimIndex++;
        currentAnim.Add(index, buildAnim);
        // The strategy starts only after the entity's clear animation calls back. The caller's
        // callback runs before the instance is released.
        entity.PlayClearAnim(
            ()=> {
                buildAnim.Play(() => {
                    callback?.Invoke();
                    if (autoDestroy)
                    {
                        //销毁动画实例
                        RemoveAnimIndex(index, buildAnim);
                        ReleaseBuildAnim(buildAnim);
                    }
                });
            }
            );
        return index;
    }

    /// <summary>
    /// 自定义初始化地图物品动画
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="animType"></param>
    /// <param name="animPath">动画名称</param>
    /// 待播放动画对象
    /// <param name="animName">动画名称</param>
    /// 待播放动画对象
    /// <param name="autoDestroy"></param>
    /// <param name="callback"></param>
    public int Play(GameObject obj, int animType, string animPath, string animName, bool autoDestroy = true, Action callback = null)
    {
        IBuildAnim buildAnim = GetBuildAnim(animType);

        if (buildAnim == null)
        {
            if (callback != null)
            {
                callback();
            }
            return -1;
        }
        buildAnim.Init(obj, animPath, animName);
        int index = nextAnimIndex++;
        currentAnim.Add(index, buildAnim);
        // With autoDestroy false, the instance stays registered and out of the pool until Clear,
        // so the caller can drive it through the returned index.
        buildAnim.Play(() => {
            if(callback != null)
            {
                callback();
            }
            //销毁动画实例
            if (autoDestroy)
            {
                RemoveAnimIndex(index, buildAnim);
                ReleaseBuildAnim(buildAnim);
            }
        });
        return index;
    }
    //播放动画
    public int Play(GameObject obj, int aminId,  bool autoDetory = true, Action callback = null)
    {
        // Takes type, path and name from the GBuildingAnimConfig entry for the id. An unknown id
        // calls back at once and returns -1.
        GBuildingAnimConfig config = GBuildingAnimConfig.getG(aminId);
        if (config == null)
        {
            if (callback != null)
            {
                callback();
            }
            return -1;
        }
        return Play(obj, config.animType, config.animPath, config.animName, autoDetory, callback);
    }
    //播放动画
    public void Play(int animIndex)
    {
        if (currentAnim.ContainsKey(animIndex))
        {
            // Replays with no callback. Each shown strategy stores the Play argument, so this run
            // replaces the earlier completion callback and any auto-release tied to it.
            currentAnim[animIndex].Play();
        }
        else
        {
            UnityEngine.Debug.LogError("buildAnim index not exist : " + animIndex);
        }
    }
    /// <summary>
    /// 打断动画
    /// </summary>
    /// <param name="animIndex">动画Index</param>
    /// <param name="complete">完成回调true表示执行回调false不执行</param>
    public void Interrpt(int animIndex,bool complete = true)
    {
        if (currentAnim.ContainsKey(animIndex))
        {
            // With complete true, the click, scale and spine strategies call their callback, which
            // also releases auto-destroyed instances. The exhibition and garbage-clear strategies
            // ignore interrupts.
            currentAnim[animIndex].Interrpt(complete);
        }
        else
        {
            UnityEngine.Debug.LogError("buildAnim index not exist : " + animIndex);
        }
    }

    ///计算动画时间用于显示
    public int GetAnimationTime(GameObject obj, int aminId)
    {
        GBuildingAnimConfig config = GBuildingAnimConfig.getG(aminId);
        if (config == null)
        {
            return 0;
        }
        // Returns milliseconds for display. BuildScale is a fixed 500, PlaySpine is measured from
        // the object's skeletons, and any other type or an unknown id gives 0.
        switch (config.animType)
        {
            case BuildAnimConst.BuildScale:
                return 500;
            case BuildAnimConst.PlaySpine:
                return BuildSpineAnimStrategy.GetAnimationTime(obj);
        }
        return 0;
    }
}
