/*
 * Binds four exports, indexes 0 to 3, to an image loader, two texts and a plain object. init
 * constructs, names, initialises and registers each wrapper in field order, and the fields stay
 * null until it runs.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_itemCommon4:UIElement
{
	public UIImageLoader Image_item;
	public UIText downText;
	public UIObject timeLimit;
	public UIText Text_time;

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

		// timeLimit and Text_time come from their own exports, 2 and 3, so each can be handled on
		// its own.
		timeLimit=new UIObject();
		timeLimit.name="timeLimit";
		timeLimit.init(a[2].obj);
		registChild(timeLimit);

		Text_time=new UIText();
		Text_time.name="Text_time";
		Text_time.init(a[3].obj);
		registChild(Text_time);
	}
}
