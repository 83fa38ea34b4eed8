/*
 * Binds the small-amount main screen's eight exports, in array order 0 to 7, to typed fields,
 * initialising each on its GameObject and registering it with the model.
 */
using UnityEngine;
using ShineEngine;
public class UIModel_smallAmountMainUI:ShineEngine.UIModel
{
	public ShineEngine.UIButton Button_close;
	public UIElement_node_time node_time;
	public ShineEngine.UIText Text_time;
	public ShineEngine.UISScrollView<UIElement_smallAmountMainItem> rewards;
	public UIElement_smallAmountMainItem rewardItem;
	public ShineEngine.UIObject top;
	public ShineEngine.UIObject bottom;
	public ShineEngine.UIObject animator;
	/// <summary>
	/// Reads indices 0 to 7, so the exports array needs at least 8 entries; a shorter one throws
	/// IndexOutOfRangeException partway through.
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		ShineEngine.ElementInfo[] infos=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		this.Button_close=new ShineEngine.UIButton();
		this.Button_close.name="Button_close";
		this.Button_close.init(infos[0].obj);
		registChild(this.Button_close);
		this.node_time = new UIElement_node_time();
		this.node_time.name="node_time";
		this.node_time.init(infos[1].obj);
		this.registChild(this.node_time);
		this.Text_time=new ShineEngine.UIText();
		this.Text_time.name="Text_time";
		this.Text_time.init(infos[2].obj);
		registChild(this.Text_time);
		// rewards builds its entries through a factory that returns a new
		// UIElement_smallAmountMainItem on each call. The factory is installed before init, so it
		// is in place when the view initialises.
		this.rewards=new ShineEngine.UISScrollView<UIElement_smallAmountMainItem>();
		this.rewards.setCreateFunc(() =>
		{
			return new UIElement_smallAmountMainItem();
		});
		this.rewards.name="rewards";
		this.rewards.init(infos[3].obj);
		registChild(this.rewards);
		// rewardItem is a separate instance of the same item type, bound on its own to export 4
		// rather than created by the rewards factory.
		this.rewardItem = new UIElement_smallAmountMainItem();
		this.rewardItem.name="rewardItem";
		this.rewardItem.init(infos[4].obj);
		this.registChild(this.rewardItem);
		this.top=new ShineEngine.UIObject();
		this.top.name="top";
		this.top.init(infos[5].obj);
		registChild(this.top);
		this.bottom=new ShineEngine.UIObject();
		this.bottom.name="bottom";
		this.bottom.init(infos[6].obj);
		registChild(this.bottom);
		this.animator=new ShineEngine.UIObject();
		this.animator.name="animator";
		this.animator.init(infos[7].obj);
		registChild(this.animator);
	}
}
