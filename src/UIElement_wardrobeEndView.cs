/*
 * Wraps the wardrobe end screen by binding 19 exported objects, indices 0 to 18, to typed fields
 * in declaration order. It covers a hero raw image, buy and quit buttons with their texts, a
 * scroll view of UIElement_wardrobeShopItem rows, cost and prosperity grid texts, a title, cost
 * and prosperity icons with texts, two tip texts, a border object, cooldown text and image, and a
 * second raw image. Every child is named, initialised and then registered with this element.
 */
using ShineEngine;

/// <summary>
/// 衣柜结束(UIPart)
/// </summary>
public class UIElement_wardrobeEndView : UIElement
{
	public UIRawImage hero;
	public UIButton Button_buy;
	public UIButton Button_quit;
	public UIText Text_buy;
	public UIText Text_quit;
	public UISScrollView<UIElement_wardrobeShopItem> sScrollView;
	public UIText Text_cost_grid;
	public UIText Text_prosperity_grid;
	public UIText Text_title;
	public UIImageLoader Image_cost;
	public UIText Text_cost;
	public UIText Text_tips_expends;
	public UIText Text_tips_acquire;
	public UIImageLoader Image_prosperity;
	public UIText Text_prosperity;
	public UIObject border;
	public UIText Text_cooldown;
	public UIImage Image_cooldown;
	public UIRawImage RawImage;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		
		// These positions are the contract with the prefab, and inserting or removing an export
		// shifts every later field. For example, inserting one at index 5 would give sScrollView
		// the new object and Text_cost_grid the old scroll view object.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		hero=new UIRawImage();
		hero.name="hero";
		hero.init(infos[0].obj);
		registChild(hero);
		
		Button_buy=new UIButton();
		Button_buy.name="Button_buy";
		Button_buy.init(infos[1].obj);
		registChild(Button_buy);
		
		Button_quit=new UIButton();
		Button_quit.name="Button_quit";
		Button_quit.init(infos[2].obj);
		registChild(Button_quit);
		
		Text_buy=new UIText();
		Text_buy.name="Text_buy";
		Text_buy.init(infos[3].obj);
		registChild(Text_buy);
		
		Text_quit=new UIText();
		Text_quit.name="Text_quit";
		Text_quit.init(infos[4].obj);
		registChild(Text_quit);
		
		sScrollView=new UISScrollView<UIElement_wardrobeShopItem>();
		// Each row the scroll view creates is a UIElement_wardrobeShopItem, whose init binds six
		// exports, so the row prefab must carry at least that many.
		sScrollView.setCreateFunc(()=>{return new UIElement_wardrobeShopItem();});
		sScrollView.name="sScrollView";
		sScrollView.init(infos[5].obj);
		registChild(sScrollView);
		
		Text_cost_grid=new UIText();
		Text_cost_grid.name="Text_cost_grid";
		Text_cost_grid.init(infos[6].obj);
		registChild(Text_cost_grid);
		
		Text_prosperity_grid=new UIText();
		Text_prosperity_grid.name="Text_prosperity_grid";
		Text_prosperity_grid.init(infos[7].obj);
		registChild(Text_prosperity_grid);
		
		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(infos[8].obj);
		registChild(Text_title);
		
		Image_cost=new UIImageLoader();
		Image_cost.name="Image_cost";
		Image_cost.init(infos[9].obj);
		registChild(Image_cost);
		
		Text_cost=new UIText();
		Text_cost.name="Text_cost";
		Text_cost.init(infos[10].obj);
		registChild(Text_cost);
		
		Text_tips_expends=new UIText();
		Text_tips_expends.name="Text_tips_expends";
		Text_tips_expends.init(infos[11].obj);
		registChild(Text_tips_expends);
		
		Text_tips_acquire=new UIText();
		Text_tips_acquire.name="Text_tips_acquire";
		Text_tips_acquire.init(infos[12].obj);
		registChild(Text_tips_acquire);
		
		Image_prosperity=new UIImageLoader();
		Image_prosperity.name="Image_prosperity";
		Image_prosperity.init(infos[13].obj);
		registChild(Image_prosperity);
		
		Text_prosperity=new UIText();
		Text_prosperity.name="Text_prosperity";
		Text_prosperity.init(infos[14].obj);
		registChild(Text_prosperity);
		
		border=new UIObject();
		border.name="border";
		border.init(infos[15].obj);
		registChild(border);
		
		Text_cooldown=new UIText();
		Text_cooldown.name="Text_cooldown";
		Text_cooldown.init(infos[16].obj);
		registChild(Text_cooldown);
		
		Image_cooldown=new UIImage();
		Image_cooldown.name="Image_cooldown";
		Image_cooldown.init(infos[17].obj);
		registChild(Image_cooldown);
		
		// RawImage takes the last export, index 18. A prefab with only 18 exports fails here with
		// IndexOutOfRangeException after all earlier children are already registered.
		RawImage=new UIRawImage();
		RawImage.name="RawImage";
		RawImage.init(infos[18].obj);
		registChild(RawImage);
	}
}
