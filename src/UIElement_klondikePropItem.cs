/*
 * Binds the seven widgets of a klondike prop item. init runs the base setup and reads the exports
 * array from the root's UIElementComponent. For indices 0 to 6, it builds a wrapper of the
 * matching type, names it, initializes it on that export's GameObject and registers it as a child.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_klondikePropItem:UIElement
{
    public UIButton Button;
    public UIImage own;
    public UIText Text_own;
    public UIObject buy;
    public UIText Text_buy;
    public UIImage Image_gold;
    public UIImage Image_star;

    public override void init(GameObject obj)
    {
        base.init(obj);

        // Index order is the contract here: swapping two exports in the component binds each of
        // those fields to the other's GameObject.
        ElementInfo[] exports= obj.transform.GetComponent<UIElementComponent>().exports;

        Button=new UIButton();
        Button.name="Button";
        Button.init(exports[0].obj);
        registChild(Button);
        own=new UIImage();
        own.name="own";
        own.init(exports[1].obj);
        registChild(own);
        Text_own=new UIText();
        Text_own.name="Text_own";
        Text_own.init(exports[2].obj);
        registChild(Text_own);
        buy=new UIObject();
        buy.name="buy";
        buy.init(exports[3].obj);
        registChild(buy);
        Text_buy=new UIText();
        Text_buy.name="Text_buy";
        Text_buy.init(exports[4].obj);
        registChild(Text_buy);
        Image_gold=new UIImage();
        Image_gold.name="Image_gold";
        Image_gold.init(exports[5].obj);
        registChild(Image_gold);
        Image_star=new UIImage();
        Image_star.name="Image_star";
        Image_star.init(exports[6].obj);
        registChild(Image_star);
    }
}
