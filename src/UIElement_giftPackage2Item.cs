/*
 * Builds a composite element from twelve exports of obj's UIElementComponent. Indices 0–5 become
 * plain text, button and image wrappers, and indices 6–11 become six UIElement_giftPackage1Item
 * children. Children are named, initialised and registered in index order, so the tree is built
 * depth first: each giftPackage1Item finishes building its own itemCommon2 before the next index
 * is read. Field order and export order must match exactly.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// giftPackage2Item
/// </summary>
public class UIElement_giftPackage2Item:UIElement
{
	public UIText Text;
	public UIButton Button_Button;
	public UIText Button_revertTime;
	public UIText Button_Text;
	public UIImage Button_rmb;
	public UIImage Button_coin;
	public UIElement_giftPackage1Item item_giftPackage1Item;
	public UIElement_giftPackage1Item item_giftPackage1Item1;
	public UIElement_giftPackage1Item item_giftPackage1Item2;
	public UIElement_giftPackage1Item item_giftPackage1Item3;
	public UIElement_giftPackage1Item item_giftPackage1Item4;
	public UIElement_giftPackage1Item item_giftPackage1Item5;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		
		// At least twelve entries are needed. With eleven, reading index 11 throws after the first
		// five package items are registered, which leaves item_giftPackage1Item5 null.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Text=new UIText();
		Text.name="Text";
		Text.init(infos[0].obj);
		registChild(Text);
		Button_Button=new UIButton();
		Button_Button.name="Button_Button";
		Button_Button.init(infos[1].obj);
		registChild(Button_Button);
		Button_revertTime=new UIText();
		Button_revertTime.name="Button_revertTime";
		Button_revertTime.init(infos[2].obj);
		registChild(Button_revertTime);
		Button_Text=new UIText();
		Button_Text.name="Button_Text";
		Button_Text.init(infos[3].obj);
		registChild(Button_Text);
		Button_rmb=new UIImage();
		Button_rmb.name="Button_rmb";
		Button_rmb.init(infos[4].obj);
		registChild(Button_rmb);
		Button_coin=new UIImage();
		Button_coin.name="Button_coin";
		Button_coin.init(infos[5].obj);
		registChild(Button_coin);
		// Each package item reads its own UIElementComponent on infos[6..11].obj rather than this
		// array, and takes that component's exports[0] for its itemCommon2. An exception inside
		// that call also stops the remaining assignments here.
		item_giftPackage1Item=new UIElement_giftPackage1Item();
		item_giftPackage1Item.name="item_giftPackage1Item";
		item_giftPackage1Item.init(infos[6].obj);
		registChild(item_giftPackage1Item);
		item_giftPackage1Item1=new UIElement_giftPackage1Item();
		item_giftPackage1Item1.name="item_giftPackage1Item1";
		item_giftPackage1Item1.init(infos[7].obj);
		registChild(item_giftPackage1Item1);
		item_giftPackage1Item2=new UIElement_giftPackage1Item();
		item_giftPackage1Item2.name="item_giftPackage1Item2";
		item_giftPackage1Item2.init(infos[8].obj);
		registChild(item_giftPackage1Item2);
		item_giftPackage1Item3=new UIElement_giftPackage1Item();
		item_giftPackage1Item3.name="item_giftPackage1Item3";
		item_giftPackage1Item3.init(infos[9].obj);
		registChild(item_giftPackage1Item3);
		item_giftPackage1Item4=new UIElement_giftPackage1Item();
		item_giftPackage1Item4.name="item_giftPackage1Item4";
		item_giftPackage1Item4.init(infos[10].obj);
		registChild(item_giftPackage1Item4);
		item_giftPackage1Item5=new UIElement_giftPackage1Item();
		item_giftPackage1Item5.name="item_giftPackage1Item5";
		item_giftPackage1Item5.init(infos[11].obj);
		registChild(item_giftPackage1Item5);
	}
}
