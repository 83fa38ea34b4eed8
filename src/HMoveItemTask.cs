/*
 * Moves the Button_task node through initRight; the inner state targets InnerDefaultPos with
 * playMove, the outer state writes outerPos directly, and move-outer calls base moveOuter.
 */
using UnityEngine;
using UnityEngine.UI;
using TriPeaks.UI;
using Tripeaks.Utils.bean;
/// <summary>
/// 任务
/// </summary>
public class HMoveItemTask : HMoveItem, HIStateInner, HIStateOuter,HIStateMoveOuter
{

    public HMoveItemTask(Transform InMatchTrans, Transform InModel, Transform InTopCanvas) : base(InMatchTrans, InModel, InTopCanvas)
    {
        initRight("Button_task");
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
