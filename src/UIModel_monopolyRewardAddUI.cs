/*
 * Binds the monopoly reward-doubling popup to typed wrappers. It takes eight exports in fixed
 * order from the root's UIElementComponent, and names, initialises and registers each one as a
 * child.
 */
using ShineEngine;

/// <summary>
/// 大富翁-(通关翻倍或直接领取)奖励翻倍弹板
/// </summary>
public class UIModel_monopolyRewardAddUI:UIModel
{
    public UIButton Button_close;
    public UIText title;
    public UIText dse;
    public UIObject addpay1;
    public UIButton addpayBtn;
    public UIObject addpay2;
    public UIElement_itemCommon2 addpay1tem;
    public UIElement_itemCommon2 addpay2tem;

    ///<summary>
    ///初始化
    ///</summary>
    public override void init(UnityEngine.GameObject obj)
    {
        base.init(obj);
        var exports = obj.transform.GetComponent<UIElementComponent>().exports;
        this.Button_close = new UIButton(){name="Button_close"};this.Button_close.init(exports[0].obj);this.registChild(this.Button_close);
        this.title = new UIText(){name="title"};this.title.init(exports[1].obj);this.registChild(this.title);
        this.dse = new UIText(){name="dse"};this.dse.init(exports[2].obj);this.registChild(this.dse);
        this.addpay1 = new UIObject();this.addpay1.name="addpay1";this.addpay1.init(exports[3].obj);this.registChild(this.addpay1);
        // In this popup addpayBtn is export 4 and the two item elements are exports 6 and 7.
        // UIModel_monopolyRewardUI has the same fields in a different order, so each class's
        // indices must follow its own prefab.
        this.addpayBtn = new UIButton(){name="addpayBtn"};this.addpayBtn.init(exports[4].obj);this.registChild(this.addpayBtn);
        this.addpay2 = new UIObject();this.addpay2.name="addpay2";this.addpay2.init(exports[5].obj);this.registChild(this.addpay2);
        this.addpay1tem = new UIElement_itemCommon2(){name="addpay1tem"};this.addpay1tem.init(exports[6].obj);this.registChild(this.addpay1tem);
        this.addpay2tem = new UIElement_itemCommon2(){name="addpay2tem"};this.addpay2tem.init(exports[7].obj);this.registChild(this.addpay2tem);
    }
}
