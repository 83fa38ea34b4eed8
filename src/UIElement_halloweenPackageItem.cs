/*
 * Binds a package element, reading exports 0 to 6 by index and registering each wrapper as a
 * child. It creates a scroll view of UIElement_itemCommon2 entries, then day and time texts, a
 * time image, a raw image, and receive and lock buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

/// <summary>
/// UIElement_halloweenPackageItem
/// </summary>
public class UIElement_halloweenPackageItem:UIElement
{
	public UISScrollView<UIElement_itemCommon2> items;
	public UIText Text_day;
	public UIImage Image_time;
	public UIText Text_time;
	public UIRawImage Image_receive;
	public UIButton Button_receive;
	public UIButton Button_lock;

	public override void init(GameObject obj)
	{
		base.init(obj);

		ElementInfo[] list=obj.transform.GetComponent<UIElementComponent>().exports;

		items=new UISScrollView<UIElement_itemCommon2>();
		// The factory is set before init, so the scroll view already has it when it is
		// initialized. Each call returns a new UIElement_itemCommon2.
		items.setCreateFunc(()=>
		{
			return new UIElement_itemCommon2();
		});
		items.name="items";
		items.init(list[0].obj);
		registChild(items);

		Text_day=new UIText();
		Text_day.name="Text_day";
		Text_day.init(list[1].obj);
		registChild(Text_day);

		Image_time=new UIImage();
		Image_time.name="Image_time";
		Image_time.init(list[2].obj);
		registChild(Image_time);

		Text_time=new UIText();
		Text_time.name="Text_time";
		Text_time.init(list[3].obj);
		registChild(Text_time);

		// Index 4 is wrapped as UIRawImage, not UIImage.
		Image_receive=new UIRawImage();
		Image_receive.name="Image_receive";
		Image_receive.init(list[4].obj);
		registChild(Image_receive);

		Button_receive=new UIButton();
		Button_receive.name="Button_receive";
		Button_receive.init(list[5].obj);
		registChild(Button_receive);

		Button_lock=new UIButton();
		Button_lock.name="Button_lock";
		Button_lock.init(list[6].obj);
		registChild(Button_lock);
	}
}
