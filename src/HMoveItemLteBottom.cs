/*
 * Moves the bottom strip of the LTE outer layout, registered through initBottom with a
 * gameOuterLte(Clone) path and a shorter lte/bottom path, in the inner, outer and move-outer
 * states.
 */
using UnityEngine;
using UnityEngine.UI;
using TriPeaks.UI;
using Tripeaks.Utils.bean;

/// <summary>
/// 下方按键
/// </summary>
public class HMoveItemLteBottom : HMoveItem, HIStateInner, HIStateOuter,HIStateMoveOuter
{

    public HMoveItemLteBottom(Transform InMatchTrans, Transform InModel, Transform InTopCanvas) : base(InMatchTrans, InModel, InTopCanvas)
    {

        initBottom("root/lte/gameOuterLte(Clone)/bottom", "lte/bottom");
    }
    /// <summary>
    /// Empty, so enableClick does nothing here.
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
