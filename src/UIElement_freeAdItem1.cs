/*
 * Binds four exported objects to a center object, a background image, an icon loader and one text.
 * The slot layout is the same as the first four slots of freeAdItem.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_freeAdItem1 : UIElement
{
	public UIObject center;
	public UIImage bg;
	public UIImageLoader icon;
	public UIText text;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		// An exports array with fewer than four entries throws when a missing slot is read.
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
	}
}
