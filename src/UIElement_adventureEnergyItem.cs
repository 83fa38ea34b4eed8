/*
 * Binds fourteen exported objects to typed wrappers by fixed index 0 to 13, naming each and
 * registering it as a child of this element. Its fields match UIElement_activityShopItem one for
 * one, but the export order differs at slots 5 and 6. init reads the ElementInfo array from the
 * root's UIElementComponent and must complete before any field is read.
 */
using ShineEngine;
using UnityEngine;

public class UIElement_adventureEnergyItem:UIElement
{
    public UIText Text_bar;
    public UIObject layout_bar;
    public UIImageLoader Image_bar_icon;
    public UIImageLoader Image_icon;
    public UIObject layout_bar2;
    public UIText Text_bar2;
    public UIImageLoader Image_bar_icon2;
    public UIText Text_limit;
    public UIButton Btn_ad;
    public UIImage Image_ad;
    public UIText Text_ad;
    public UIButton Btn_buy;
    public UIImageLoader Image_buy;
    public UIText Text_buy;
		
    public override void init(GameObject obj)
    {
        base.init(obj);
        // If GetComponent returns null this line throws. If exports is not an ElementInfo array,
        // the as-cast gives null and exports[0] below throws.
        ElementInfo[] exports = obj.transform.GetComponent<UIElementComponent>().exports as ElementInfo[];
        Text_bar=new UIText();
        Text_bar.name="Text_bar";
        Text_bar.init(exports[0].obj);
        this.registChild(Text_bar);
        layout_bar=new UIObject();
        layout_bar.name="layout_bar";
        layout_bar.init(exports[1].obj);
        this.registChild(layout_bar);
        Image_bar_icon=new UIImageLoader();
        Image_bar_icon.name="Image_bar_icon";
        Image_bar_icon.init(exports[2].obj);
        this.registChild(Image_bar_icon);
        Image_icon=new UIImageLoader();
        Image_icon.name="Image_icon";
        Image_icon.init(exports[3].obj);
        this.registChild(Image_icon);
        layout_bar2=new UIObject();
        layout_bar2.name="layout_bar2";
        layout_bar2.init(exports[4].obj);
        this.registChild(layout_bar2);
        // Text_bar2 takes slot 5 and Image_bar_icon2 slot 6, the reverse of
        // UIElement_activityShopItem. Swapping these lines without changing the prefab hands a
        // text wrapper an image object.
        Text_bar2=new UIText();
        Text_bar2.name="Text_bar2";
        Text_bar2.init(exports[5].obj);
        this.registChild(Text_bar2);
        Image_bar_icon2=new UIImageLoader();
        Image_bar_icon2.name="Image_bar_icon2";
        Image_bar_icon2.init(exports[6].obj);
        this.registChild(Image_bar_icon2);
        Text_limit=new UIText();
        Text_limit.name="Text_limit";
        Text_limit.init(exports[7].obj);
        this.registChild(Text_limit);
        Btn_ad=new UIButton();
        Btn_ad.name="Btn_ad";
        Btn_ad.init(exports[8].obj);
        this.registChild(Btn_ad);
        Image_ad=new UIImage();
        Image_ad.name="Image_ad";
        Image_ad.init(exports[9].obj);
        this.registChild(Image_ad);
        Text_ad=new UIText();
        Text_ad.name="Text_ad";
        Text_ad.init(exports[10].obj);
        this.registChild(Text_ad);
        Btn_buy=new UIButton();
        Btn_buy.name="Btn_buy";
        Btn_buy.init(exports[11].obj);
        this.registChild(Btn_buy);
        Image_buy=new UIImageLoader();
        Image_buy.name="Image_buy";
        Image_buy.init(exports[12].obj);
        this.registChild(Image_buy);
        // Text_buy at slot 13 is last, so the prefab needs at least fourteen exports.
        Text_buy=new UIText();
        Text_buy.name="Text_buy";
        Text_buy.init(exports[13].obj);
        this.registChild(Text_buy);
    }
}
