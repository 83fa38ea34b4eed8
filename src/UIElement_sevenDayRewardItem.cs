/*
 * Binds the six exported objects of a reward item. init reads the UIElementComponent exports on
 * the given GameObject and assigns indices 0 to 5 to the fields in declaration order. Each one is
 * wrapped, named after its field, initialised and registered as a child.
 */
using ShineEngine;

/// <summary>
/// 七日奖励Item(auto generated)
/// </summary>
public class UIElement_sevenDayRewardItem:UIElement
{
	public UIText Text_title;
	public UIImageLoader Image_reward;
	public UIButton Button_reward;
	public UIText Text_count;
	public UIObject effectRoot;
	public UIImage Image_select;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);

		// The position of each entry alone decides which field it fills, so the exports must keep
		// this order and hold at least six entries.
		var list=obj.transform.GetComponent<UIElementComponent>().exports;

		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(list[0].obj);
		this.registChild(Text_title);

		Image_reward=new UIImageLoader();
		Image_reward.name="Image_reward";
		Image_reward.init(list[1].obj);
		this.registChild(Image_reward);

		Button_reward=new UIButton();
		Button_reward.name="Button_reward";
		Button_reward.init(list[2].obj);
		this.registChild(Button_reward);

		Text_count=new UIText();
		Text_count.name="Text_count";
		Text_count.init(list[3].obj);
		this.registChild(Text_count);

		// effectRoot is a plain UIObject at index 4, not an image or text wrapper.
		effectRoot=new UIObject();
		effectRoot.name="effectRoot";
		effectRoot.init(list[4].obj);
		this.registChild(effectRoot);

		Image_select=new UIImage();
		Image_select.name="Image_select";
		Image_select.init(list[5].obj);
		this.registChild(Image_select);

	}
}
