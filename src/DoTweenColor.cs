/*
 * Tweens a UI Graphic's color between startColor and endColor under DoTweenBase's control,
 * animating all four channels including alpha.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Graphic))]
public class DoTweenColor : DoTweenBase
{
    public Color startColor;
    public Color endColor;
    private Graphic m_grahpic;

    protected override void Init()
    {
        // m_grahpic is set only here; the capture menu items look up the Graphic themselves while
        // it is unset.
        m_grahpic = transform.GetComponent<Graphic>();
    }

    protected override void DoAnimation()
    {
        if (m_grahpic != null)
            m_tweener = DOTween.To(() => { return m_grahpic.color; }, (x) => { m_grahpic.color = x; }, endColor, duration);
    }

    protected override void DoAnimationBack()
    {
        m_tweener = DOTween.To(() => { return m_grahpic.color; }, (x) => { m_grahpic.color = x; }, startColor, duration);
    }

    public override void SetTransToStart()
    {
        // Snapping does nothing until Init has run, since m_grahpic is still null.
        if (m_grahpic != null)
            m_grahpic.color = startColor;
    }

    public override void SetTransToEnd()
    {
        if (m_grahpic != null)
            m_grahpic.color = endColor;
    }

    [ContextMenu("设置 '当前值' 到 '初始值'")]
    public override void SetCurrentValueToStart()
    {
        startColor = (m_grahpic != null ? m_grahpic : GetComponent<Graphic>()).color;
    }

    [ContextMenu("设置 '当前值' 到 '结束值'")]
    public override void SetCurrentValueToEnd()
    {
        endColor = (m_grahpic != null ? m_grahpic : GetComponent<Graphic>()).color;
    }
}
