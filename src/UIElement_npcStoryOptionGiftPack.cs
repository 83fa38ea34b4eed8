/*
 * Binds a gift pack panel's eleven exports: four texts, a cost icon loader and cost text, cancel
 * and buy buttons, a skeleton graphic loader, a root object and an image. init creates, names,
 * initializes and registers each one as a child in export order.
 */
using ShineEngine;
using UnityEngine;
using UEObject = UnityEngine.Object;

public class UIElement_npcStoryOptionGiftPack:UIElement
{
    public UIText txtCoin;
    public UIText txtExtra;
    public UIText txtTitle;
    public UIText txtTips;
    public UIImageLoader imgCost;
    public UIText txtCost;
    public UIButton btnCancel;
    public UIButton btnBuy;
    public UISkeletonGraphicLoader spine;
    public UIObject root;
    public UIImage people;
    public override void init(UnityEngine.GameObject obj)
    {
        base.init(obj);
        // The panel expects at least eleven exports, indices 0 to 10; a shorter array throws
        // IndexOutOfRangeException partway, leaving the remaining fields null.
        ShineEngine.ElementInfo[] exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
        txtCoin=new UIText();
        txtCoin.name="txtCoin";
        txtCoin.init(exports[0].obj);
        registChild(txtCoin);
        txtExtra=new UIText();
        txtExtra.name="txtExtra";
        txtExtra.init(exports[1].obj);
        registChild(txtExtra);
        txtTitle=new UIText();
        txtTitle.name="txtTitle";
        txtTitle.init(exports[2].obj);
        registChild(txtTitle);
        txtTips=new UIText();
        txtTips.name="txtTips";
        txtTips.init(exports[3].obj);
        registChild(txtTips);
        // imgCost and txtCost sit together at indices 4 and 5, and cancel and buy at 6 and 7.
        imgCost=new UIImageLoader();
        imgCost.name="imgCost";
        imgCost.init(exports[4].obj);
        registChild(imgCost);
        txtCost=new UIText();
        txtCost.name="txtCost";
        txtCost.init(exports[5].obj);
        registChild(txtCost);
        btnCancel=new UIButton();
        btnCancel.name="btnCancel";
        btnCancel.init(exports[6].obj);
        registChild(btnCancel);
        btnBuy=new UIButton();
        btnBuy.name="btnBuy";
        btnBuy.init(exports[7].obj);
        registChild(btnBuy);
        spine=new UISkeletonGraphicLoader();
        spine.name="spine";
        spine.init(exports[8].obj);
        registChild(spine);
        root=new UIObject();
        root.name="root";
        root.init(exports[9].obj);
        registChild(root);
        people=new UIImage();
        people.name="people";
        people.init(exports[10].obj);
        registChild(people);
    }
}
