/*
 * Binds the purchase panel to its prefab. init takes the exports array from the root's
 * UIElementComponent and wraps slots 0 to 4, in order, as a close button, three pass elements and
 * a prompt text. Each pass slot gets its own element type, and each widget is initialised on its
 * slot's object and then registered as a child.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// 购买(UIModel_battlePassProShopUI)
/// </summary>
public class UIModel_battlePassProShopUI:UIModel
{
	/** 返回 */
	public UIButton Button_close;
	/// <summary>
	/// Slots 1, 2 and 3 must hold the gold, diamond and royal pass objects, in that order.
	/// </summary>
	public UIElement_battlePassProGoldPassItem goldPassItem;
	public UIElement_battlePassProDiamondPassItem diamondPassItem;
	public UIElement_battlePassProRoyalPassItem royalPassItem;
	public UIText Text_prompt;

	public override void init(GameObject obj)
	{
		base.init(obj);

		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;

		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[0].obj);
		registChild(Button_close);

		goldPassItem=new UIElement_battlePassProGoldPassItem();
		goldPassItem.name="goldPassItem";
		goldPassItem.init(exports[1].obj);
		registChild(goldPassItem);

		diamondPassItem=new UIElement_battlePassProDiamondPassItem();
		diamondPassItem.name="diamondPassItem";
		diamondPassItem.init(exports[2].obj);
		registChild(diamondPassItem);

		royalPassItem=new UIElement_battlePassProRoyalPassItem();
		royalPassItem.name="royalPassItem";
		royalPassItem.init(exports[3].obj);
		registChild(royalPassItem);

		Text_prompt=new UIText();
		Text_prompt.name="Text_prompt";
		Text_prompt.init(exports[4].obj);
		registChild(Text_prompt);
	}
}
