/*
 * Maps ten exports of obj's UIElementComponent by position onto a nested UIElement_itemCommon2 at
 * index 0 and nine plain button, image, text and object wrappers at indices 1–9. Each one is
 * named, initialised on its exported object and registered as a child, in that order.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// giftPackage3Item
/// </summary>
public class UIElement_giftPackage3Item:UIElement
{
	public UIElement_itemCommon2 itemCommon2;
	public UIButton Button_help;
	public UIButton Button_Button;
	public UIText Text_num;
	public UIImage Button_coin;
	public UIImage Button_rmb;
	public UIText Button_Text;
	public UIText Text_mast;
	public UIObject Button;
	public UIText Text_item_num;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		// The init of itemCommon2 runs on infos[0].obj before any other wrapper in this element is
		// created.
		itemCommon2=new UIElement_itemCommon2();
		itemCommon2.name="itemCommon2";
		itemCommon2.init(infos[0].obj);
		registChild(itemCommon2);
		Button_help=new UIButton();
		Button_help.name="Button_help";
		Button_help.init(infos[1].obj);
		registChild(Button_help);
		Button_Button=new UIButton();
		Button_Button.name="Button_Button";
		Button_Button.init(infos[2].obj);
		registChild(Button_Button);
		Text_num=new UIText();
		Text_num.name="Text_num";
		Text_num.init(infos[3].obj);
		registChild(Text_num);
		Button_coin=new UIImage();
		Button_coin.name="Button_coin";
		Button_coin.init(infos[4].obj);
		registChild(Button_coin);
		Button_rmb=new UIImage();
		Button_rmb.name="Button_rmb";
		Button_rmb.init(infos[5].obj);
		registChild(Button_rmb);
		Button_Text=new UIText();
		Button_Text.name="Button_Text";
		Button_Text.init(infos[6].obj);
		registChild(Button_Text);
		Text_mast=new UIText();
		Text_mast.name="Text_mast";
		Text_mast.init(infos[7].obj);
		registChild(Text_mast);
		// Despite its name, Button is wrapped as a UIObject at index 8, while the two UIButton
		// wrappers sit at indices 1 and 2.
		Button=new UIObject();
		Button.name="Button";
		Button.init(infos[8].obj);
		registChild(Button);
		Text_item_num=new UIText();
		Text_item_num.name="Text_item_num";
		Text_item_num.init(infos[9].obj);
		registChild(Text_item_num);
	}
}
