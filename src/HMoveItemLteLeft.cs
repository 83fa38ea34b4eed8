/*
 * Moves the left strip of the LTE outer layout, given to initLeft as two paths; inner goes through
 * playMove to InnerDefaultPos, outer sets outerPos directly, move-outer defers to base moveOuter.
 */
using UnityEngine;
using UnityEngine.UI;
using TriPeaks.UI;
using Tripeaks.Utils.bean;

/// <summary>
/// 侧方按键
/// </summary>
public class HMoveItemLteLeft : HMoveItem, HIStateInner, HIStateOuter,HIStateMoveOuter
{

    public HMoveItemLteLeft(Transform InMatchTrans, Transform InModel, Transform InTopCanvas) : base(InMatchTrans, InModel, InTopCanvas)
    {

        initLeft("root/lte/gameOuterLte(Clone)/left","lte/left");
    }
    /// <summary>
    /// Empty: click toggling is ignored.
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
