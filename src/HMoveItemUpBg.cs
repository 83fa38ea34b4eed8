/*
 * Moves the upper background; inner and outer reparent it to _model first, and
 * moveStateFunctionGroup snaps it to InnerDefaultPos and then reparents it to _topCanvas, with no
 * playMove call.
 */
using UnityEngine;
using UnityEngine.UI;
using TriPeaks.UI;
using Tripeaks.Utils.bean;
/// <summary>
/// 上方大背景
/// </summary>
public class HMoveItemUpBg : HMoveItem, HIStateInner, HIStateOuter,HIStateMoveOuter
{

    public HMoveItemUpBg(Transform InMatchTrans, Transform InModel, Transform InTopCanvas) : base(InMatchTrans, InModel, InTopCanvas)
    {
        initTop("upBg");
    }


    /// <summary>
    /// Empty, so click toggling has no effect on this background.
    /// </summary>
    public override void enableClick(bool enable)
    {
    }


    public void moveStateInner()
    {   
        setParent(_model);
        playMove(InnerDefaultPos);
    }

    public void moveStateOuter()
    {   
        setParent(_model);
        target.anchoredPosition = outerPos;
    }


    public void moveStateFunctionGroup()
    {   

        target.anchoredPosition = InnerDefaultPos;
        setParent(_topCanvas);
    }

    public void moveStateMoveOuter()
    {
        moveOuter();
    }
}
