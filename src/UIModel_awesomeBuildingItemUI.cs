/*
 * Binds the awesome building item reward prompt. After base setup, init maps exports 0 to 6 onto a
 * prompt text, a reward scroll view, no and yes buttons with their texts, and a skeleton-graphic
 * title, naming and registering each.
 */
using UnityEngine;
using ShineEngine;


public class UIModel_awesomeBuildingItemUI : UIModel
{
	public UIText Text_rewardPrompt;
	public UISScrollView<UIElement_buildItemPreSaleItem> sScroll_reward;
	public UIButton Btn_rewardNo;
	public UIButton Btn_rewardYes;
	public UIText Text_rewardNo;
	public UIText Text_rewardYes;
	public UISkeletonGraphic title;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		var elements=obj.transform.GetComponent<UIElementComponent>().exports;
		Text_rewardPrompt=new UIText();
		Text_rewardPrompt.name="Text_rewardPrompt";
		Text_rewardPrompt.init(elements[0].obj);
		registChild(Text_rewardPrompt);
		
		// sScroll_reward is the one list here. Its factory is set before init and returns a new
		// UIElement_buildItemPreSaleItem on each call.
		sScroll_reward=new UISScrollView<UIElement_buildItemPreSaleItem>();
		sScroll_reward.setCreateFunc(()=>new UIElement_buildItemPreSaleItem());
		sScroll_reward.name="sScroll_reward";
		sScroll_reward.init(elements[1].obj);
		registChild(sScroll_reward);
		
		Btn_rewardNo=new UIButton();
		Btn_rewardNo.name="Btn_rewardNo";
		Btn_rewardNo.init(elements[2].obj);
		registChild(Btn_rewardNo);
		
		Btn_rewardYes=new UIButton();
		Btn_rewardYes.name="Btn_rewardYes";
		Btn_rewardYes.init(elements[3].obj);
		registChild(Btn_rewardYes);
		
		// The button texts follow both buttons, at 4 and 5, rather than sitting next to their
		// buttons at 2 and 3.
		Text_rewardNo=new UIText();
		Text_rewardNo.name="Text_rewardNo";
		Text_rewardNo.init(elements[4].obj);
		registChild(Text_rewardNo);
		
		Text_rewardYes=new UIText();
		Text_rewardYes.name="Text_rewardYes";
		Text_rewardYes.init(elements[5].obj);
		registChild(Text_rewardYes);
		
		title=new UISkeletonGraphic();
		title.name="title";
		title.init(elements[6].obj);
		registChild(title);
	}
}
