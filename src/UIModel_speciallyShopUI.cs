/*
 * Binds the shop screen's four exports to a scroll view of UIElement_speciallyShopLink entries, a
 * close button, a time element and a reset-time text.
 */
using UnityEngine;
using ShineEngine;
public class UIModel_speciallyShopUI:ShineEngine.UIModel
{
	public ShineEngine.UISScrollView<UIElement_speciallyShopLink> sScrollView;
	public ShineEngine.UIButton Button_close;
	public UIElement_node_time node_time;
	public ShineEngine.UIText Text_resetTime;
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		ShineEngine.ElementInfo[] infos=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		// The factory creates a new link element for each entry. It is set before init, so the
		// view has it during setup.
		this.sScrollView=new ShineEngine.UISScrollView<UIElement_speciallyShopLink>();
		this.sScrollView.setCreateFunc(() =>
		{
			return new UIElement_speciallyShopLink();
		});
		this.sScrollView.name="sScrollView";
		this.sScrollView.init(infos[0].obj);
		registChild(this.sScrollView);
		this.Button_close=new ShineEngine.UIButton();
		this.Button_close.name="Button_close";
		this.Button_close.init(infos[1].obj);
		registChild(this.Button_close);
		// node_time is a composite element bound to export 2; the indices run 0 to 3.
		this.node_time = new UIElement_node_time();
		this.node_time.name="node_time";
		this.node_time.init(infos[2].obj);
		this.registChild(this.node_time);
		this.Text_resetTime=new ShineEngine.UIText();
		this.Text_resetTime.name="Text_resetTime";
		this.Text_resetTime.init(infos[3].obj);
		registChild(this.Text_resetTime);
	}
}
