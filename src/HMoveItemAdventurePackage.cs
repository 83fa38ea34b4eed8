/*
 * Puts the adventure energy package node under state control via initLeft with two candidate
 * paths; moveStateInner goes through playMove, moveStateOuter writes outerPos straight to
 * anchoredPosition, and moveStateMoveOuter calls the base moveOuter.
 */
using UnityEngine;
using UnityEngine.UI;
using TriPeaks.UI;
using Tripeaks.Utils.bean;
/// <summary>
/// 关卡道具
/// </summary>
public class HMoveItemAdventurePackage : HMoveItem, HIStateInner, HIStateOuter,HIStateMoveOuter
{

    public HMoveItemAdventurePackage(Transform InMatchTrans, Transform InModel, Transform InTopCanvas) : base(InMatchTrans, InModel, InTopCanvas)
    {
        initLeft("root/adventure/adventure(Clone)/energyPackage","root/adventure/energyPackage");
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
