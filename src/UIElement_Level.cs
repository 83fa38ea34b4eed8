/*
 * Initializes a level element through the base UIElement setup alone and binds no child widgets.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_Level:UIElement
{
    public override void init(GameObject obj)
    {
        base.init(obj);

        ElementInfo[] exports= obj.transform.GetComponent<UIElementComponent>().exports;

    }
}
