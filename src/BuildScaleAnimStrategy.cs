/*
 * Plays a pop-in effect. The object jumps to 1.3 times its Init scale, then X eases back over 0.8
 * s while Y eases back over 0.5 s starting 300 ms later. Complete runs when the Y tween ends and
 * restores the exact original scale.
 */
using System;
using DG.Tweening;
using ShineEngine;
using UnityEngine;

public class BuildScaleAnimStrategy : IBuildAnim
{
    private GameObject animObj;
    private Transform transform;
    private Vector3 originScale = Vector3.one;
    private Tweener scaleTweener_0;
    private Tweener scaleTweener_1;
    private int timeoutIndex = -1;
    private Action callback;
    public void Init(GameObject obj, string animPath, string anim)
    {
        this.animObj = obj;
        transform = animObj.transform;
        originScale = transform.localScale;
    }

    public void Play(Action callback = null)
    {
        this.callback = callback;
        // Example: (1,1,1) becomes (1.3,1.3,1.3). Z is never tweened, so it returns to 1 only when
        // Complete runs.
        transform.localScale = originScale * 1.3f;
        scaleTweener_0 = transform.DOScaleX(originScale.x, 0.8f);
        timeoutIndex = TimeDriver.instance.setTimeOut(() => {
            scaleTweener_1 = transform.DOScaleY(originScale.y, 0.5f).OnComplete(Complete);
        }, 300);
    }

    public int GetBuildAnimType()
    {
        return BuildAnimConst.BuildScale;
    }

    public void Complete()
    {
        transform.localScale = originScale;
        if (callback != null)
            callback();
    }

    public void Interrpt(bool needComplete = true)
    {
        ClearAction();
        if (needComplete)
            Complete();
    }

    void ClearAction()
    {
        // Cancelling the timeout stops the Y tween from starting after an interrupt. Without it,
        // Complete would fire later anyway.
        if (timeoutIndex > 0)
        {
            TimeDriver.instance.clearTimeOut(timeoutIndex);
            timeoutIndex = -1;
        }
        if (scaleTweener_0 != null && !scaleTweener_0.IsComplete())
        {
            scaleTweener_0.Kill();
        }
        if (scaleTweener_1 != null && !scaleTweener_1.IsComplete())
        {
            scaleTweener_1.Kill();
        }
        scaleTweener_0 = null;
        scaleTweener_1 = null;
    }

    public void Clear()
    {
        ClearAction(); 
        animObj = null;
    }
}
