/*
 * Moves the luck button node and toggles raycasts on its Button child; inner and outer reparent it
 * to _model first, and moveStateFunctionGroup places it at InnerDefaultPos at once before moving
 * it under _topCanvas.
 */
using UnityEngine;
using UnityEngine.UI;
using TriPeaks.UI;
using Tripeaks.Utils.bean;
/// <summary>
/// 幸运块
/// </summary>
public class HMoveItemLuck : HMoveItem, HIStateInner, HIStateOuter,HIStateMoveOuter
{
    MaskableGraphic openImg;
    public HMoveItemLuck(Transform InMatchTrans, Transform InModel, Transform InTopCanvas) : base(InMatchTrans, InModel, InTopCanvas)
    {
        initBottom("Button_luck");
        openImg = target.Find("Button").GetComponent<MaskableGraphic>();
    }

    public override void enableClick(bool enable)
    {
        openImg.raycastTarget = enable;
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

        // Position is set before the reparent, with no playMove, so the item appears at its inner
        // spot immediately.
        target.anchoredPosition = InnerDefaultPos;
        setParent(_topCanvas);
    }

    public void moveStateMoveOuter()
    {
        moveOuter();
    }
}
