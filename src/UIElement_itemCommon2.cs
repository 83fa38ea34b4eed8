/*
 * Binds eleven exported objects of a UI prefab to typed wrapper fields. init reads the exports
 * from the GameObject's UIElementComponent. Then, for each field in order, it constructs a
 * wrapper, names it, initialises it with the export at a fixed index and registers it with
 * registChild. The fields are null until init runs.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_itemCommon2:UIElement
{
	public UIImage bg_white1;
	public UIButton prop;
	public UIImageLoader prop_Image_item;
	public UIText downText;
	public UIObject buff;
	public UIText upText;
	public UIObject buildIcon;
	public UIImageLoader buildIcon_Image_item;
	public UIText Text_percent;
	public UIImage Image_percent;
	public UIImageLoader Image_tag;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// At least eleven exports are needed, indexes 0 to 10. With fewer, the first missing index
		// throws, and the wrappers built before it stay assigned and registered.
		var a=obj.transform.GetComponent<UIElementComponent>().exports;

		bg_white1=new UIImage();
		bg_white1.name="bg_white1";
		bg_white1.init(a[0].obj);
		registChild(bg_white1);

		prop=new UIButton();
		prop.name="prop";
		prop.init(a[1].obj);
		registChild(prop);

		// prop and prop_Image_item are separate wrappers over exports 1 and 2. Here prop is a
		// UIButton, while its image is an image loader.
		prop_Image_item=new UIImageLoader();
		prop_Image_item.name="prop_Image_item";
		prop_Image_item.init(a[2].obj);
		registChild(prop_Image_item);

		downText=new UIText();
		downText.name="downText";
		downText.init(a[3].obj);
		registChild(downText);

		buff=new UIObject();
		buff.name="buff";
		buff.init(a[4].obj);
		registChild(buff);

		upText=new UIText();
		upText.name="upText";
		upText.init(a[5].obj);
		registChild(upText);

		buildIcon=new UIObject();
		buildIcon.name="buildIcon";
		buildIcon.init(a[6].obj);
		registChild(buildIcon);

		buildIcon_Image_item=new UIImageLoader();
		buildIcon_Image_item.name="buildIcon_Image_item";
		buildIcon_Image_item.init(a[7].obj);
		registChild(buildIcon_Image_item);

		Text_percent=new UIText();
		Text_percent.name="Text_percent";
		Text_percent.init(a[8].obj);
		registChild(Text_percent);

		Image_percent=new UIImage();
		Image_percent.name="Image_percent";
		Image_percent.init(a[9].obj);
		registChild(Image_percent);

		Image_tag=new UIImageLoader();
		Image_tag.name="Image_tag";
		Image_tag.init(a[10].obj);
		registChild(Image_tag);
	}
}
