/*
 * Moves the Button_open node and toggles raycasts on the graphic on that same node; the inner and
 * outer states reparent to _model, while the function-group state snaps to InnerDefaultPos and
 * reparents to _topCanvas.
 */
using UnityEngine;
using UnityEngine.UI;
using TriPeaks.UI;
using Tripeaks.Utils.bean;
/// <summary>
/// 新手活动
/// </summary>
public class HMoveItemOpen : HMoveItem, HIStateInner, HIStateOuter,HIStateMoveOuter
{
    MaskableGraphic openImg;
    public HMoveItemOpen(Transform InMatchTrans, Transform InModel, Transform InTopCanvas) : base(InMatchTrans, InModel, InTopCanvas)
    {
        initTop("Button_open");
        // Takes the graphic from target itself, not a child, so enableClick gates the whole button
        // node.
        openImg = target.GetComponent<MaskableGraphic>();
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

        target.anchoredPosition = InnerDefaultPos;
        setParent(_topCanvas);
    }

    public void moveStateMoveOuter()
    {
        moveOuter();
    }
}
