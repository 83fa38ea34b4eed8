/*
 * Binds the five exports of a UI GameObject, indices 0 to 4, to typed fields by index after
 * base.init. The exports are an image, two plain objects, one composite item element and another
 * plain object. Each wrapper is named, initialised on its export's obj and passed to registChild.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
///  auto make
/// </summary>
public class UIModel_joinActivityDisplayItemUI : UIModel
{
    public UIImage Image_Bg;
    public UIObject giftRoot;
    public UIObject FX_ui_jiesuo;
    public UIElement_itemCommon2 itemCommon2;
    public UIObject itemHorizontal;

    public override void init(GameObject obj)
    {
        
        base.init(obj);
        // This throws if obj has no UIElementComponent; the list needs at least five entries.
        var list = obj.transform.GetComponent<UIElementComponent>().exports;
        
        Image_Bg=new UIImage();
        Image_Bg.name="Image_Bg";
        Image_Bg.init(list[0].obj);
        registChild(Image_Bg);
        
        giftRoot=new UIObject();
        giftRoot.name="giftRoot";
        giftRoot.init(list[1].obj);
        registChild(giftRoot);
        
        FX_ui_jiesuo=new UIObject();
        FX_ui_jiesuo.name="FX_ui_jiesuo";
        FX_ui_jiesuo.init(list[2].obj);
        registChild(FX_ui_jiesuo);
        
        // itemCommon2 is the only composite element here, at export 3.
        itemCommon2=new UIElement_itemCommon2();
        itemCommon2.name="itemCommon2";
        itemCommon2.init(list[3].obj);
        registChild(itemCommon2);
        
        itemHorizontal=new UIObject();
        itemHorizontal.name="itemHorizontal";
        itemHorizontal.init(list[4].obj);
        registChild(itemHorizontal);
        
    }
}
