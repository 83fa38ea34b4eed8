/*
 * Binds the water shop entry's eight exports, indices 0 to 7, to typed wrappers: a buy button, a
 * nested item element, two image loaders, a plain image, a countdown text and object, and the buy
 * label. Each wrapper is named, initialised on its exported GameObject and registered as a child
 * before the next one is created.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

///<summary>
///梦幻花店周目包
///</summary>
public class UIElement_dreamFloristWaterShopItem:UIElement
{
	public UIButton Button_buy;
	public UIElement_dreamFloristItem dreamFloristItem;
	public UIImageLoader Image_item;
	public UIImage Image_ad;
	public UIImageLoader Image_currencyIcon;
	public UIText Text_countDown;
	public UIObject countDown;
	public UIText Text_buy;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		
		// If the UIElementComponent is missing or the exports array has fewer than eight entries,
		// init throws partway through. The fields after the failing slot stay null.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Button_buy=new UIButton();
		Button_buy.name="Button_buy";
		Button_buy.init(infos[0].obj);
		registChild(Button_buy);
		
		dreamFloristItem=new UIElement_dreamFloristItem();
		dreamFloristItem.name="dreamFloristItem";
		dreamFloristItem.init(infos[1].obj);
		registChild(dreamFloristItem);
		
		// Image_item at slot 2 and Image_currencyIcon at slot 4 use the image loader wrapper,
		// while Image_ad at slot 3 is a plain UIImage.
		Image_item=new UIImageLoader();
		Image_item.name="Image_item";
		Image_item.init(infos[2].obj);
		registChild(Image_item);
		
		Image_ad=new UIImage();
		Image_ad.name="Image_ad";
		Image_ad.init(infos[3].obj);
		registChild(Image_ad);
		
		Image_currencyIcon=new UIImageLoader();
		Image_currencyIcon.name="Image_currencyIcon";
		Image_currencyIcon.init(infos[4].obj);
		registChild(Image_currencyIcon);
		
		Text_countDown=new UIText();
		Text_countDown.name="Text_countDown";
		Text_countDown.init(infos[5].obj);
		registChild(Text_countDown);
		
		countDown=new UIObject();
		countDown.name="countDown";
		countDown.init(infos[6].obj);
		registChild(countDown);
		
		Text_buy=new UIText();
		Text_buy.name="Text_buy";
		Text_buy.init(infos[7].obj);
		registChild(Text_buy);
		
		
		
	}
}
