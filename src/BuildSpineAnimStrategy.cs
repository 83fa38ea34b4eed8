/*
 * Plays a named Spine animation on every SkeletonAnimation under the Init target. An optional
 * BuildItemSpineTab on a skeleton can replace the name through its "UnLock" entry and choose
 * looping. Completion does not come from Spine events. A single timeout set to the longest
 * animation found, at least one second, calls Complete. GetAnimationTime measures a similar
 * maximum for display, using each tab's unLockSpineName.
 */
using System;
using DG.Tweening;
using ShineEngine;
using Spine.Unity;
using UnityEngine;

public class BuildSpineAnimStrategy : IBuildAnim
{
    private SkeletonAnimation[] animator;
    private string anim;
    private int timeIndex = -1;
    private Action callback;
    public void Init(GameObject obj, string animPath, string anim)
    {

        if (obj == null)
        {
            // Returning early leaves animator null, because Clear nulls it before an instance is
            // pooled. Play then completes immediately.
            Debug.LogError("城建播放动画时存在空对象,"+ animPath);
            return;
        }
        //需要保证路径下的spine被加载出来
        animator = obj.GetComponentsInChildren<SkeletonAnimation>();
        this.anim = anim;
    }

    public int GetBuildAnimType()
    {
        return BuildAnimConst.PlaySpine;
    }

    public void Play(Action callback = null)
    {
        this.callback = callback;
        // Starting at 1 sets a one-second floor. Clips of 0.4 s and 0.7 s still wait 1000 ms,
        // while a 2.5 s clip waits 2500 ms.
        float maxDuration = 1f;

        if (animator == null)
        {
            Complete();
            return;
        }
        for (int i = 0; i < animator.Length; i++)
        {
            if (animator[i].skeleton != null && animator[i].skeleton.Data != null)
            {
                bool loop = false;
                string playAnim = anim;
                BuildItemSpineTab spineTab = animator[i].GetComponent<BuildItemSpineTab>();
                if (spineTab != null)
                {
                    string tabAnim = string.Empty;
                    // The tab may supply a different animation name and the loop flag. An empty
                    // result keeps the requested name and loop stays false.
                    spineTab.GetSpineNameByKey("UnLock", playAnim, out tabAnim, out loop);
                    if (!string.IsNullOrEmpty(tabAnim))
                    {
                        playAnim = tabAnim;
                    }
                }
                Spine.Animation animation = animator[i].skeleton.Data.FindAnimation(playAnim);
                if (animation != null)
                {
                    maxDuration = Mathf.Max(animation.Duration, maxDuration);
                    animator[i].AnimationState.SetAnimation(0, playAnim, loop);
                }
            }
        }
        if (maxDuration > 0)
        {
            timeIndex = TimeDriver.instance.setTimeOut(Complete, (int)(maxDuration * (1000)));
        }
    }

    void OnComplete(Spine.TrackEntry trackEntry)
    {
        Complete();
    }

    public void Complete()
    {
        if (callback != null)
            callback();
    }

    public void Interrpt(bool needComplete = true)
    {
        ClearAction();
        if (needComplete)
            Complete();
    }

    private void ClearAction()
    {
        // Dropping the skeleton array means a Play after Interrpt or Clear completes at once until
        // Init runs again.
        animator = null;
        if (timeIndex > 0)
        {
            TimeDriver.instance.clearTimeOut(timeIndex);
        }
        timeIndex = -1;
    }
    public void Clear()
    {
        ClearAction();
    }

    //获取动画时间
    public static int GetAnimationTime(GameObject obj)
    {
        SkeletonAnimation[] animator = obj.GetComponentsInChildren<SkeletonAnimation>();
        float maxDuration = 0;
        // Starts empty and is only overwritten by a tab. A skeleton without a tab reuses the name
        // from an earlier skeleton.
        string unLocledName = string.Empty;
        for (int i = 0; i < animator.Length; i++)
        {
            if (animator[i].skeleton != null && animator[i].skeleton.Data != null)
            {
                BuildItemSpineTab spineTab = animator[i].GetComponent<BuildItemSpineTab>();
                if (spineTab != null)
                {
                    
                    unLocledName = spineTab.unLockSpineName; 
                }
                Spine.Animation animation = animator[i].skeleton.Data.FindAnimation(unLocledName);
                if (animation != null)
                {
                    maxDuration = Mathf.Max(animation.Duration, maxDuration);
                }
            }
        }
        // Converts seconds to milliseconds. The result is 0 when no skeleton has the animation.
        return (int)(maxDuration * (1000));
    }
}
