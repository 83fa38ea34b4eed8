/*
 * Binds export 0 to the image loader Image_item and export 1 to the text downText. This happens in
 * init, after base.init and in that order.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_itemCommon3:UIElement
{
	public UIImageLoader Image_item;
	public UIText downText;

	public override void init(GameObject obj)
	{
		base.init(obj);

		var a=obj.transform.GetComponent<UIElementComponent>().exports;

		Image_item=new UIImageLoader();
		Image_item.name="Image_item";
		Image_item.init(a[0].obj);
		registChild(Image_item);

		downText=new UIText();
		downText.name="downText";
		downText.init(a[1].obj);
		registChild(downText);
	}
}
