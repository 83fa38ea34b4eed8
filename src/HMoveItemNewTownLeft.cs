/*
 * Moves the left strip of the new-town outer layout; initLeft gets a gameOuterNewTown(Clone) path
 * and lte/left, and the states use playMove, a direct outerPos write, and base moveOuter.
 */
using UnityEngine;
using UnityEngine.UI;
using TriPeaks.UI;
using Tripeaks.Utils.bean;

/// <summary>
/// 侧方按键
/// </summary>
public class HMoveItemNewTownLeft : HMoveItem, HIStateInner, HIStateOuter,HIStateMoveOuter
{

    public HMoveItemNewTownLeft(Transform InMatchTrans, Transform InModel, Transform InTopCanvas) : base(InMatchTrans, InModel, InTopCanvas)
    {

        initLeft("root/lte/gameOuterNewTown(Clone)/left", "lte/left");
    }
    /// <summary>
    /// Empty: enableClick does nothing for this strip.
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
