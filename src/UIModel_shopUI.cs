/*
 * Binds the shop screen's prefab to typed wrappers. After base.init, init walks fifteen export
 * positions from the root's UIElementComponent, creating, naming, initializing and registering one
 * child per field. Some exports are composite elements (UIElement_shopGift, UIElement_gold) with
 * their own init. One is a custom scroll view with an item factory, and another is a
 * UISkeletonGraphic.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// 商店界面(自动生成)
/// </summary>
public class UIModel_shopUI:UIModel
{
	public UIButton Button_close;
	public UISCustomScrollView<UIElement_shopGift> sScroll;
	public UIText Text;
	public UIElement_shopGift FirstShop_shopGift_0;
	public UIElement_shopGift FirstShop_shopGift_1;
	public UIElement_shopGift FirstShop_shopGift_2;
	public UIElement_gold FirstShop_gold_1;
	public UIObject FirstShop;
	public UIButton FirstShop_btnExpand;
	public UIObject btnExpandRoot;
	public UISkeletonGraphic rewardPig;
	public UIObject top_ui;
	public UIObject activityDoubleTime;
	public UIText doubleText;
	public UIText activityDoubleTime_text;

	public override void init(GameObject obj)
	{
		base.init(obj);
		// Positions 0 to 14 are fixed by the field order below, so the prefab must export at least
		// 15 objects in exactly this order.
		var exports=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[0].obj);
		registChild(Button_close);
		sScroll=new UISCustomScrollView<UIElement_shopGift>();
		// Registers the UIElement_shopGift factory before init, so it is already set when the
		// scroll view's init runs.
		sScroll.setCreateFunc(()=>new UIElement_shopGift());
		sScroll.name="sScroll";
		sScroll.init(exports[1].obj);
		registChild(sScroll);
		Text=new UIText();
		Text.name="Text";
		Text.init(exports[2].obj);
		registChild(Text);
		// The three FirstShop_shopGift entries are standalone instances of the same element type
		// the scroll view builds. Each is bound to its own export (3, 4, 5) rather than produced
		// by the factory.
		FirstShop_shopGift_0=new UIElement_shopGift();
		FirstShop_shopGift_0.name="FirstShop_shopGift_0";
		FirstShop_shopGift_0.init(exports[3].obj);
		registChild(FirstShop_shopGift_0);
		FirstShop_shopGift_1=new UIElement_shopGift();
		FirstShop_shopGift_1.name="FirstShop_shopGift_1";
		FirstShop_shopGift_1.init(exports[4].obj);
		registChild(FirstShop_shopGift_1);
		FirstShop_shopGift_2=new UIElement_shopGift();
		FirstShop_shopGift_2.name="FirstShop_shopGift_2";
		FirstShop_shopGift_2.init(exports[5].obj);
		registChild(FirstShop_shopGift_2);
		FirstShop_gold_1=new UIElement_gold();
		FirstShop_gold_1.name="FirstShop_gold_1";
		FirstShop_gold_1.init(exports[6].obj);
		registChild(FirstShop_gold_1);
		FirstShop=new UIObject();
		FirstShop.name="FirstShop";
		FirstShop.init(exports[7].obj);
		registChild(FirstShop);
		FirstShop_btnExpand=new UIButton();
		FirstShop_btnExpand.name="FirstShop_btnExpand";
		FirstShop_btnExpand.init(exports[8].obj);
		registChild(FirstShop_btnExpand);
		btnExpandRoot=new UIObject();
		btnExpandRoot.name="btnExpandRoot";
		btnExpandRoot.init(exports[9].obj);
		registChild(btnExpandRoot);
		rewardPig=new UISkeletonGraphic();
		rewardPig.name="rewardPig";
		rewardPig.init(exports[10].obj);
		registChild(rewardPig);
		top_ui=new UIObject();
		top_ui.name="top_ui";
		top_ui.init(exports[11].obj);
		registChild(top_ui);
		activityDoubleTime=new UIObject();
		activityDoubleTime.name="activityDoubleTime";
		activityDoubleTime.init(exports[12].obj);
		registChild(activityDoubleTime);
		doubleText=new UIText();
		doubleText.name="doubleText";
		doubleText.init(exports[13].obj);
		registChild(doubleText);
		activityDoubleTime_text=new UIText();
		activityDoubleTime_text.name="activityDoubleTime_text";
		activityDoubleTime_text.init(exports[14].obj);
		registChild(activityDoubleTime_text);
	}
}
