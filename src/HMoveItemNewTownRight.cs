/*
 * Moves the right strip of the new-town outer layout through initRight with two paths; inner runs
 * playMove to InnerDefaultPos, outer sets outerPos at once, move-outer calls base moveOuter.
 */
using UnityEngine;
using UnityEngine.UI;
using TriPeaks.UI;
using Tripeaks.Utils.bean;

/// <summary>
/// 侧方
/// </summary>
public class HMoveItemNewTownRight : HMoveItem, HIStateInner, HIStateOuter,HIStateMoveOuter
{

    public HMoveItemNewTownRight(Transform InMatchTrans, Transform InModel, Transform InTopCanvas) : base(InMatchTrans, InModel, InTopCanvas)
    {

        initRight("root/lte/gameOuterNewTown(Clone)/right", "lte/right");
    }
    /// <summary>
    /// Empty override, so enableClick has no effect.
    /// </summary>
    public override void enableClick(bool enable)
    {

    }

    public void moveStateInner()
    {
        playMove(InnerDefaultPos);
    }

    public void moveStateOuter()
    {
        target.anchoredPosition = outerPos;
    }


    public void moveStateMoveOuter()
    {
        moveOuter();
    }

}
