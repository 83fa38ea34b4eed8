/*
 * Binds nineteen exported objects of the scene tips prefab to wrappers, slots 0 to 18 in field
 * order. init reads the exports list from the root's UIElementComponent. For each slot it
 * constructs a wrapper of the field's type, names it after the field, initialises it on that
 * object and registers it as a child of this model. Most entries are UIButton pop items; lteItem
 * and newTownItem are typed elements, and five are plain objects. The fields are null until init
 * runs.
 */
using UnityEngine;
using ShineEngine;

//generated begin
/// <summary>
/// UIModel_sceneTipsUI
/// </summary>
public class UIModel_sceneTipsUI:UIModel
{
	/// <summary>
	/// 按钮组件iconBtn
	/// </summary>
	public UIButton iconBtn;
	/// <summary>
	/// 文本组件textTips
	/// </summary>
	public UIText textTips;
	/// <summary>
	/// 按钮组件buildingLevelUp
	/// </summary>
	public UIButton buildingLevelUp;
	/// <summary>
	/// 组件组件coin
	/// </summary>
	public UIObject coin;
	/// <summary>
	/// 组件组件iconBtnRoot
	/// </summary>
	public UIObject iconBtnRoot;
	/// <summary>
	/// 人物故事 主线
	/// </summary>
	public UIButton taskPopItem;
	/// <summary>
	/// 人物故事
	/// </summary>
	public UIButton branchTaskPopItem;
	/// <summary>
	/// 全局功能建筑的点击item
	/// </summary>
	public UIButton functionBuildItem;
	/// <summary>
	/// 每日挑战
	/// </summary>
	public UIButton dailyChallengePopItem;
	/// <summary>
	/// klondikePopItem
	/// </summary>
	public UIButton klondikePopItem;
	/// <summary>
	/// 公主扩建
	/// </summary>
	public UIButton adventurePopItem;
	/// <summary>
	/// 亲密度
	/// </summary>
	public UIButton personalPopItem;
	/// <summary>
	/// 装修
	/// </summary>
	public UIButton decoratePopItem;
	/// <summary>
	/// 限时主题
	/// </summary>
	public UIElement_lteTipsItem lteItem;
	/// <summary>
	/// fb
	/// </summary>
	public UIObject fbItem;
	/// <summary>
	/// lteRewardItem
	/// </summary>
	public UIObject lteRewardItem;
	/// <summary>
	/// 晚餐派对界面入口
	/// </summary>
	public UIObject DinnerPartyRoot;
	/// <summary>
	/// subMapPopItem
	/// </summary>
	public UIButton subMapPopItem;
	/// <summary>
	/// 美丽新世界
	/// </summary>
	public UIElement_newTownTipsItem newTownItem;
	
	/// <summary>
	/// Call with the instantiated prefab root before reading any field. The base model is
	/// initialised first, so it is ready before any registChild call below.
	/// </summary>
	public override void init(GameObject obj)
	{
		base.init(obj);
		
		// The root needs a UIElementComponent whose exports hold at least 19 entries, since slot
		// 18 is the highest read.
		var export=obj.transform.GetComponent<UIElementComponent>().exports;
		
		iconBtn=new UIButton();
		iconBtn.name="iconBtn";
		iconBtn.init(export[0].obj);
		this.registChild(iconBtn);

		textTips=new UIText();
		textTips.name="textTips";
		textTips.init(export[1].obj);
		this.registChild(textTips);

		buildingLevelUp=new UIButton();
		buildingLevelUp.name="buildingLevelUp";
		buildingLevelUp.init(export[2].obj);
		this.registChild(buildingLevelUp);

		coin=new UIObject();
		coin.name="coin";
		coin.init(export[3].obj);
		this.registChild(coin);

		iconBtnRoot=new UIObject();
		iconBtnRoot.name="iconBtnRoot";
		iconBtnRoot.init(export[4].obj);
		this.registChild(iconBtnRoot);

		// Slots 5 to 12 are eight UIButton pop items in a row, from taskPopItem to
		// decoratePopItem. Because they share one type, a reordered export list would bind the
		// wrong buttons with no error in this code.
		taskPopItem=new UIButton();
		taskPopItem.name="taskPopItem";
		taskPopItem.init(export[5].obj);
		this.registChild(taskPopItem);

		branchTaskPopItem=new UIButton();
		branchTaskPopItem.name="branchTaskPopItem";
		branchTaskPopItem.init(export[6].obj);
		this.registChild(branchTaskPopItem);

		functionBuildItem=new UIButton();
		functionBuildItem.name="functionBuildItem";
		functionBuildItem.init(export[7].obj);
		this.registChild(functionBuildItem);

		dailyChallengePopItem=new UIButton();
		dailyChallengePopItem.name="dailyChallengePopItem";
		dailyChallengePopItem.init(export[8].obj);
		this.registChild(dailyChallengePopItem);

		klondikePopItem=new UIButton();
		klondikePopItem.name="klondikePopItem";
		klondikePopItem.init(export[9].obj);
		this.registChild(klondikePopItem);

		adventurePopItem=new UIButton();
		adventurePopItem.name="adventurePopItem";
		adventurePopItem.init(export[10].obj);
		this.registChild(adventurePopItem);

		personalPopItem=new UIButton();
		personalPopItem.name="personalPopItem";
		personalPopItem.init(export[11].obj);
		this.registChild(personalPopItem);

		decoratePopItem=new UIButton();
		decoratePopItem.name="decoratePopItem";
		decoratePopItem.init(export[12].obj);
		this.registChild(decoratePopItem);

		// lteItem on slot 13 is a UIElement_lteTipsItem rather than a button. It is followed by
		// plain objects on slots 14 to 16.
		lteItem=new UIElement_lteTipsItem();
		lteItem.name="lteItem";
		lteItem.init(export[13].obj);
		this.registChild(lteItem);

		fbItem=new UIObject();
		fbItem.name="fbItem";
		fbItem.init(export[14].obj);
		this.registChild(fbItem);

		lteRewardItem=new UIObject();
		lteRewardItem.name="lteRewardItem";
		lteRewardItem.init(export[15].obj);
		this.registChild(lteRewardItem);

		DinnerPartyRoot=new UIObject();
		DinnerPartyRoot.name="DinnerPartyRoot";
		DinnerPartyRoot.init(export[16].obj);
		this.registChild(DinnerPartyRoot);

		subMapPopItem=new UIButton();
		subMapPopItem.name="subMapPopItem";
		subMapPopItem.init(export[17].obj);
		this.registChild(subMapPopItem);

		// newTownItem, a UIElement_newTownTipsItem on slot 18, is the last binding. A new field
		// appended after it would take slot 19.
		newTownItem=new UIElement_newTownTipsItem();
		newTownItem.name="newTownItem";
		newTownItem.init(export[18].obj);
		this.registChild(newTownItem);
	}
}
//generated end
