/*
 * Moves the DLC ticket node in the inner and outer states only; it does not implement
 * HIStateMoveOuter, so HStateMoveOuter's Test filter drops it and never calls it.
 */
using UnityEngine;
using UnityEngine.UI;
using TriPeaks.UI;
using Tripeaks.Utils.bean;
/// <summary>
/// 优惠券
/// </summary>
public class HMoveItemHearts : HMoveItem, HIStateInner, HIStateOuter
{

    public HMoveItemHearts(Transform InMatchTrans, Transform InModel, Transform InTopCanvas) : base(InMatchTrans, InModel, InTopCanvas)
    {
        initTop("dlc/Node_ticket");
    }


    public void moveStateInner()
    {   
        playMove(InnerDefaultPos);
    }

    public void moveStateOuter()
    {
        target.anchoredPosition = outerPos;
    }


}
