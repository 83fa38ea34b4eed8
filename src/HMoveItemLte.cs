/*
 * Moves the Node_lte bottom node via initBottom with one path; inner hands InnerDefaultPos to
 * playMove, outer writes outerPos directly, move-outer defers to base moveOuter, and click
 * handling is inherited unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using TriPeaks.UI;
using Tripeaks.Utils.bean;

/// <summary>
/// 下方按键
/// </summary>
public class HMoveItemLte : HMoveItem, HIStateInner, HIStateOuter,HIStateMoveOuter
{

    public HMoveItemLte(Transform InMatchTrans, Transform InModel, Transform InTopCanvas) : base(InMatchTrans, InModel, InTopCanvas)
    {

        initBottom("Node_lte");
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
