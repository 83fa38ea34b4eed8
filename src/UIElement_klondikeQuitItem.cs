/*
 * Binds two widgets of a klondike quit item: after the base setup, exports[0] becomes an image
 * loader and exports[1] a text, each named and registered as a child in that order.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_klondikeQuitItem:UIElement
{
    public UIImageLoader Image_gold;
    public UIText Text_quit_gold;

    public override void init(GameObject obj)
    {
        base.init(obj);

        ElementInfo[] exports= obj.transform.GetComponent<UIElementComponent>().exports;

        Image_gold=new UIImageLoader();
        Image_gold.name="Image_gold";
        Image_gold.init(exports[0].obj);
        registChild(Image_gold);
        Text_quit_gold=new UIText();
        Text_quit_gold.name="Text_quit_gold";
        Text_quit_gold.init(exports[1].obj);
        registChild(Text_quit_gold);
    }
}
