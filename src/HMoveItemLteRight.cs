/*
 * Moves the right strip of the LTE outer layout, registered via initRight with two paths, through
 * playMove for inner, a direct outerPos assignment for outer, and base moveOuter for move-outer.
 */
using UnityEngine;
using UnityEngine.UI;
using TriPeaks.UI;
using Tripeaks.Utils.bean;

/// <summary>
/// 侧方
/// </summary>
public class HMoveItemLteRight : HMoveItem, HIStateInner, HIStateOuter,HIStateMoveOuter
{

    public HMoveItemLteRight(Transform InMatchTrans, Transform InModel, Transform InTopCanvas) : base(InMatchTrans, InModel, InTopCanvas)
    {

        initRight("root/lte/gameOuterLte(Clone)/right","lte/right");
    }
    /// <summary>
    /// Empty, so enableClick has no effect.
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
