/*
 * Binds three exports to fields: index 0 to the image loader Image_icon, 1 to Text_name and 2 to
 * Text_des. Each is constructed, named, initialised and registered in init.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_itemHelp:UIElement
{
	public UIImageLoader Image_icon;
	public UIText Text_name;
	public UIText Text_des;

	public override void init(GameObject obj)
	{
		base.init(obj);

		var a=obj.transform.GetComponent<UIElementComponent>().exports;

		Image_icon=new UIImageLoader();
		Image_icon.name="Image_icon";
		Image_icon.init(a[0].obj);
		registChild(Image_icon);

		Text_name=new UIText();
		Text_name.name="Text_name";
		Text_name.init(a[1].obj);
		registChild(Text_name);

		Text_des=new UIText();
		Text_des.name="Text_des";
		Text_des.init(a[2].obj);
		registChild(Text_des);
	}
}
