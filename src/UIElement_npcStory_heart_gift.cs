/*
 * Binds a heart gift element's three exports, two image loaders at indices 0 and 1 and a gift
 * button at 2, creating, naming, initializing and registering each as a child in order.
 */
using ShineEngine;
using UnityEngine;
using UEObject = UnityEngine.Object;

public class UIElement_npcStory_heart_gift:UIElement
{
    public UIImageLoader bar_3;
    public UIImageLoader gift_icon_open;
    public UIButton btnGift;
    public override void init(UnityEngine.GameObject obj)
    {
        base.init(obj);
        // Only the first three exports are read.
        ShineEngine.ElementInfo[] exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
        bar_3=new UIImageLoader();
        bar_3.name="bar_3";
        bar_3.init(exports[0].obj);
        registChild(bar_3);
        gift_icon_open=new UIImageLoader();
        gift_icon_open.name="gift_icon_open";
        gift_icon_open.init(exports[1].obj);
        registChild(gift_icon_open);
        btnGift=new UIButton();
        btnGift.name="btnGift";
        btnGift.init(exports[2].obj);
        registChild(btnGift);
    }
}
