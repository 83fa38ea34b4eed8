/*
 * Plays a decorate item's configured click animation on the first SkeletonAnimation under the
 * item, looked up on first Play. An animation name missing from the skeleton data is logged as an
 * error. When animTime is positive, the click animation loops and a timer returns the skeleton to
 * idle after animTime seconds. Otherwise it plays once and IsPlaying stays set until Stop. Stop
 * returns to idle at once; Clear drops the cached skeleton and cancels the timer.
 */
using ShineEngine;
using Spine;
using Spine.Unity;
using UnityEngine;

public class DecorateSpine : IDecorateInteractive
{
    private SkeletonAnimation spine;

    private int lastTime;
    private int lastNum;
    private int timerId;

    private string spinePlayName = "idle";
    private string spineIdleName = "idle";
    public bool IsPlaying { get; set; }

    private DecorateItemEntity itemEntity;
    private GDecorateItemConfig config;

    public void Init(DecorateItemEntity itemEntity)
    {
        this.itemEntity = itemEntity;
        config = itemEntity.decorateItemConfig;
        spinePlayName = config.clickAniName;
        lastTime = config.animTime;
    }

    public void Play()
    {
        if (spine == null)
        {
            spine = itemEntity.transform.GetComponentInChildren<SkeletonAnimation>();
        }
        if (string.IsNullOrEmpty(spinePlayName) || spine == null)
        {
            return;
        }

        bool hasAnimation = false;

        // The name is checked against the skeleton data first, so a misconfigured name is logged
        // instead of being passed to SetAnimation.
        foreach (var animation in spine.skeleton.Data.Animations)
        {
            if (animation.Name == this.spinePlayName)
            {
                hasAnimation = true;
                break;
            }
        }

        if (!hasAnimation)
        {
            Ctrl.localLogError("spine 中未找到配置的动画 ：" + this.spinePlayName);
            return;
        }

        if (lastTime > 0)
        {
            // A new Play cancels the pending return to idle, so every click restarts the full
            // animTime window.
            TimeDriver.instance.clearTimeOut(timerId);
            timerId = TimeDriver.instance.setTimeOut((() =>
            {
                IsPlaying = false;
                // The skeleton is reinitialised before idle so the click animation's pose does not
                // carry over.
                spine.Initialize(true);
                spine.AnimationState.SetAnimation(0, spineIdleName, false);
            }), lastTime * 1000);
        }

        IsPlaying = true;
        // The click animation loops only when a timer will end it, that is when animTime is
        // positive.
        spine.AnimationState.SetAnimation(0, spinePlayName, lastTime > 0);
        Ctrl.localLog("播放spine动画 " + spine.name + " " + this.spinePlayName);
    }

    public void Stop()
    {
        if (IsPlaying == false)
        {
            return;
        }

        if (string.IsNullOrEmpty(spinePlayName))
        {
            return;
        }
        IsPlaying = false;
        // Stop resets to idle immediately but leaves the timer pending; when it fires it only
        // repeats the same reset.
        spine.Initialize(true);
        spine.AnimationState.SetAnimation(0, spineIdleName, false);
    }

    public void Clear()
    {
        spine = null;
        IsPlaying = false;
        TimeDriver.instance.clearTimeOut(timerId);
    }
}
