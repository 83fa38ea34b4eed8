/*
 * Binds a card-collect element to five exported children at indices 0 to 4. After base.init, each
 * child is created, named, initialized on its export and registered in order.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// UIElement_activityInfoCardCollect
/// </summary>
public class UIElement_activityInfoCardCollect:UIElement
{
	public UIImageLoader icon;
	public UIText Text;
	public UIImageLoader rate;
	public UIObject cardRoot;
	public UIImageLoader icon_bg;
	public override void init(UnityEngine.GameObject obj)
	{
	    base.init(obj);
	    ElementInfo[] exports = (obj.transform.GetComponent<UIElementComponent>()).exports;
	    // Three of the five slots are image loaders, at indices 0, 2 and 4; index 1 is a text and
	    // index 3 a plain object.
	    icon = new UIImageLoader();
	    icon.name = "icon";
	    icon.init(exports[0].obj);
	    this.registChild(icon);
	    Text = new UIText();
	    Text.name = "Text";
	    Text.init(exports[1].obj);
	    this.registChild(Text);
	    rate = new UIImageLoader();
	    rate.name = "rate";
	    rate.init(exports[2].obj);
	    this.registChild(rate);
	    cardRoot = new UIObject();
	    cardRoot.name = "cardRoot";
	    cardRoot.init(exports[3].obj);
	    this.registChild(cardRoot);
	    icon_bg = new UIImageLoader();
	    icon_bg.name = "icon_bg";
	    icon_bg.init(exports[4].obj);
	    this.registChild(icon_bg);
	}
}
