/*
 * Moves the top strip of the new-town outer layout, registered by initTop with a
 * gameOuterNewTown(Clone) path and lte/top; each state method forwards to playMove, an outerPos
 * assignment, or base moveOuter.
 */
using UnityEngine;
using UnityEngine.UI;
using TriPeaks.UI;
using Tripeaks.Utils.bean;

/// <summary>
/// 上方按键
/// </summary>
public class HMoveItemNewTownTop : HMoveItem, HIStateInner, HIStateOuter,HIStateMoveOuter
{

    public HMoveItemNewTownTop(Transform InMatchTrans, Transform InModel, Transform InTopCanvas) : base(InMatchTrans, InModel, InTopCanvas)
    {
        initTop("root/lte/gameOuterNewTown(Clone)/top", "lte/top");
    }

    /// <summary>
    /// Empty, so clicks are never toggled here.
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
