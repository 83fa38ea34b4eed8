/*
 * Binds a bag item slot by wrapping six exported objects by index. These are a count text, an item
 * icon loader, a background button, a line image, a clock object and its text. Each is named,
 * initialized and registered as a child in turn.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

/// <summary>
/// UIElement_itemBag
/// </summary>
public class UIElement_itemBag:UIElement
{
	public UIText Text_num;
	public UIImageLoader Image_item;
	public UIButton bg_white1;
	public UIImage light_line;
	public UIObject clock;
	public UIText clock_Text;

	public override void init(GameObject obj)
	{
		base.init(obj);

		ElementInfo[] list=obj.transform.GetComponent<UIElementComponent>().exports;

		Text_num=new UIText();
		Text_num.name="Text_num";
		Text_num.init(list[0].obj);
		registChild(Text_num);

		Image_item=new UIImageLoader();
		Image_item.name="Image_item";
		Image_item.init(list[1].obj);
		registChild(Image_item);

		bg_white1=new UIButton();
		bg_white1.name="bg_white1";
		bg_white1.init(list[2].obj);
		registChild(bg_white1);

		light_line=new UIImage();
		light_line.name="light_line";
		light_line.init(list[3].obj);
		registChild(light_line);

		// The clock object and its text are separate children at indices 4 and 5, so each needs
		// its own export entry.
		clock=new UIObject();
		clock.name="clock";
		clock.init(list[4].obj);
		registChild(clock);

		clock_Text=new UIText();
		clock_Text.name="clock_Text";
		clock_Text.init(list[5].obj);
		registChild(clock_Text);
	}
}
