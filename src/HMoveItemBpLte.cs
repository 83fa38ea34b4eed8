/*
 * Wraps the BpLteLayout bottom node, uses its Button1 graphic for click toggling, and records a
 * position in PlayerUtil.NodePos at construction; the inner and outer states reparent to _model
 * before moving.
 */
using UnityEngine;
using UnityEngine.UI;
using TriPeaks.UI;
using Tripeaks.Utils.bean;
public class HMoveItemBpLte : HMoveItem, HIStateInner, HIStateOuter,HIStateMoveOuter
{
    MaskableGraphic levelImg;
    public HMoveItemBpLte(Transform InMatchTrans, Transform InModel, Transform InTopCanvas) : base(InMatchTrans, InModel, InTopCanvas)
    {
        initBottom("BpLteLayout");

        Transform tran = target.Find("gameOuterBattlePass");
        levelImg = tran.Find("Button1").GetComponent<MaskableGraphic>();

        // The entry is innerPosition shifted 150 units left, e.g. x 400 becomes 250;
        // HMoveItemLevel writes the same key, so whichever is built last wins.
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

    public void moveStateMoveOuter()
    {
        moveOuter();
    }
}
