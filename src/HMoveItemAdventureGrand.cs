/*
 * Moves one adventure-screen node between layout states: HStateInner calls moveStateInner, which
 * hands InnerDefaultPos to playMove; HStateOuter calls moveStateOuter, which sets outerPos
 * directly; HStateMoveOuter reaches the base moveOuter.
 */
using UnityEngine;
using UnityEngine.UI;
using TriPeaks.UI;
using Tripeaks.Utils.bean;

/// <summary>
/// 关卡道具
/// </summary>
public class HMoveItemAdventureGrand : HMoveItem, HIStateInner, HIStateOuter,HIStateMoveOuter
{

    public HMoveItemAdventureGrand(Transform InMatchTrans, Transform InModel, Transform InTopCanvas) : base(InMatchTrans, InModel, InTopCanvas)
    {
        initTop("root/adventure/adventure(Clone)/Node_adventureGrand", "root/adventure/Node_adventureGrand");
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
