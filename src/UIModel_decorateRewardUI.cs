/*
 * Binds six exported prefab nodes, indices 0 to 5, to typed fields: init calls base.init, reads
 * the UIElementComponent exports and for each entry creates the declared wrapper type, names it,
 * initialises it on that node and registers it as a child.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// GENERATE EXPORT BEGIN
/// GENERATE BY ShinePlugin

public class UIModel_decorateRewardUI:UIModel
{
	public UIText text_title;
	public UIButton Text_cost;
	public UIRawImageLoader image_icon;
	public UIElement_decorateCostItem decorateCostItem;
	public UIObject animator;
	public UIButton Button;

	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;

		text_title=new UIText();
		text_title.name="text_title";
		text_title.init(infos[0].obj);
		registChild(text_title);

		Text_cost=new UIButton();
		Text_cost.name="Text_cost";
		Text_cost.init(infos[1].obj);
		registChild(Text_cost);

		image_icon=new UIRawImageLoader();
		image_icon.name="image_icon";
		image_icon.init(infos[2].obj);
		registChild(image_icon);

		// The UIElement_decorateCostItem at index 3 is initialised on its node the same way as the
		// plain wrappers, then registered as a child.
		decorateCostItem=new UIElement_decorateCostItem();
		decorateCostItem.name="decorateCostItem";
		decorateCostItem.init(infos[3].obj);
		registChild(decorateCostItem);

		animator=new UIObject();
		animator.name="animator";
		animator.init(infos[4].obj);
		registChild(animator);

		Button=new UIButton();
		Button.name="Button";
		Button.init(infos[5].obj);
		registChild(Button);

	}
}
/// GENERATE EXPORT END
