/*
 * Binds five exported objects, indexes 0 to 4, to typed wrapper fields. In init, each wrapper is
 * constructed, named after its field, initialised with its export and passed to registChild, in
 * field order.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_itemBuildingLevelUp:UIElement
{
	public UIImageLoader Image_item;
	public UIImage Image_consume;
	public UIText Text_consume;
	public UIButton Button;
	public UIImage Image_plus;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// The export order fixes the binding: Image_item takes index 0 and Button index 3.
		var a=obj.transform.GetComponent<UIElementComponent>().exports;

		Image_item=new UIImageLoader();
		Image_item.name="Image_item";
		Image_item.init(a[0].obj);
		registChild(Image_item);

		Image_consume=new UIImage();
		Image_consume.name="Image_consume";
		Image_consume.init(a[1].obj);
		registChild(Image_consume);

		Text_consume=new UIText();
		Text_consume.name="Text_consume";
		Text_consume.init(a[2].obj);
		registChild(Text_consume);

		Button=new UIButton();
		Button.name="Button";
		Button.init(a[3].obj);
		registChild(Button);

		Image_plus=new UIImage();
		Image_plus.name="Image_plus";
		Image_plus.init(a[4].obj);
		registChild(Image_plus);
	}
}
