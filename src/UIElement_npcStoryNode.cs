/*
 * Binds a story node's six exports, an icon loader, two texts, a background image, a button and a
 * marker image, to typed child widgets in export order.
 */
using ShineEngine;
using UnityEngine;
using UEObject = UnityEngine.Object;

public class UIElement_npcStoryNode:UIElement
{
    public UIImageLoader icon;
    /// <summary>
    /// This field hides the inherited name member, so inside this class name means the text widget,
    /// while name.name sets that widget's own name.
    /// </summary>
    public UIText name;
    public UIText lock_describe;
    public UIImage name_bg;
    public UIButton kuang;
    public UIImage Sprite_new;
    public override void init(UnityEngine.GameObject obj)
    {
        base.init(obj);
        ShineEngine.ElementInfo[] exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
        icon=new UIImageLoader();
        icon.name="icon";
        icon.init(exports[0].obj);
        registChild(icon);
        name=new UIText();
        name.name="name";
        name.init(exports[1].obj);
        registChild(name);
        lock_describe=new UIText();
        lock_describe.name="lock_describe";
        lock_describe.init(exports[2].obj);
        registChild(lock_describe);
        name_bg=new UIImage();
        name_bg.name="name_bg";
        name_bg.init(exports[3].obj);
        registChild(name_bg);
        // kuang is the node's only button.
        kuang=new UIButton();
        kuang.name="kuang";
        kuang.init(exports[4].obj);
        registChild(kuang);
        Sprite_new=new UIImage();
        Sprite_new.name="Sprite_new";
        Sprite_new.init(exports[5].obj);
        registChild(Sprite_new);
    }
}
