/*
 * Binds the level unlock dialog's ten exported objects, indices 0 through 9, to typed fields in
 * init. Each wrapper is created, named after its field, initialized on its object, stored and
 * registered as a child, in that order.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// dlcBuyTicketUI(解锁关卡界面)
/// </summary>
public class UIModel_dlcBuyTicketUI:UIModel
{
	public UIButton twoBtn_Button_yes;
	public UIButton twoBtn_Button_no;
	public UIText title;
	public UIText describe;
	public UIText clock;
	public UIText time;
	public UIImageLoader icon;
	public UIText buy_text;
	public UIText quit_Text;
	public UIButton close;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		
		// Index i of exports feeds the i-th block below. The prefab must therefore export at least
		// ten entries in exactly this order.
		ElementInfo[] ks=obj.transform.GetComponent<UIElementComponent>().exports;
		
		var v0=new UIButton();
		v0.name="twoBtn_Button_yes";
		v0.init(ks[0].obj);
		twoBtn_Button_yes=v0;
		registChild(v0);
		var v1=new UIButton();
		v1.name="twoBtn_Button_no";
		v1.init(ks[1].obj);
		twoBtn_Button_no=v1;
		registChild(v1);
		var v2=new UIText();
		v2.name="title";
		v2.init(ks[2].obj);
		title=v2;
		registChild(v2);
		var v3=new UIText();
		v3.name="describe";
		v3.init(ks[3].obj);
		describe=v3;
		registChild(v3);
		var v4=new UIText();
		v4.name="clock";
		v4.init(ks[4].obj);
		clock=v4;
		registChild(v4);
		var v5=new UIText();
		v5.name="time";
		v5.init(ks[5].obj);
		time=v5;
		registChild(v5);
		var v6=new UIImageLoader();
		v6.name="icon";
		v6.init(ks[6].obj);
		icon=v6;
		registChild(v6);
		var v7=new UIText();
		v7.name="buy_text";
		v7.init(ks[7].obj);
		buy_text=v7;
		registChild(v7);
		var v8=new UIText();
		v8.name="quit_Text";
		v8.init(ks[8].obj);
		quit_Text=v8;
		registChild(v8);
		// Index 9 is the last entry read. The close button is bound separately from
		// twoBtn_Button_no at index 1.
		var v9=new UIButton();
		v9.name="close";
		v9.init(ks[9].obj);
		close=v9;
		registChild(v9);
	}
}
