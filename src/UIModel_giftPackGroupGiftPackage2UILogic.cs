/*
 * Binds a gift-package panel with a scroll list and three fixed items to typed fields. After
 * base.init it reads the root's exports array and fills fields by index 0 to 9. Each wrapper is
 * named, initialized and registered with registChild in that order.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

public class UIModel_giftPackGroupGiftPackage2UILogic:UIModel
{
	public UIButton Button_close;
	public UIButton Node_gold_Button_gold;
	public UIRawImageLoader Image_bg;
	public UIText Text_time;
	public UISScrollView<UIElement_giftPackage2Item> sScroll;
	public UIObject FirstShop;
	public UIText Node_gold_Text_num;
	public UIElement_giftPackage2Item FirstShop_giftPackage2Item_1;
	public UIElement_giftPackage2Item FirstShop_giftPackage2Item_2;
	public UIElement_giftPackage2Item FirstShop_giftPackage2Item_3;

	public override void init(GameObject obj)
	{
		base.init(obj);
	
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[0].obj);
		registChild(Button_close);
		Node_gold_Button_gold=new UIButton();
		Node_gold_Button_gold.name="Node_gold_Button_gold";
		Node_gold_Button_gold.init(exports[1].obj);
		registChild(Node_gold_Button_gold);
		Image_bg=new UIRawImageLoader();
		Image_bg.name="Image_bg";
		Image_bg.init(exports[2].obj);
		registChild(Image_bg);
		Text_time=new UIText();
		Text_time.name="Text_time";
		Text_time.init(exports[3].obj);
		registChild(Text_time);
		// The scroll view receives its factory before init runs, so the factory is already set for
		// any item creation from init onward. Each call returns a fresh
		// UIElement_giftPackage2Item, so the factory never shares an instance between items.
		sScroll=new UISScrollView<UIElement_giftPackage2Item>();
		sScroll.setCreateFunc(()=>
		{
			return new UIElement_giftPackage2Item();
		});
		sScroll.name="sScroll";
		sScroll.init(exports[4].obj);
		registChild(sScroll);
		FirstShop=new UIObject();
		FirstShop.name="FirstShop";
		FirstShop.init(exports[5].obj);
		registChild(FirstShop);
		Node_gold_Text_num=new UIText();
		Node_gold_Text_num.name="Node_gold_Text_num";
		Node_gold_Text_num.init(exports[6].obj);
		registChild(Node_gold_Text_num);
		// Exports 7, 8 and 9 are three separate UIElement_giftPackage2Item instances, bound
		// directly under their own names, apart from the scroll view's factory-made items.
		FirstShop_giftPackage2Item_1=new UIElement_giftPackage2Item();
		FirstShop_giftPackage2Item_1.name="FirstShop_giftPackage2Item_1";
		FirstShop_giftPackage2Item_1.init(exports[7].obj);
		registChild(FirstShop_giftPackage2Item_1);
		FirstShop_giftPackage2Item_2=new UIElement_giftPackage2Item();
		FirstShop_giftPackage2Item_2.name="FirstShop_giftPackage2Item_2";
		FirstShop_giftPackage2Item_2.init(exports[8].obj);
		registChild(FirstShop_giftPackage2Item_2);
		FirstShop_giftPackage2Item_3=new UIElement_giftPackage2Item();
		FirstShop_giftPackage2Item_3.name="FirstShop_giftPackage2Item_3";
		FirstShop_giftPackage2Item_3.init(exports[9].obj);
		registChild(FirstShop_giftPackage2Item_3);
	}
}
