/*
 * Binds a two-child element: after base.init it wraps exports[0] as the Text_collect text and
 * exports[1] as the icon image loader, naming and registering each in that order.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// UIElement_activityHelpCollect
/// </summary>
public class UIElement_activityHelpCollect:UIElement
{
	public UIText Text_collect;
	public UIImageLoader icon;
	public override void init(UnityEngine.GameObject obj)
	{
	    base.init(obj);
	    ElementInfo[] exports = (obj.transform.GetComponent<UIElementComponent>()).exports;
	    Text_collect = new UIText();
	    Text_collect.name = "Text_collect";
	    Text_collect.init(exports[0].obj);
	    this.registChild(Text_collect);
	    icon = new UIImageLoader();
	    icon.name = "icon";
	    icon.init(exports[1].obj);
	    this.registChild(icon);
	}
}
