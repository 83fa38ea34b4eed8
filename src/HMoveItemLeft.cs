/*
 * Moves the icon_activity node, set up through initLeft with one path; inner goes through playMove
 * to InnerDefaultPos, outer places it at outerPos in one assignment, and move-outer defers to base
 * moveOuter.
 */
using UnityEngine;
using UnityEngine.UI;
using TriPeaks.UI;
using Tripeaks.Utils.bean;
/// <summary>
/// 关卡道具
/// </summary>
public class HMoveItemLeft : HMoveItem, HIStateInner, HIStateOuter,HIStateMoveOuter
{

    public HMoveItemLeft(Transform InMatchTrans, Transform InModel, Transform InTopCanvas) : base(InMatchTrans, InModel, InTopCanvas)
    {

        initLeft("icon_activity");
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
