/*
 * Moves the Activity_Right node, registered by initRight with one path, in the inner, outer and
 * move-outer states via playMove, a direct outerPos assignment and base moveOuter, with inherited
 * click handling.
 */
using UnityEngine;
using UnityEngine.UI;
using TriPeaks.UI;
using Tripeaks.Utils.bean;

/// <summary>
/// 关卡道具
/// </summary>
public class HMoveItemRight : HMoveItem, HIStateInner, HIStateOuter,HIStateMoveOuter
{

    public HMoveItemRight(Transform InMatchTrans, Transform InModel, Transform InTopCanvas) : base(InMatchTrans, InModel, InTopCanvas)
    {

        initRight("Activity_Right");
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
