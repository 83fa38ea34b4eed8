/*
 * Binds a build item to five exports: three image loaders, a lock image and a button. Each is
 * bound by index and registered so the parent element tracks it.
 */
using ShineEngine;

public class UIElement_collectBuildItem:UIElement
{
	public UIImageLoader item_common_Image_spec;
	public UIImageLoader item_common_frame;
	public UIImageLoader item_common_Image;
	public UIImage item_Image_lock;
	public UIButton item_common_btn;
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// Positions 0 to 4 are read in field order. A collection slot built from this type
		// therefore needs an object with at least five exports in this order.
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		item_common_Image_spec=new UIImageLoader();item_common_Image_spec.name="item_common_Image_spec";item_common_Image_spec.init(exports[0].obj);registChild(item_common_Image_spec);
		item_common_frame=new UIImageLoader();item_common_frame.name="item_common_frame";item_common_frame.init(exports[1].obj);registChild(item_common_frame);
		item_common_Image=new UIImageLoader();item_common_Image.name="item_common_Image";item_common_Image.init(exports[2].obj);registChild(item_common_Image);
		item_Image_lock=new UIImage();item_Image_lock.name="item_Image_lock";item_Image_lock.init(exports[3].obj);registChild(item_Image_lock);
		item_common_btn=new UIButton();item_common_btn.name="item_common_btn";item_common_btn.init(exports[4].obj);registChild(item_common_btn);
	}
}
