/*
 * Moves the bottomGroup node, set up by initBottom with a single path; inner uses playMove toward
 * InnerDefaultPos, outer assigns outerPos immediately, move-outer calls base moveOuter, and click
 * handling is inherited.
 */
using UnityEngine;
using UnityEngine.UI;
using TriPeaks.UI;
using Tripeaks.Utils.bean;
/// <summary>
/// 下方组
/// </summary>
public class HMoveItemBottomGroup : HMoveItem, HIStateInner, HIStateOuter,HIStateMoveOuter
{

    public HMoveItemBottomGroup(Transform InMatchTrans, Transform InModel, Transform InTopCanvas) : base(InMatchTrans, InModel, InTopCanvas)
    {
        initBottom("bottomGroup");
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
