/*
 * Binds a single nested UIElement_itemCommon3, named itemCommon3, on the GameObject at exports[0]
 * and registers it as this element's only child.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_lteFbToStarItem:UIElement
{
    public UIElement_itemCommon3 itemCommon3;

    public override void init(GameObject obj)
    {
        base.init(obj);

        ElementInfo[] exports= obj.transform.GetComponent<UIElementComponent>().exports;

        itemCommon3=new UIElement_itemCommon3();
        itemCommon3.name="itemCommon3";
        itemCommon3.init(exports[0].obj);
        registChild(itemCommon3);
    }
}
