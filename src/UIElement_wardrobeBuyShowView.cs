/*
 * Wraps a wardrobe purchase preview. A background, a cost icon loader and text, a scroll view of
 * UIElement_wardrobeShowItem rows, a buy button with its text, and a title are bound from exports
 * 0 to 6 in that order.
 */
using ShineEngine;

/// <summary>
/// 衣柜购买展示(UIPart)
/// </summary>
public class UIElement_wardrobeBuyShowView : UIElement
{
	public UIImage bg;
	public UIImageLoader Image_cost;
	public UIText Text_cost;
	public UISScrollView<UIElement_wardrobeShowItem> sScrollView;
	public UIButton Button_buy;
	public UIText Text_buy;
	public UIText Text_title;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		bg=new UIImage();
		bg.name="bg";
		bg.init(infos[0].obj);
		registChild(bg);
		
		Image_cost=new UIImageLoader();
		Image_cost.name="Image_cost";
		Image_cost.init(infos[1].obj);
		registChild(Image_cost);
		
		Text_cost=new UIText();
		Text_cost.name="Text_cost";
		Text_cost.init(infos[2].obj);
		registChild(Text_cost);
		
		sScrollView=new UISScrollView<UIElement_wardrobeShowItem>();
		// The scroll view gets its row factory before its own init. Each row it creates is a new
		// UIElement_wardrobeShowItem, whose init in turn expects at least five exports on the row
		// object.
		sScrollView.setCreateFunc(()=>{return new UIElement_wardrobeShowItem();});
		sScrollView.name="sScrollView";
		sScrollView.init(infos[3].obj);
		registChild(sScrollView);
		
		Button_buy=new UIButton();
		Button_buy.name="Button_buy";
		Button_buy.init(infos[4].obj);
		registChild(Button_buy);
		
		Text_buy=new UIText();
		Text_buy.name="Text_buy";
		Text_buy.init(infos[5].obj);
		registChild(Text_buy);
		
		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(infos[6].obj);
		registChild(Text_title);
	}
}
