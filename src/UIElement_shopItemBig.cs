/*
 * Binds four exported objects of a prefab to typed UI fields, reading each from the
 * UIElementComponent export list at a fixed index and registering it as a child.
 */
using ShineEngine;

public class UIElement_shopItemBig:UIElement
{
	public UIImageLoader Image_item;
	public UIText Text_num;
	public UIImage timeLimit;
	public UIText Text_time;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// Fewer than four exports throws at the first missing index.
		ElementInfo[] elist=obj.transform.GetComponent<UIElementComponent>().exports;
		Image_item=new UIImageLoader();
		Image_item.name="Image_item";
		Image_item.init(elist[0].obj);
		registChild(Image_item);
		Text_num=new UIText();
		Text_num.name="Text_num";
		Text_num.init(elist[1].obj);
		registChild(Text_num);
		timeLimit=new UIImage();
		timeLimit.name="timeLimit";
		timeLimit.init(elist[2].obj);
		registChild(timeLimit);
		Text_time=new UIText();
		Text_time.name="Text_time";
		Text_time.init(elist[3].obj);
		registChild(Text_time);
	}
}
