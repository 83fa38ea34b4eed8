/*
 * Moves the quick-task bottom node and toggles raycasts on its Button child; both the inner and
 * function-group moves target InHallAnchor and re-enable clicks in the playMove callback, and the
 * inner one also dispatches 545 through HGameC.player.
 */
using UnityEngine;
using UnityEngine.UI;
using TriPeaks.UI;
using Tripeaks.Utils;
using Tripeaks.Utils.bean;
/// <summary>
/// 快捷任务
/// </summary>
public class HMoveItemTaskBtn : HMoveItem, HIStateInner, HIStateOuter,HIStateMoveOuter
{
    MaskableGraphic openImg;
    Vector2 InDlcAnchor;
    Vector2 InHallAnchor;
    public HMoveItemTaskBtn(Transform InMatchTrans, Transform InModel, Transform InTopCanvas) : base(InMatchTrans, InModel, InTopCanvas)
    {
        initBottom("Node_quickTask");
        openImg = target.Find("Button").GetComponent<MaskableGraphic>();

        if (MatchUtil.IsIphoneX())
        {
            InDlcAnchor = InnerDefaultPos - Vector3.right * 231f;
        }
        else
        {
            InDlcAnchor = InnerDefaultPos - Vector3.right * 221f;
        }

        // InHallAnchor equals InnerDefaultPos, so both moves return to the default inner spot.
        InHallAnchor = InnerDefaultPos;
    }

    public override void enableClick(bool enable)
    {
        openImg.raycastTarget = enable;
    }

    public void moveStateInner()
    {   
        setParent(_model);
        var anchor = InHallAnchor;
        playMove(anchor,()=>{
            enableClick(true);
            HGameC.player.dispatch(545, null);
        });


    }

    public void moveStateOuter()
    {   
        setParent(_model);
        // Only y changes to outerPos.y; x stays where it was, e.g. x 80 with outerPos (0, -400)
        // gives (80, -400).
        target.anchoredPosition = new Vector2(target.anchoredPosition.x,outerPos.y);
    }

    public void moveStateFunctionGroup()
    {   
        var anchor = InHallAnchor;
        playMove(anchor,()=>{
            enableClick(true);
        });
        setParent(_topCanvas);
    }

    public void moveStateMoveOuter()
    {
        moveOuter();
    }
}
