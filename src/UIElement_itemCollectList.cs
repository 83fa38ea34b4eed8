/*
 * Binds two exports to fields: index 0 to the image loader Image_icon and index 1 to the text
 * Text_number. The wrappers are built, named and registered in init, and the fields are null until
 * it is called.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_itemCollectList:UIElement
{
	public UIImageLoader Image_icon;
	public UIText Text_number;

	public override void init(GameObject obj)
	{
		base.init(obj);

		var a=obj.transform.GetComponent<UIElementComponent>().exports;

		Image_icon=new UIImageLoader();
		Image_icon.name="Image_icon";
		Image_icon.init(a[0].obj);
		registChild(Image_icon);

		Text_number=new UIText();
		Text_number.name="Text_number";
		Text_number.init(a[1].obj);
		registChild(Text_number);
	}
}
