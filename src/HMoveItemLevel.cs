/*
 * Moves the Level bottom node, gates clicks on its root/Button_play graphic, and stores a position
 * under DayliFlyType.Prop in PlayerUtil.NodePos when built; through HIStateLevel it can move onto
 * _topCanvas.
 */
using UnityEngine;
using UnityEngine.UI;
using TriPeaks.UI;
using Tripeaks.Utils.bean;
/// <summary>
/// 关卡道具
/// </summary>
public class HMoveItemLevel : HMoveItem, HIStateInner, HIStateOuter, HIStateLevel,HIStateMoveOuter
{
    MaskableGraphic levelImg;
    public HMoveItemLevel(Transform InMatchTrans, Transform InModel, Transform InTopCanvas) : base(InMatchTrans, InModel, InTopCanvas)
    {
        initBottom("Level");
        levelImg = target.Find("root/Button_play").GetComponent<MaskableGraphic>();

        // The stored value is innerPosition shifted 150 left, e.g. x 500 gives 350; the key check
        // turns a repeat build into an overwrite.
        var pos = innerPosition;
        pos.x = pos.x - 150;
        if (PlayerUtil.NodePos.ContainsKey(DayliFlyType.Prop))
        {
            PlayerUtil.NodePos[DayliFlyType.Prop] = pos ;
        }
        else
        {
            PlayerUtil.NodePos.Add(DayliFlyType.Prop, pos);
        }
    }

    public override void enableClick(bool enable)
    {
        levelImg.raycastTarget = enable;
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


    public void moveStateLevel()
    {                


        // Starts playMove before reparenting to _topCanvas, the reverse of the outer state's
        // order.
        playMove(InnerDefaultPos);
        setParent(_topCanvas);
    }

    public void moveStateMoveOuter()
    {
        moveOuter();
    }
}
