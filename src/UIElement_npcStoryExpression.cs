/*
 * Binds an expression panel's two texts and one image loader to exports 0, 1 and 2 of the object's
 * UIElementComponent, creating, naming, initializing and registering each as a child in that
 * order.
 */
using ShineEngine;
using UnityEngine;
using UEObject = UnityEngine.Object;

public class UIElement_npcStoryExpression:UIElement
{
    public UIText content;
    public UIText favorValue;
    public UIImageLoader Image_item;
    public override void init(UnityEngine.GameObject obj)
    {
        base.init(obj);
        // Any export beyond index 2 is ignored.
        ShineEngine.ElementInfo[] exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
        content=new UIText();
        content.name="content";
        content.init(exports[0].obj);
        registChild(content);
        favorValue=new UIText();
        favorValue.name="favorValue";
        favorValue.init(exports[1].obj);
        registChild(favorValue);
        Image_item=new UIImageLoader();
        Image_item.name="Image_item";
        Image_item.init(exports[2].obj);
        registChild(Image_item);
    }
}
