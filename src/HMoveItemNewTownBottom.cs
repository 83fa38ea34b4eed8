/*
 * Moves the bottom strip of the new-town outer layout, built by initBottom from a
 * gameOuterNewTown(Clone) path and the lte/bottom path, which it shares with HMoveItemLteBottom.
 */
using UnityEngine;
using UnityEngine.UI;
using TriPeaks.UI;
using Tripeaks.Utils.bean;

/// <summary>
/// 下方按键
/// </summary>
public class HMoveItemNewTownBottom : HMoveItem, HIStateInner, HIStateOuter,HIStateMoveOuter
{

    public HMoveItemNewTownBottom(Transform InMatchTrans, Transform InModel, Transform InTopCanvas) : base(InMatchTrans, InModel, InTopCanvas)
    {

        initBottom("root/lte/gameOuterNewTown(Clone)/bottom", "lte/bottom");
    }
    /// <summary>
    /// Empty, so enableClick calls leave this item unchanged.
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
