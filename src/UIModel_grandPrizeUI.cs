/*
 * Binds a prefab instance to typed view fields. init reads the UIElementComponent export list from
 * the root GameObject and wraps each entry, by position, in a button, text, image loader, plain
 * object or reward scroll view. Each wrapper is named, initialised on its exported GameObject and
 * registered as a child of this model, so a field is null until init has reached it.
 */
using ShineEngine;
using UnityEngine;

public class UIModel_grandPrizeUI : UIModel
{
	public UIButton Button_close;
	public UIImageLoader Image_grand;
	public UIText Text_title;
	public UIText Text_reward;
	public UIText Text_gold;
	public UIObject barMask;
	public UIImageLoader Image_slider_icon;
	public UIText Text_slider;
	public UIText Text_stage;
	public UISScrollView<UIElement_grandPrizeItem> scroll_reward;

	public override void init(GameObject obj)
	{
		base.init(obj);
		// Exports are matched purely by index, so exports[0] through exports[9] must stay in this
		// order. If the component is missing, reading .exports throws, and a list shorter than ten
		// entries throws IndexOutOfRangeException at the first absent index.
		ElementInfo[] exports = obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close = new UIButton();
		Button_close.name = "Button_close";
		Button_close.init(exports[0].obj);
		base.registChild(Button_close);
		Image_grand = new UIImageLoader();
		Image_grand.name = "Image_grand";
		Image_grand.init(exports[1].obj);
		base.registChild(Image_grand);
		Text_title = new UIText();
		Text_title.name = "Text_title";
		Text_title.init(exports[2].obj);
		base.registChild(Text_title);
		Text_reward = new UIText();
		Text_reward.name = "Text_reward";
		Text_reward.init(exports[3].obj);
		base.registChild(Text_reward);
		Text_gold = new UIText();
		Text_gold.name = "Text_gold";
		Text_gold.init(exports[4].obj);
		base.registChild(Text_gold);
		barMask = new UIObject();
		barMask.name = "barMask";
		barMask.init(exports[5].obj);
		base.registChild(barMask);
		Image_slider_icon = new UIImageLoader();
		Image_slider_icon.name = "Image_slider_icon";
		Image_slider_icon.init(exports[6].obj);
		base.registChild(Image_slider_icon);
		Text_slider = new UIText();
		Text_slider.name = "Text_slider";
		Text_slider.init(exports[7].obj);
		base.registChild(Text_slider);
		Text_stage = new UIText();
		Text_stage.name = "Text_stage";
		Text_stage.init(exports[8].obj);
		base.registChild(Text_stage);
		scroll_reward = new UISScrollView<UIElement_grandPrizeItem>();
		// The item factory is set before init, so it is already in place when the scroll view
		// initialises, and each call returns a new UIElement_grandPrizeItem.
		scroll_reward.setCreateFunc((() => { return new UIElement_grandPrizeItem(); }));
		scroll_reward.name = "scroll_reward";
		scroll_reward.init(exports[9].obj);
		base.registChild(scroll_reward);
	}
}
