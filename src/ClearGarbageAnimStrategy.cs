/*
 * Fades every SpriteRenderer under the target from alpha 1 to 0 over 0.4 s with DOTween, then
 * calls the stored callback.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class ClearGarbageAnimStrategy : IBuildAnim
{
    private  SpriteRenderer[] allRenders;
    private  GameObject obj;
    private  Tweener tweener;
    private Action callback;
    public void Init(GameObject obj, string animPath, string anim)
    {
        //避免为空时没有回调
        if (obj == null)
        {
            allRenders = null;
            this.obj = null;
            // Fires whatever callback is still stored, which is null after Clear. The later Play
            // then completes at once because allRenders is null.
            Complete();
            return;
        }
        allRenders = obj.GetComponentsInChildren<SpriteRenderer>();
        this.obj = obj;
    }

    public int GetBuildAnimType()
    {
        return BuildAnimConst.ClearGarbage;
    }

    public void Play(Action callback = null)
    {
        this.callback = callback;
        if (allRenders == null)
        {
            Complete();
            return;
        }
        float alpha = 1f;
        tweener = DOTween.To(() => alpha, x => alpha = x, 0, 0.4f).OnUpdate(() =>
         {
             for (int i = 0; i < allRenders.Length; i++)
             {
                 var color = allRenders[i].color;
                 color.a = alpha;
                 allRenders[i].color = color;
             }
         }).OnComplete(
             Complete);
    }
    public void Complete()
    {
        if (callback != null)
            callback();
    }

    /// <summary>
    /// Does nothing, so a running fade continues until Clear kills the tweener.
    /// </summary>
    public void Interrpt(bool needComplete = true)
    {
    }
    public void Clear()
    {
        if (tweener!=null)
        {
            tweener.Kill();
        }
        obj = null;
        allRenders = null;
        // With the callback dropped, a later Complete on this instance invokes nothing until Play
        // stores a new one.
        callback = null;
    }

}
