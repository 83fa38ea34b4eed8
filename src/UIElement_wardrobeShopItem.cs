/*
 * Wraps a wardrobe shop row, the row type that UIElement_wardrobeEndView's scroll view factory
 * creates. A background button, an item icon loader, and prosperity and cost icon loaders each
 * paired with a text are bound from exports 0 to 5.
 */
using ShineEngine;

/// <summary>
/// 衣柜商店Item(UIPart)
/// </summary>
public class UIElement_wardrobeShopItem : UIElement
{
	public UIButton Image_bg;
	public UIImageLoader Image_item;
	public UIImageLoader Image_prosperity;
	public UIText Text_prosperity;
	public UIImageLoader Image_cost;
	public UIText Text_cost;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		// Image_bg is created as a UIButton despite its name, so the object at export 0 takes the
		// button wrapper rather than an image wrapper.
		Image_bg=new UIButton();
		Image_bg.name="Image_bg";
		Image_bg.init(infos[0].obj);
		registChild(Image_bg);
		
		Image_item=new UIImageLoader();
		Image_item.name="Image_item";
		Image_item.init(infos[1].obj);
		registChild(Image_item);
		
		Image_prosperity=new UIImageLoader();
		Image_prosperity.name="Image_prosperity";
		Image_prosperity.init(infos[2].obj);
		registChild(Image_prosperity);
		
		Text_prosperity=new UIText();
		Text_prosperity.name="Text_prosperity";
		Text_prosperity.init(infos[3].obj);
		registChild(Text_prosperity);
		
		Image_cost=new UIImageLoader();
		Image_cost.name="Image_cost";
		Image_cost.init(infos[4].obj);
		registChild(Image_cost);
		
		Text_cost=new UIText();
		Text_cost.name="Text_cost";
		Text_cost.init(infos[5].obj);
		registChild(Text_cost);
	}
}
