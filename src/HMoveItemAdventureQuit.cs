/*
 * Controls the adventure back button, registered by initTop with two paths; it joins all three
 * state runners, going to InnerDefaultPos through playMove, to outerPos by direct assignment, or
 * through base moveOuter.
 */
using UnityEngine;
using UnityEngine.UI;
using TriPeaks.UI;
using Tripeaks.Utils.bean;
/// <summary>
/// 关卡道具
/// </summary>
public class HMoveItemAdventureQuit : HMoveItem, HIStateInner, HIStateOuter,HIStateMoveOuter
{

    public HMoveItemAdventureQuit(Transform InMatchTrans, Transform InModel, Transform InTopCanvas) : base(InMatchTrans, InModel, InTopCanvas)
    {
        initTop("root/adventure/adventure(Clone)/btnBack", "root/adventure/btnBack");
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
