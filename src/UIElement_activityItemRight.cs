/*
 * Binds the single exported object at slot 0 to a nested UIElement_outerItem, runs that element's
 * own init on it, and registers it as this element's only child.
 */
using ShineEngine;
using UnityEngine;

public class UIElement_activityItemRight:UIElement
{
    public UIElement_outerItem activityItem;
		
    public override void init(GameObject obj)
    {
        base.init(obj);
        ElementInfo[] exports = obj.transform.GetComponent<UIElementComponent>().exports as ElementInfo[];
        activityItem=new UIElement_outerItem();
        activityItem.name="activityItem";
        activityItem.init(exports[0].obj);
        this.registChild(activityItem);
    }
}
