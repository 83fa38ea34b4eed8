/*
 * Binds the six exports of a simple item display by index. prop, card and buildIcon get plain
 * UIObject wrappers. Image_item and buildIcon_Image_item are UIImageLoader, and a UIText sits at
 * infos[2].
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// 物品显示器-简单
/// </summary>
public class UIElement_awesomeitemSimple:UIElement
{
	public UIObject prop;
	public UIImageLoader Image_item;
	public UIText Text;
	public UIObject card;
	public UIObject buildIcon;
	public UIImageLoader buildIcon_Image_item;

	public override void init(GameObject obj)
	{
		base.init(obj);

		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;

		prop=new UIObject();
		prop.name="prop";
		prop.init(infos[0].obj);
		registChild(prop);

		Image_item=new UIImageLoader();
		Image_item.name="Image_item";
		Image_item.init(infos[1].obj);
		registChild(Image_item);

		Text=new UIText();
		Text.name="Text";
		Text.init(infos[2].obj);
		registChild(Text);

		card=new UIObject();
		card.name="card";
		card.init(infos[3].obj);
		registChild(card);

		buildIcon=new UIObject();
		buildIcon.name="buildIcon";
		buildIcon.init(infos[4].obj);
		registChild(buildIcon);

		// buildIcon_Image_item is infos[5]. It is passed to this element's registChild directly,
		// the same as buildIcon, even though its name puts it under buildIcon.
		buildIcon_Image_item=new UIImageLoader();
		buildIcon_Image_item.name="buildIcon_Image_item";
		buildIcon_Image_item.init(infos[5].obj);
		registChild(buildIcon_Image_item);
	}
}
