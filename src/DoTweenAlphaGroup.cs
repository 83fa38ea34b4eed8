/*
 * Fades a CanvasGroup's alpha between startAlpha and endAlpha. DoTweenBase calls Init on Awake,
 * and on Play it calls the snap and animation overrides here. The two context-menu actions copy
 * the live alpha into the start or end field.
 */
using DG.Tweening;
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(CanvasGroup))]
public class DoTweenAlphaGroup : DoTweenBase
{
    public float startAlpha;
    public float endAlpha;
    private CanvasGroup canvasGroup;

    protected override void Init()
    {
        canvasGroup = GetComponent<CanvasGroup>();
    }

    protected override void DoAnimation()
    {
        // The tween starts from the group's current alpha, which equals startAlpha only if Play
        // snapped there first.
        m_tweener = DOTween.To(() => { return canvasGroup.alpha; }, (x) => { canvasGroup.alpha = x; }, endAlpha, duration);
    }

    protected override void DoAnimationBack()
    {
        m_tweener = DOTween.To(() => { return canvasGroup.alpha; }, (x) => { canvasGroup.alpha = x; }, startAlpha, duration);
    }

    public override void SetTransToStart()
    {
        if (canvasGroup != null)
        {
            canvasGroup.alpha = startAlpha;
        }
    }

    public override void SetTransToEnd()
    {
        if (canvasGroup != null)
        {
            canvasGroup.alpha = endAlpha;
        }
    }

    [ContextMenu("设置 '当前值' 到 '初始值'")]
    public override void SetCurrentValueToStart()
    {
        startAlpha = canvasGroup.alpha;
    }

    [ContextMenu("设置 '当前值' 到 '结束值'")]
    public override void SetCurrentValueToEnd()
    {
        endAlpha = canvasGroup.alpha;
    }
}
