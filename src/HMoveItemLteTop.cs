/*
 * Moves the top strip of the LTE outer layout, set up by initTop with two paths; the three state
 * methods each make one call: playMove, an outerPos assignment, or base moveOuter.
 */
using UnityEngine;
using UnityEngine.UI;
using TriPeaks.UI;
using Tripeaks.Utils.bean;

/// <summary>
/// 上方按键
/// </summary>
public class HMoveItemLteTop : HMoveItem, HIStateInner, HIStateOuter,HIStateMoveOuter
{

    public HMoveItemLteTop(Transform InMatchTrans, Transform InModel, Transform InTopCanvas) : base(InMatchTrans, InModel, InTopCanvas)
    {

        initTop("root/lte/gameOuterLte(Clone)/top","lte/top");
    }

    /// <summary>
    /// Left empty; clicks are not toggled.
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
