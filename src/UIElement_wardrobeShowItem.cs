/*
 * Wraps a wardrobe preview row, the row type that UIElement_wardrobeBuyShowView's scroll view
 * factory creates. A background button, an item icon loader, a coin loader, price text and a tip
 * text are bound from exports 0 to 4.
 */
using ShineEngine;

/// <summary>
/// 衣柜展示子项(UIPart)
/// </summary>
public class UIElement_wardrobeShowItem : UIElement
{
	public UIButton Image_bg;
	public UIImageLoader Image_item;
	public UIImageLoader coin;
	public UIText price;
	public UIText Text_tip;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		// As in the shop row, Image_bg is a UIButton, not an image wrapper.
		Image_bg=new UIButton();
		Image_bg.name="Image_bg";
		Image_bg.init(infos[0].obj);
		registChild(Image_bg);
		
		Image_item=new UIImageLoader();
		Image_item.name="Image_item";
		Image_item.init(infos[1].obj);
		registChild(Image_item);
		
		coin=new UIImageLoader();
		coin.name="coin";
		coin.init(infos[2].obj);
		registChild(coin);
		
		price=new UIText();
		price.name="price";
		price.init(infos[3].obj);
		registChild(price);
		
		Text_tip=new UIText();
		Text_tip.name="Text_tip";
		Text_tip.init(infos[4].obj);
		registChild(Text_tip);
	}
}
