/*
 * Runs base initialization only and binds no child wrappers, though the root still needs a
 * UIElementComponent.
 */
using ShineEngine;
using UnityEngine;

public class UIElement_addCard:UIElement
{
		
    public override void init(GameObject obj)
    {
        base.init(obj);
        ElementInfo[] exports = obj.transform.GetComponent<UIElementComponent>().exports as ElementInfo[];
    }
}
