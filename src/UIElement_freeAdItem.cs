/*
 * Binds five exported objects, in export order, to a center object, a background image, an icon
 * loader and two texts, registering each as a child. The free-ad view item's scroll list creates
 * instances of this element through its factory.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 元素:freeAdItem(道具项（免费获取）)
/// </summary>
public class UIElement_freeAdItem : UIElement
{
	public UIObject center;
	public UIImage bg;
	public UIImageLoader icon;
	public UIText text;
	public UIText text_white;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		// Slots 0 to 4 must match center, bg, icon, text and text_white, in that order.
		ElementInfo[] a=obj.transform.GetComponent<UIElementComponent>().exports;
		
		center=new UIObject();
		center.name="center";
		center.init(a[0].obj);
		registChild(center);
		bg=new UIImage();
		bg.name="bg";
		bg.init(a[1].obj);
		registChild(bg);
		icon=new UIImageLoader();
		icon.name="icon";
		icon.init(a[2].obj);
		registChild(icon);
		text=new UIText();
		text.name="text";
		text.init(a[3].obj);
		registChild(text);
		text_white=new UIText();
		text_white.name="text_white";
		text_white.init(a[4].obj);
		registChild(text_white);
	}
}
