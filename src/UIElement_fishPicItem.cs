/*
 * Wraps a prefab instance whose first exported object becomes the icon image loader, registered as
 * this element's only child.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_fishPicItem : UIElement
{
	public UIImageLoader icon;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] a=obj.transform.GetComponent<UIElementComponent>().exports;
		
		icon=new UIImageLoader();
		icon.name="icon";
		icon.init(a[0].obj);
		registChild(icon);
	}
}
