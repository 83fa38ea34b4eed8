/*
 * Binds four exported objects by index to three image loaders and one image, in the order
 * Image_border, Image_bg_color, Image_decor, Image_icon, and registers each as a child.
 */
using ShineEngine;

/// <summary>
/// 组件UIElement_communityBadgesView
/// </summary>
public class UIElement_communityBadgesView:UIElement
{
	public UIImageLoader Image_border;
	public UIImage Image_bg_color;
	public UIImageLoader Image_decor;
	public UIImageLoader Image_icon;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		Image_border=new UIImageLoader();
		Image_border.name="Image_border";
		Image_border.init(exports[0].obj);
		registChild(Image_border);
		// Image_bg_color, at index 1, is the only plain UIImage here; the other three are
		// UIImageLoader wrappers.
		Image_bg_color=new UIImage();
		Image_bg_color.name="Image_bg_color";
		Image_bg_color.init(exports[1].obj);
		registChild(Image_bg_color);
		Image_decor=new UIImageLoader();
		Image_decor.name="Image_decor";
		Image_decor.init(exports[2].obj);
		registChild(Image_decor);
		Image_icon=new UIImageLoader();
		Image_icon.name="Image_icon";
		Image_icon.init(exports[3].obj);
		registChild(Image_icon);
	}
}
