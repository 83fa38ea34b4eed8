/*
 * Binds the gift panel's fourteen exports, slots 0 to 13, to typed wrappers, naming each one and
 * registering it as a child in declaration order. Besides the title, buy and close controls and
 * several text fields, it holds four UIElement_itemCommon2 elements and a scroll view of
 * UIElement_communityGiftInfoItem rows. Nothing here sets text or content; init only creates and
 * attaches the wrappers.
 */
using UnityEngine;using UnityEngine.UI;using System.Collections;using System.Collections.Generic;using ShineEngine;
/// <summary>
/// 社团礼包
/// </summary>
public class UIModel_communityGiftUI:UIModel
{
	public UIText Text_title;
	public UIButton Button_close;
	public UIButton Button_buy;
	public UIText Text_buy;
	public UIText leftCount;
	public UIImage Image_rmb;
	public UIText endText;
	public UIElement_itemCommon2 item0;
	public UIElement_itemCommon2 item1;
	public UIElement_itemCommon2 item2;
	public UIElement_itemCommon2 item3;
	public UIRawImageLoader Image_left;
	public UIText Text_gold;
	public UISScrollView<UIElement_communityGiftInfoItem> scroll;
	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] arr=obj.transform.GetComponent<UIElementComponent>().exports;
		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(arr[0].obj);
		registChild(Text_title);
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(arr[1].obj);
		registChild(Button_close);
		Button_buy=new UIButton();
		Button_buy.name="Button_buy";
		Button_buy.init(arr[2].obj);
		registChild(Button_buy);
		Text_buy=new UIText();
		Text_buy.name="Text_buy";
		Text_buy.init(arr[3].obj);
		registChild(Text_buy);
		leftCount=new UIText();
		leftCount.name="leftCount";
		leftCount.init(arr[4].obj);
		registChild(leftCount);
		Image_rmb=new UIImage();
		Image_rmb.name="Image_rmb";
		Image_rmb.init(arr[5].obj);
		registChild(Image_rmb);
		endText=new UIText();
		endText.name="endText";
		endText.init(arr[6].obj);
		registChild(endText);
		// item0 to item3 are four fixed instances on slots 7 to 10 rather than a list, so their
		// count is set by these fields and the prefab's exports.
		item0=new UIElement_itemCommon2();
		item0.name="item0";
		item0.init(arr[7].obj);
		registChild(item0);
		item1=new UIElement_itemCommon2();
		item1.name="item1";
		item1.init(arr[8].obj);
		registChild(item1);
		item2=new UIElement_itemCommon2();
		item2.name="item2";
		item2.init(arr[9].obj);
		registChild(item2);
		item3=new UIElement_itemCommon2();
		item3.name="item3";
		item3.init(arr[10].obj);
		registChild(item3);
		Image_left=new UIRawImageLoader();
		Image_left.name="Image_left";
		Image_left.init(arr[11].obj);
		registChild(Image_left);
		Text_gold=new UIText();
		Text_gold.name="Text_gold";
		Text_gold.init(arr[12].obj);
		registChild(Text_gold);
		// As with the other scroll views, the row factory is set before init on arr[13]. That is
		// the last slot, so the exports array must hold at least 14 entries.
		scroll=new UISScrollView<UIElement_communityGiftInfoItem>();
		scroll.setCreateFunc(()=> {return new UIElement_communityGiftInfoItem();});
		scroll.name="scroll";
		scroll.init(arr[13].obj);
		registChild(scroll);
	}
}
