/*
 * Binds a fish exchange screen. After base.init, init reads the exports array and wires 11
 * wrappers by position, slots 0 to 10, to buttons, texts and container objects. Each field is tied
 * to its slot only by index, so reordering exports in the prefab rebinds fields to other objects.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// 此ui可使用c#语法编写
/// </summary>
public class UIModel_fishExchangeUI:UIModel
{
	/// <summary>
	/// Fields are null until init assigns them.
	/// </summary>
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
	public UIButton rewardAddPack;

	public override void init(GameObject obj)
	{
		base.init(obj);
		
		// At least 11 exports are needed. infos[10] (rewardAddPack) is the last lookup, and a
		// shorter array throws before it is bound.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(infos[0].obj);
		registChild(Button_close);
		
		title=new UIText();
		title.name="title";
		title.init(infos[1].obj);
		registChild(title);
		
		dse=new UIText();
		dse.name="dse";
		dse.init(infos[2].obj);
		registChild(dse);
		
		exchangebtn=new UIButton();
		exchangebtn.name="exchangebtn";
		exchangebtn.init(infos[3].obj);
		registChild(exchangebtn);
		
		exchangecount=new UIText();
		exchangecount.name="exchangecount";
		exchangecount.init(infos[4].obj);
		registChild(exchangecount);
		
		exchangeCost=new UIText();
		exchangeCost.name="exchangeCost";
		exchangeCost.init(infos[5].obj);
		registChild(exchangeCost);
		
		level=new UIObject();
		level.name="level";
		level.init(infos[6].obj);
		registChild(level);
		
		// levelbtn is a separate export from level at slot 6, so the button and the object are
		// registered as two children.
		levelbtn=new UIButton();
		levelbtn.name="levelbtn";
		levelbtn.init(infos[7].obj);
		registChild(levelbtn);
		
		exchangeRoot=new UIObject();
		exchangeRoot.name="exchangeRoot";
		exchangeRoot.init(infos[8].obj);
		registChild(exchangeRoot);
		
		rewardPack=new UIButton();
		rewardPack.name="rewardPack";
		rewardPack.init(infos[9].obj);
		registChild(rewardPack);
		
		rewardAddPack=new UIButton();
		rewardAddPack.name="rewardAddPack";
		rewardAddPack.init(infos[10].obj);
		registChild(rewardAddPack);
		
	}
}
