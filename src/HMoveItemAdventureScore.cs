/*
 * Handles the adventure score node, registered with initLeft and two paths; each state method is
 * one call: playMove toward InnerDefaultPos for inner, a plain anchoredPosition write of outerPos
 * for outer, base moveOuter for move-outer.
 */
using UnityEngine;
using UnityEngine.UI;
using TriPeaks.UI;
using Tripeaks.Utils.bean;
/// <summary>
/// 关卡道具
/// </summary>
public class HMoveItemAdventureScore : HMoveItem, HIStateInner, HIStateOuter,HIStateMoveOuter
{

    public HMoveItemAdventureScore(Transform InMatchTrans, Transform InModel, Transform InTopCanvas) : base(InMatchTrans, InModel, InTopCanvas)
    {
        initLeft("root/adventure/adventure(Clone)/Node_adventureScore", "root/adventure/Node_adventureScore");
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
