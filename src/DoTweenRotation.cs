/*
 * Rotates the transform between two Euler angles set in the inspector. The tween uses the chosen
 * RotateMode, while the snap methods set the world rotation directly.
 */
using DG.Tweening;
using UnityEngine;

public class DoTweenRotation : DoTweenBase
{
    public Vector3 startRotate;
    public Vector3 endRotate;
    public RotateMode rotateMode;

    protected override void DoAnimation()
    {
        m_tweener = transform.DORotate(endRotate, duration, rotateMode);
    }

    protected override void DoAnimationBack()
    {
        m_tweener = transform.DORotate(startRotate, duration, rotateMode);
    }

    public override void SetTransToStart()
    {
        if (transform != null)
        {
            transform.rotation = Quaternion.Euler(startRotate);
        }
    }

    public override void SetTransToEnd()
    {
        if (transform != null)
        {
            transform.rotation = Quaternion.Euler(endRotate);
        }
    }

    [ContextMenu("设置 '当前值' 到 '初始值'")]
    public override void SetCurrentValueToStart()
    {
        // Captured angles come back from eulerAngles in the 0 to 360 range, so -90 is stored as
        // 270.
        startRotate = transform.rotation.eulerAngles;
    }

    [ContextMenu("设置 '当前值' 到 '结束值'")]
    public override void SetCurrentValueToEnd()
    {
        endRotate = transform.rotation.eulerAngles;
    }
}
