/*
 * Wraps the ten exported objects of one prefab in typed UI wrappers, taking them by position from
 * the UIElementComponent's exports, so exports[0] becomes reward and exports[9] becomes sale_tag.
 * Each wrapper is named, initialised on its exported object and then registered as a child, in
 * that order.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// giftPackGroupWelcomeBackItem
/// </summary>
public class UIElement_giftPackGroupWelcomeBackItem:UIElement
{
	public UIObject reward;
	public UIObject reward1;
	public UIObject reward2;
	public UIText Text_extra;
	public UIImage extra;
	public UIText Text_rmb;
	public UIRawImage liuguang;
	public UIText Text_sale;
	public UIButton Button_buy;
	public UIObject sale_tag;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		
		// Indices 0 to 9 are read, so the array must hold at least ten entries, and any extra
		// entries are ignored. If obj has no such component, the .exports access throws
		// NullReferenceException.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		reward=new UIObject();
		reward.name="reward";
		reward.init(infos[0].obj);
		registChild(reward);
		reward1=new UIObject();
		reward1.name="reward1";
		reward1.init(infos[1].obj);
		registChild(reward1);
		reward2=new UIObject();
		reward2.name="reward2";
		reward2.init(infos[2].obj);
		registChild(reward2);
		Text_extra=new UIText();
		Text_extra.name="Text_extra";
		Text_extra.init(infos[3].obj);
		registChild(Text_extra);
		extra=new UIImage();
		extra.name="extra";
		extra.init(infos[4].obj);
		registChild(extra);
		Text_rmb=new UIText();
		Text_rmb.name="Text_rmb";
		Text_rmb.init(infos[5].obj);
		registChild(Text_rmb);
		liuguang=new UIRawImage();
		liuguang.name="liuguang";
		liuguang.init(infos[6].obj);
		registChild(liuguang);
		Text_sale=new UIText();
		Text_sale.name="Text_sale";
		Text_sale.init(infos[7].obj);
		registChild(Text_sale);
		Button_buy=new UIButton();
		Button_buy.name="Button_buy";
		Button_buy.init(infos[8].obj);
		registChild(Button_buy);
		sale_tag=new UIObject();
		sale_tag.name="sale_tag";
		sale_tag.init(infos[9].obj);
		registChild(sale_tag);
	}
}
