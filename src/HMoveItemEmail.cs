/*
 * Moves the mail node registered through initRight; the inner state's playMove callback stores
 * innerPosition in PlayerUtil.mailAppearPos, and moveStateMail moves it from outerPos.y to
 * InnerDefaultPos.y, disables clicks in the callback, and reparents to _topCanvas.
 */
using UnityEngine;
using UnityEngine.UI;
using TriPeaks.UI;
using Tripeaks.Utils.bean;
/// <summary>
/// 邮件
/// </summary>
public class HMoveItemEmail : HMoveItem, HIStateInner, HIStateOuter,HIStateMoveOuter
{
    Image setImg;
    public HMoveItemEmail(Transform InMatchTrans, Transform InModel, Transform InTopCanvas) : base(InMatchTrans, InModel, InTopCanvas)
    {
        initRight("node_mail");
        setImg = target.GetComponent<Image>();
        setImg = target.Find("Button_email").GetComponent<Image>();
    }

    public override void enableClick(bool enable)
    {
        setImg.raycastTarget = enable;
    }

    public void moveStateInner()
    {   
        setParent(_model);

        playMove(InnerDefaultPos,()=>
        {
            PlayerUtil.mailAppearPos = innerPosition;
        });
    }

    public void moveStateOuter()
    {   
        setParent(_model);
        target.anchoredPosition = outerPos;
    }


    public void moveStateMail()
    {   
        // Only y is replaced, so the move starts at the outer height with x unchanged, e.g. (120,
        // 50) and outerPos.y 300 give (120, 300).
        target.anchoredPosition = new  Vector3(target.anchoredPosition.x,outerPos.y);

        playMove(new  Vector3(target.anchoredPosition.x,InnerDefaultPos.y),()=>
        {
            enableClick(false);
        });

        setParent(_topCanvas);
    }

    public void moveStateMoveOuter()
    {
        moveOuter();
    }
}
