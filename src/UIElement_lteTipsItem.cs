/*
 * Initializes an lte tips item through the base UIElement setup only, binding no child widgets.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_lteTipsItem:UIElement
{
    public override void init(GameObject obj)
    {
        base.init(obj);

        ElementInfo[] exports= obj.transform.GetComponent<UIElementComponent>().exports;

    }
}
