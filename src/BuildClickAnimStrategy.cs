/*
 * Gives click feedback on a GameObject. It squeezes the object to 95% of its scale, swells it to
 * 105%, then returns it to its original size. Each step is a 0.2 s DOTween started from the
 * previous step's completion, and the stored callback runs at the end.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class BuildClickAnimStrategy : IBuildAnim
{
    private GameObject obj;
    private Tweener tweener;
    private Vector3 originScale = Vector3.one;
    private Action callback;
    public void Init(GameObject obj, string animPath, string anim)
    {
        this.obj = obj;
        // The scale is captured at Init, so the sequence returns to the size the object had then,
        // not when Play runs.
        originScale = this.obj.transform.localScale;
    }

    public int GetBuildAnimType()
    {
        return BuildAnimConst.BuildClick;
    }

    public void Play( Action callback = null)
    {
        this.callback = callback;
        tweener = this.obj.transform.DOScale(originScale * 0.95f, 0.2f).OnComplete(() => {
            tweener = this.obj.transform.DOScale(originScale * 1.05f, 0.2f).OnComplete(() => {
                tweener = this.obj.transform.DOScale(originScale, 0.2f).OnComplete(() => {
                    Complete();
                });
            });
            
        });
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
        {
            // A killed tween leaves the object mid-scale, so a completing interrupt snaps it back
            // before calling back.
            if (obj != null)
                obj.transform.localScale = originScale;
            Complete();
        }
    }

    void ClearAction()
    {
        // Only the current step's tween is held. Killing it stops the whole chain, because each
        // later step is created in the previous step's OnComplete.
        if (tweener != null && !tweener.IsComplete())
        {
            tweener.Kill();
        }
        tweener = null;
    }

    public void Clear()
    {
        ClearAction();
        obj = null;
    }
}
