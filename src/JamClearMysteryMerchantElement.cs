/*
 * Mystery merchant board element: a blocking element whose button forwards clicks to its grid cell
 * unless the exit animation is playing. Binding wires the button and starts the idle loop. Leaving
 * the warehouse grows the figure from zero while it drops 35 units into place. Destruction plays
 * "out" once and then calls back, and moving to the warehouse shrinks the figure toward that cell.
 * tween holds the current sequence until it completes.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Spine;
using System;
using DG.Tweening;
using Hotfix;

/// <summary>
/// 神秘商人Element
/// </summary>
public class JamClearMysteryMerchantElement : JamClearElementBase
{
    private Transform animTransform;
    private SkeletonGraphic anim;
    private bool playAnim;
    private Sequence tween;

    public JamClearMysteryMerchantElement()
    {
        type = JamClearActivityManager.ElementType.MysteryMerchant;
        isBlock = true;
    }

    /// <summary>
    /// RemoveAllListeners comes first, so binding the same object again leaves a single OnClick
    /// listener.
    /// </summary>
    public override void BindGameObject(GameObject gameObject)
    {
        this.gameObject = gameObject;

        var button = gameObject.GetComponent<Button>();
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(OnClick);

        animTransform = gameObject.transform.GetChild(0);
        anim = animTransform.GetChild(0).GetComponent<SkeletonGraphic>();
        anim.AnimationState.SetAnimation(0, "idle", true);
    }

    public override void PlayCreateAnimationFormWarehouse()
    {
        animTransform.localScale = Vector3.zero;
        // Starts 35 units above at scale zero; both tweens share delay and duration, so they
        // finish together.
        animTransform.localPosition = new Vector3(0,35,0);
        tween = DOTween.Sequence();
        tween.Append(animTransform.DOScale(Vector3.one, AnimationTimer.MysteryMerchantMoveFromWarehouse).
            SetDelay(AnimationTimer.MysteryMerchantMoveFromWarehouseDelay));
        tween.Join(animTransform.DOLocalMoveY(0, AnimationTimer.MysteryMerchantMoveFromWarehouse)
            .SetDelay(AnimationTimer.MysteryMerchantMoveFromWarehouseDelay));
        tween.SetAutoKill(true);
        tween.OnComplete(() =>
        {
            tween = null; 
        });
        tween.Play();
    }

    public override void PlayDestroyAnimation(Action callback)
    {
        playAnim = true;
        // The handler removes itself on completion, so it runs once. playAnim blocks clicks until
        // then.
        TrackEntry animEvent = anim.AnimationState.SetAnimation(0, "out", false);
        Spine.AnimationState.TrackEntryDelegate onAnimComplete = null;
        onAnimComplete = trackEntry =>
        {
            animEvent.Complete -= onAnimComplete;
            playAnim = false;
            callback();
        };
        animEvent.Complete += onAnimComplete;
    }

    public void OnClick()
    {
        if (playAnim)
        {
            return;
        }
        gridObj.OnClickElement();
    }

    public override void PlayMoveToWarehouse(JamClearGrid warehouseGrid, Action callback)
    {
        // The offset between the two cells is used as animTransform's local target, so the figure
        // travels to the warehouse while shrinking to zero before the callback.
        var warehouseVector = new Vector3(warehouseGrid.objPosition.x, warehouseGrid.objPosition.y, 0);
        var thisVector = new Vector3(gridObj.objPosition.x, gridObj.objPosition.y, 0);
            
        tween = DOTween.Sequence();
        tween.Append(animTransform.DOLocalMove(warehouseVector - thisVector, AnimationTimer.JamMoveToWarehouse));
        tween.Join(animTransform.DOScale(Vector3.zero, AnimationTimer.JamMoveToWarehouse));
        tween.SetAutoKill(true);
        tween.OnComplete(() =>
        {
            tween = null;
            callback();
        });
        tween.Play();
    }
}
