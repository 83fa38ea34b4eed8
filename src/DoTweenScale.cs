/*
 * Scales the transform's local scale between startScale and endScale, driven by DoTweenBase.
 */
using DG.Tweening;
using UnityEngine;

public class DoTweenScale : DoTweenBase
{
    public Vector3 startScale;
    public Vector3 endScale;
    [Header("一般情况下，默认的scale应该是 start scale ，但是存在1-1 的变化")]
    public Vector3 normalScale;

    protected override void DoAnimation()
    {
        m_tweener = transform.DOScale(endScale, duration);
    }

    protected override void DoAnimationBack()
    {
        m_tweener = transform.DOScale(startScale, duration);
    }

    [ContextMenu("设置 '当前值' 到 '初始值'")]
    public override void SetCurrentValueToStart()
    {
        startScale = transform.localScale;
    }

    [ContextMenu("设置 '当前值' 到 '结束值'")]
    public override void SetCurrentValueToEnd()
    {
        endScale = transform.localScale;
    }

    public override void SetTransToStart()
    {
        // A nonzero normalScale overrides both snap targets. Play then snaps to normalScale in
        // either direction before tweening to endScale or startScale, so a tween can begin from a
        // scale other than its stored end points. Only Vector3.zero leaves the plain start and end
        // snaps in effect.
        if (transform != null && normalScale != Vector3.zero)
        {
            transform.localScale = normalScale;
        }
        else
        {
            transform.localScale = startScale;
        }
    }

    public override void SetTransToEnd()
    {
        if (transform != null && normalScale != Vector3.zero)
        {
            transform.localScale = normalScale;
        }
        else
        {
            transform.localScale = endScale;
        }
    }
}
