/*
 * Binds six exported objects, at indexes 0 to 5, to a button, an image loader, two texts and two
 * images. Each wrapper is created, named, initialized on its export and registered as a child of
 * this element, in that order.
 */
using ShineEngine;

/// <summary>
/// 组件UIElement_commonResourceColumnItem
/// </summary>
public class UIElement_commonResourceColumnItem:UIElement
{
	public UIButton Button;
	public UIImageLoader Image_icon;
	public UIText Text_num;
	public UIText Text_addNum;
	public UIImage Image_red;
	public UIImage Image_add;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// The exports array needs at least six entries. A shorter one throws at the first missing
		// index, after the earlier children are already registered.
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		Button=new UIButton();
		Button.name="Button";
		Button.init(exports[0].obj);
		registChild(Button);
		Image_icon=new UIImageLoader();
		Image_icon.name="Image_icon";
		Image_icon.init(exports[1].obj);
		registChild(Image_icon);
		Text_num=new UIText();
		Text_num.name="Text_num";
		Text_num.init(exports[2].obj);
		registChild(Text_num);
		Text_addNum=new UIText();
		Text_addNum.name="Text_addNum";
		Text_addNum.init(exports[3].obj);
		registChild(Text_addNum);
		Image_red=new UIImage();
		Image_red.name="Image_red";
		Image_red.init(exports[4].obj);
		registChild(Image_red);
		Image_add=new UIImage();
		Image_add.name="Image_add";
		Image_add.init(exports[5].obj);
		registChild(Image_add);
	}
}
