/*
 * Moves the drawers node, set up by initTop with one path; it takes part in the inner, outer and
 * move-outer states, using playMove, a direct outerPos write and base moveOuter respectively.
 */
using UnityEngine;
using UnityEngine.UI;
using TriPeaks.UI;
using Tripeaks.Utils.bean;
/// <summary>
/// 抽屉，过关后TASK
/// </summary>
public class HMoveItemDraw : HMoveItem, HIStateInner, HIStateOuter,HIStateMoveOuter
{

    public HMoveItemDraw(Transform InMatchTrans, Transform InModel, Transform InTopCanvas) : base(InMatchTrans, InModel, InTopCanvas)
    {
        initTop("Node_drawers");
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
