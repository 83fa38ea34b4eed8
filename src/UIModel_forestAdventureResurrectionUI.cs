/*
 * Binds the twelve exported objects of the forest adventure resurrection screen to typed fields,
 * at indices 0 to 11 in declaration order. As in the other models, base setup runs first, then
 * each child is constructed, named, initialized on its export and registered. The reward scroll
 * view receives its item factory before its init runs.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// 棋牌-森林冒险 复活界面(界面)
/// </summary>
public class UIModel_forestAdventureResurrectionUI:UIModel
{
	public UIButton Button_close;
	public UIButton Button_help;
	public UIObject node_time;
	public UISScrollView<UIElement_forestAdventureRewardItem> scrollReward;
	public UIButton Button_resurrection;
	public UIText Text_prompt;
	public UIText Text_reward;
	public UIText Text_cost;
	public UIElement_commonResourceColumn commonResourceColumn;
	public UIImage Image_spine;
	public UIText Text_cost2;
	public UISkeletonGraphic Spine_littleDevil;

	public override void init(GameObject obj)
	{
		base.init(obj);

		ElementInfo[] exports = obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close = new UIButton();
		Button_close.name = "Button_close";
		Button_close.init(exports[0].obj);
		this.registChild(Button_close);
		Button_help = new UIButton();
		Button_help.name = "Button_help";
		Button_help.init(exports[1].obj);
		this.registChild(Button_help);
		node_time = new UIObject();
		node_time.name = "node_time";
		node_time.init(exports[2].obj);
		this.registChild(node_time);
		// This uses the same factory pattern as the chest reward screen: each call yields a new
		// UIElement_forestAdventureRewardItem, and the factory is set before init.
		scrollReward = new UISScrollView<UIElement_forestAdventureRewardItem>();
		scrollReward.setCreateFunc(() => { return new UIElement_forestAdventureRewardItem();});
		scrollReward.name = "scrollReward";
		scrollReward.init(exports[3].obj);
		this.registChild(scrollReward);
		Button_resurrection = new UIButton();
		Button_resurrection.name = "Button_resurrection";
		Button_resurrection.init(exports[4].obj);
		this.registChild(Button_resurrection);
		Text_prompt = new UIText();
		Text_prompt.name = "Text_prompt";
		Text_prompt.init(exports[5].obj);
		this.registChild(Text_prompt);
		Text_reward = new UIText();
		Text_reward.name = "Text_reward";
		Text_reward.init(exports[6].obj);
		this.registChild(Text_reward);
		// Text_cost and Text_cost2 are separate UIText fields bound to exports 7 and 10. This
		// class only binds them and leaves filling either one to the code that uses the model.
		Text_cost = new UIText();
		Text_cost.name = "Text_cost";
		Text_cost.init(exports[7].obj);
		this.registChild(Text_cost);
		commonResourceColumn = new UIElement_commonResourceColumn();
		commonResourceColumn.name = "commonResourceColumn";
		commonResourceColumn.init(exports[8].obj);
		this.registChild(commonResourceColumn);
		Image_spine = new UIImage();
		Image_spine.name = "Image_spine";
		Image_spine.init(exports[9].obj);
		this.registChild(Image_spine);
		Text_cost2 = new UIText();
		Text_cost2.name = "Text_cost2";
		Text_cost2.init(exports[10].obj);
		this.registChild(Text_cost2);
		// Spine_littleDevil is a UISkeletonGraphic at index 11, distinct from the UIImage
		// Image_spine at index 9.
		Spine_littleDevil = new UISkeletonGraphic();
		Spine_littleDevil.name = "Spine_littleDevil";
		Spine_littleDevil.init(exports[11].obj);
		this.registChild(Spine_littleDevil);

	}
}
