/*
 * Moves the DLC back button, registered by initTop with one path; the inner state runs playMove to
 * InnerDefaultPos, the outer state assigns outerPos without playMove, and move-outer falls to base
 * moveOuter.
 */
using UnityEngine;
using UnityEngine.UI;
using TriPeaks.UI;
using Tripeaks.Utils.bean;
public class HMoveItemDlcQuit : HMoveItem, HIStateInner, HIStateOuter,HIStateMoveOuter
{

    public HMoveItemDlcQuit(Transform InMatchTrans, Transform InModel, Transform InTopCanvas) : base(InMatchTrans, InModel, InTopCanvas)
    {
        initTop("dlc/btnBack");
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
