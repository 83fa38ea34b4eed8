/*
 * Binds the exchange screen prefab. init reads the root's UIElementComponent exports and fills the
 * 11 fields from slots 0 to 10 in declaration order, creating, naming, initialising and
 * registering each wrapper as a child. All fields stay null until init runs, and the prefab's
 * export order must match the order used here.
 */
using ShineEngine;

/// <summary>
/// monopolyExchangeUI
/// </summary>
public class UIModel_monopolyExchangeUI:UIModel
{ 
	public UIButton Button_close;
	public UIText title;
	public UIText dse;
	public UIButton exchangebtn;
	public UIText exchangecount;
	public UIText exchangeCost;
	public UIObject level;
	public UIButton levelbtn;
	public UIObject exchangeRoot;
	public UIButton rewardPack;
	public UIButton rewardPackAdd;
	
	///<summary>
	/// 构造UI ///
	///</summary>
	public override void init(UnityEngine.GameObject obj)
	{
		// The base model is set up first, then the children are registered.
		base.init(obj);
		var exports=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close=new UIButton();//close
		Button_close.name="Button_close";
		Button_close.init(exports[0].obj);
		registChild(Button_close);
		title=new UIText();//标题
		title.name="title";
		title.init(exports[1].obj);
		registChild(title);
		dse=new UIText();//描述
		dse.name="dse";
		dse.init(exports[2].obj);
		registChild(dse);
		exchangebtn=new UIButton();//兑换按钮
		exchangebtn.name="exchangebtn";
		exchangebtn.init(exports[3].obj);
		registChild(exchangebtn);
		exchangecount=new UIText();//奖池数量
		exchangecount.name="exchangecount";
		exchangecount.init(exports[4].obj);
		registChild(exchangecount);
		exchangeCost=new UIText();//兑换花费
		exchangeCost.name="exchangeCost";
		exchangeCost.init(exports[5].obj);
		registChild(exchangeCost);
		level=new UIObject();//每多1个等级增加
		level.name="level";
		level.init(exports[6].obj);
		registChild(level);
		levelbtn=new UIButton();//领取等级奖励
		levelbtn.name="levelbtn";
		levelbtn.init(exports[7].obj);
		registChild(levelbtn);
		// exchangeRoot, in slot 8, is bound as a plain UIObject container.
		exchangeRoot=new UIObject();
		exchangeRoot.name="exchangeRoot";
		exchangeRoot.init(exports[8].obj);
		registChild(exchangeRoot);
		rewardPack=new UIButton();//购物车按钮
		rewardPack.name="rewardPack";
		rewardPack.init(exports[9].obj);
		registChild(rewardPack);
		rewardPackAdd=new UIButton();//背包入口+新提示
		rewardPackAdd.name="rewardPackAdd";
		rewardPackAdd.init(exports[10].obj);
		// Slot 10 is the last index read, so the export list needs at least 11 entries.
		registChild(rewardPackAdd);
	}
}
