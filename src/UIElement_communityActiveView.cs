/*
 * Binds three exported objects, at indexes 0, 1 and 2, to a text, an image loader and an image.
 * Each is named and registered as a child after the base init.
 */
using ShineEngine;

/// <summary>
/// 组件UIElement_communityActiveView
/// </summary>
public class UIElement_communityActiveView:UIElement
{
	public UIText Text_active;
	public UIImageLoader Image_active;
	public UIImage Image_dot;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// An exports array with fewer than three entries makes init throw partway through.
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		Text_active=new UIText();
		Text_active.name="Text_active";
		Text_active.init(exports[0].obj);
		registChild(Text_active);
		Image_active=new UIImageLoader();
		Image_active.name="Image_active";
		Image_active.init(exports[1].obj);
		registChild(Image_active);
		Image_dot=new UIImage();
		Image_dot.name="Image_dot";
		Image_dot.init(exports[2].obj);
		registChild(Image_dot);
	}
}
