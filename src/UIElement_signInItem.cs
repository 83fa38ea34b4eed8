/*
 * Binds five exported objects of a prefab to typed UI fields, one of them a nested element with
 * its own export list. Each is taken by fixed index and registered as a child.
 */
using ShineEngine;

public class UIElement_signInItem:UIElement
{
	public UIImage Image_check;
	public UIElement_itemCommon2 itemCommon2;
	public UIText Text_day;
	public UIImageLoader Image_bg1;
	public UIImageLoader Image_day;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		ElementInfo[] elist=obj.transform.GetComponent<UIElementComponent>().exports;
		Image_check=new UIImage();
		Image_check.name="Image_check";
		Image_check.init(elist[0].obj);
		registChild(Image_check);
		// The nested element's init reads the export list of the object passed to it, not this
		// element's list.
		itemCommon2=new UIElement_itemCommon2();
		itemCommon2.name="itemCommon2";
		itemCommon2.init(elist[1].obj);
		registChild(itemCommon2);
		Text_day=new UIText();
		Text_day.name="Text_day";
		Text_day.init(elist[2].obj);
		registChild(Text_day);
		Image_bg1=new UIImageLoader();
		Image_bg1.name="Image_bg1";
		Image_bg1.init(elist[3].obj);
		registChild(Image_bg1);
		Image_day=new UIImageLoader();
		Image_day.name="Image_day";
		Image_day.init(elist[4].obj);
		registChild(Image_day);
	}
}
