/*
 * Places the adventure left node in the same three states as its siblings, registering it through
 * initLeft with two hierarchy paths; inner hands InnerDefaultPos to playMove, outer assigns
 * outerPos with no playMove call.
 */
using UnityEngine;
using UnityEngine.UI;
using TriPeaks.UI;
using Tripeaks.Utils.bean;
/// <summary>
/// 关卡道具
/// </summary>
public class HMoveItemAdventureLeft : HMoveItem, HIStateInner, HIStateOuter,HIStateMoveOuter
{

    public HMoveItemAdventureLeft(Transform InMatchTrans, Transform InModel, Transform InTopCanvas) : base(InMatchTrans, InModel, InTopCanvas)
    {

        initLeft("root/adventure/adventure(Clone)/Node_adventureLeft","root/adventure/Node_adventureLeft");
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
