/*
 * Moves the lower background between _model and _topCanvas: inner and outer first reparent it to
 * _model, while moveStateFunctionGroup snaps it to InnerDefaultPos and then reparents it to
 * _topCanvas.
 */
using UnityEngine;
using UnityEngine.UI;
using TriPeaks.UI;
using Tripeaks.Utils.bean;
/// <summary>
/// 下方大背景
/// </summary>
public class HMoveItemDownBg : HMoveItem, HIStateInner, HIStateOuter,HIStateMoveOuter
{

    public HMoveItemDownBg(Transform InMatchTrans, Transform InModel, Transform InTopCanvas) : base(InMatchTrans, InModel, InTopCanvas)
    {
        initBottom("downBg");
    }


    /// <summary>
    /// Empty, so enableClick calls do nothing for this item.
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
