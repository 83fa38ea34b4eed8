/*
 * Controls the adventure phase node through initLeft; the inner state targets InnerDefaultPos via
 * playMove, the outer state writes outerPos in one assignment so it lands at once, and the
 * move-outer state is left to base moveOuter.
 */
using UnityEngine;
using UnityEngine.UI;
using TriPeaks.UI;
using Tripeaks.Utils.bean;
/// <summary>
/// 关卡道具
/// </summary>
public class HMoveItemAdventurePhase : HMoveItem, HIStateInner, HIStateOuter,HIStateMoveOuter
{

    public HMoveItemAdventurePhase(Transform InMatchTrans, Transform InModel, Transform InTopCanvas) : base(InMatchTrans, InModel, InTopCanvas)
    {
        initLeft("root/adventure/adventure(Clone)/Node_adventurePhase", "root/adventure/Node_adventurePhase");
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
