/*
 * Binds the widgets of a limit-time item. After the base UIElement setup, init reads the exports
 * array from the root's UIElementComponent. For each of eight entries in turn, it creates a typed
 * wrapper, sets its name, initializes it on that entry's GameObject and registers it as a child.
 * Each field is tied to a fixed index, so the exports order must match the field order.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_LimitTimeItem:UIElement
{
    public UIImage bar;
    public UIButton gift_Btn;
    public UIImageLoader gift_icon;
    public UIText MedalsNum;
    public UIObject Effect;
    public UIText bar_text;
    public UIImage Image_light;
    public UIElement_itemCommon2 item;

    public override void init(GameObject obj)
    {
        base.init(obj);

        // A missing UIElementComponent makes this line throw. With fewer than eight exports, the
        // code throws later at the first absent index, after the earlier children are already
        // registered.
        ElementInfo[] exports= obj.transform.GetComponent<UIElementComponent>().exports;

        bar=new UIImage();
        bar.name="bar";
        bar.init(exports[0].obj);
        registChild(bar);
        gift_Btn=new UIButton();
        gift_Btn.name="gift_Btn";
        gift_Btn.init(exports[1].obj);
        registChild(gift_Btn);
        gift_icon=new UIImageLoader();
        gift_icon.name="gift_icon";
        gift_icon.init(exports[2].obj);
        registChild(gift_icon);
        MedalsNum=new UIText();
        MedalsNum.name="MedalsNum";
        MedalsNum.init(exports[3].obj);
        registChild(MedalsNum);
        Effect=new UIObject();
        Effect.name="Effect";
        Effect.init(exports[4].obj);
        registChild(Effect);
        bar_text=new UIText();
        bar_text.name="bar_text";
        bar_text.init(exports[5].obj);
        registChild(bar_text);
        Image_light=new UIImage();
        Image_light.name="Image_light";
        Image_light.init(exports[6].obj);
        registChild(Image_light);
        // The nested element is a UIElement_itemCommon2, initialized with exports[7] as its own
        // root.
        item=new UIElement_itemCommon2();
        item.name="item";
        item.init(exports[7].obj);
        registChild(item);
    }
}
