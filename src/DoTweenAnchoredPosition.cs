/*
 * Moves a RectTransform's anchored position between two stored points, with DoTweenBase deciding
 * when each tween is built and played. Each tween target can be shifted left along x by a
 * safe-area amount read from ShineSetting, chosen per end by the TweenPosSafeArea fields. The snap
 * methods, by contrast, place the element at the raw, unshifted positions.
 */
using DG.Tweening;
using ShineEngine;
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(RectTransform))]
public class DoTweenAnchoredPosition : DoTweenBase
{
    public Vector3 startPosition;
    public Vector3 endPosition;
    public TweenPosSafeArea startPosSafeAreaOffest;
    public TweenPosSafeArea endPosSafeAreaOffest;

    private RectTransform rectTransform;

    protected override void Init()
    {
        rectTransform = GetComponent<RectTransform>();
    }

    protected override void DoAnimation()
    {
        m_tweener = rectTransform.DOAnchorPos(EndPostionOffest(), duration);
        // Applies isIndependentUpdate to the tween itself as well as to the sequence that
        // DoTweenBase wraps it in.
        m_tweener.SetUpdate(isIndependentUpdate);
    }

    protected override void DoAnimationBack()
    {
        m_tweener = rectTransform.DOAnchorPos(StartPostionOffest(), duration);
        m_tweener.SetUpdate(isIndependentUpdate);
    }

    public override void SetTransToStart()
    {
        if (rectTransform != null)
        {
            // The Vector3 converts to Vector2 here, so z is dropped.
            rectTransform.anchoredPosition = startPosition;
        }
    }

    public override void SetTransToEnd()
    {
        if (rectTransform != null)
        {
            rectTransform.anchoredPosition = endPosition;
        }
    }

    [ContextMenu("设置 '当前值' 到 '初始值'")]
    public override void SetCurrentValueToStart()
    {
        startPosition = rectTransform.anchoredPosition;
    }

    [ContextMenu("设置 '当前值' 到 '结束值'")]
    public override void SetCurrentValueToEnd()
    {
        endPosition = rectTransform.anchoredPosition;
    }

    private Vector3 StartPostionOffest()
    {
        // Example: with startPosition.x at 100 and LEFT chosen, an areaLeftOffest of 40 makes the
        // tween target x 60, and y and z are kept. NONE yields 0, so the stored point is returned
        // unchanged.
        float offestValue = GetSafeAreaOffest(startPosSafeAreaOffest);
        if (offestValue != 0f)
        {
            return new Vector3(startPosition.x - offestValue, startPosition.y, startPosition.z);
        }
        return startPosition;
    }

    private Vector3 EndPostionOffest()
    {
        float offestValue = GetSafeAreaOffest(endPosSafeAreaOffest);
        if (offestValue != 0f)
        {
            return new Vector3(endPosition.x - offestValue, endPosition.y, endPosition.z);
        }
        return endPosition;
    }

    private float GetSafeAreaOffest(TweenPosSafeArea area)
    {
        switch(area)
        {
            case TweenPosSafeArea.LEFT:
                return ShineSetting.areaLeftOffest;
            case TweenPosSafeArea.RIGHT:
                return ShineSetting.areaRightOffest;
            default:
                return 0f;
        }
    }

    public enum TweenPosSafeArea
    {
        NONE,
        LEFT,
        RIGHT,
    }
}
