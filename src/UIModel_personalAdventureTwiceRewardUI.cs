/// <summary>
/// Binds eight exported objects of the twice-reward prefab to three buttons and five texts. It
/// reads slots 0 to 7 in declaration order and registers each wrapper as a child once bound.
/// </summary>
public class UIModel_personalAdventureTwiceRewardUI:ShineEngine.UIModel
{
	public ShineEngine.UIButton btn_ads;
	public ShineEngine.UIText txt_adsCoin;
	public ShineEngine.UIText txt_title;
	public ShineEngine.UIButton btn_close;
	public ShineEngine.UIText txt_cost;
	public ShineEngine.UIButton btn_receive;
	public ShineEngine.UIText txt_receive;
	public ShineEngine.UIText txt_tips;
	/// <summary>
	/// Needs a UIElementComponent on obj and at least eight exports. A short array throws at the
	/// first missing slot, leaving the fields after it null.
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		ShineEngine.ElementInfo[] exps=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		btn_ads=new ShineEngine.UIButton();
		btn_ads.name="btn_ads";
		btn_ads.init(exps[0].obj);
		this.registChild(btn_ads);
		txt_adsCoin=new ShineEngine.UIText();
		txt_adsCoin.name="txt_adsCoin";
		txt_adsCoin.init(exps[1].obj);
		this.registChild(txt_adsCoin);
		txt_title=new ShineEngine.UIText();
		txt_title.name="txt_title";
		txt_title.init(exps[2].obj);
		this.registChild(txt_title);
		btn_close=new ShineEngine.UIButton();
		btn_close.name="btn_close";
		btn_close.init(exps[3].obj);
		this.registChild(btn_close);
		txt_cost=new ShineEngine.UIText();
		txt_cost.name="txt_cost";
		txt_cost.init(exps[4].obj);
		this.registChild(txt_cost);
		// btn_receive at slot 5 and txt_receive at slot 6 sit next to each other. Swapping them in
		// the prefab export list would hand each wrapper the other's object.
		btn_receive=new ShineEngine.UIButton();
		btn_receive.name="btn_receive";
		btn_receive.init(exps[5].obj);
		this.registChild(btn_receive);
		txt_receive=new ShineEngine.UIText();
		txt_receive.name="txt_receive";
		txt_receive.init(exps[6].obj);
		this.registChild(txt_receive);
		txt_tips=new ShineEngine.UIText();
		txt_tips.name="txt_tips";
		txt_tips.init(exps[7].obj);
		this.registChild(txt_tips);
	}
}
