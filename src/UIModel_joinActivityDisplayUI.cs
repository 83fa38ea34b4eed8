/*
 * Binds exports 0 to 2 of a UI GameObject, an image and two plain objects, to fields by index
 * after base.init. These are the same three fields, at the same indices, as in
 * UIModel_joinActivityDisplayItemUI.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
///  auto make
/// </summary>
public class UIModel_joinActivityDisplayUI : UIModel
{
    public UIImage Image_Bg;
    public UIObject giftRoot;
    public UIObject FX_ui_jiesuo;

    public override void init(GameObject obj)
    {
        
        base.init(obj);
        // The exports list must hold at least three entries.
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
        
    }
}
