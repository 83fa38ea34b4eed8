/*
 * Fades a SpriteRenderer's alpha between startAlpha and endAlpha under DoTweenBase's playback,
 * leaving the red, green and blue channels untouched.
 */
using DG.Tweening;
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(SpriteRenderer))]
public class DoTweenSpriteAlpha : DoTweenBase
{
    public float startAlpha;
    public float endAlpha;
    private SpriteRenderer spriteRenderer;

    protected override void Init()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    protected override void DoAnimation()
    {
        // The tween starts from the sprite's current alpha, not from startAlpha, unless Play
        // snapped there first.
        m_tweener = DOTween.To(() => { return spriteRenderer.color.a; }, (x) =>
        {
            // Color is a struct, so the copy is edited and written back; assigning to
            // spriteRenderer.color.a directly would not compile.
            var color = spriteRenderer.color;
            color.a = x;
            spriteRenderer.color = color;
        }, endAlpha, duration);
    }

    protected override void DoAnimationBack()
    {
        m_tweener = DOTween.To(() => { return spriteRenderer.color.a; }, (x) =>
        {
            var color = spriteRenderer.color;
            color.a = x;
            spriteRenderer.color = color;
        }, startAlpha, duration);
    }

    public override void SetTransToStart()
    {
        if (spriteRenderer != null)
        {
            var color = spriteRenderer.color;
            color.a = startAlpha;
            spriteRenderer.color = color;
        }
    }

    public override void SetTransToEnd()
    {
        if (spriteRenderer != null)
        {
            var color = spriteRenderer.color;
            color.a = endAlpha;
            spriteRenderer.color = color;
        }
    }

    [ContextMenu("设置 '当前值' 到 '初始值'")]
    public override void SetCurrentValueToStart()
    {
        // Capturing reads only the alpha channel, and the other channels stay with the sprite's
        // own color.
        startAlpha = spriteRenderer.color.a;
    }

    [ContextMenu("设置 '当前值' 到 '结束值'")]
    public override void SetCurrentValueToEnd()
    {
        endAlpha = spriteRenderer.color.a;
    }
}
