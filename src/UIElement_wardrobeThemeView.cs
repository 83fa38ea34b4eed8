/*
 * Binds the wardrobe theme preview element to its prefab. init reads the exports array from the
 * UIElementComponent on the root object and wraps fifteen entries, indexes 0 through 14, in typed
 * wrappers held in public fields. Each wrapper is created, named, initialised on its exported
 * object and passed to registChild. The prefab's exports order must match these indexes, or a
 * field ends up wrapping the wrong object.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// 套装预览;
/// </summary>
public class UIElement_wardrobeThemeView:UIElement
{
	public UIText Text_continue;
	public UIButton Button_close;
	public UIRawImage hero;
	public UIButton Button_buy;
	public UIText Text_buy;
	public UIText Text_title;
	public UIText Text_cost;
	public UIText Text_prosperity;
	/// <summary>
	/// Image_preview and Image_prosperity are UIImageLoader wrappers, while Image_rmb below is a
	/// plain UIImage; changing a field's type means changing the matching construction in init too.
	/// </summary>
	public UIImageLoader Image_preview;
	public UIImageLoader Image_prosperity;
	public UIImage Image_rmb;
	public UIText Text_goldDiscount;
	public UIText Text_tips_acquire;
	public UIObject border;
	public UIRawImage bg;

	public override void init(GameObject obj)
	{
		// The base element is initialised on the root object before any child is bound.
		base.init(obj);

		// GetComponent returns null when the root has no UIElementComponent, so this line then
		// throws; an exports array shorter than 15 entries throws IndexOutOfRangeException at the
		// first missing index.
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		Text_continue=new UIText();
		// Every child below repeats the same order: construct, set name, init on exports[i].obj,
		// then registChild.
		Text_continue.name="Text_continue";
		Text_continue.init(exports[0].obj);
		registChild(Text_continue);
		
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[1].obj);
		registChild(Button_close);
		
		hero=new UIRawImage();
		hero.name="hero";
		hero.init(exports[2].obj);
		registChild(hero);
		
		Button_buy=new UIButton();
		Button_buy.name="Button_buy";
		Button_buy.init(exports[3].obj);
		registChild(Button_buy);
		
		Text_buy=new UIText();
		Text_buy.name="Text_buy";
		Text_buy.init(exports[4].obj);
		registChild(Text_buy);
		
		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(exports[5].obj);
		registChild(Text_title);
		
		Text_cost=new UIText();
		Text_cost.name="Text_cost";
		Text_cost.init(exports[6].obj);
		registChild(Text_cost);
		
		Text_prosperity=new UIText();
		Text_prosperity.name="Text_prosperity";
		Text_prosperity.init(exports[7].obj);
		registChild(Text_prosperity);
		
		Image_preview=new UIImageLoader();
		Image_preview.name="Image_preview";
		Image_preview.init(exports[8].obj);
		registChild(Image_preview);
		
		Image_prosperity=new UIImageLoader();
		Image_prosperity.name="Image_prosperity";
		Image_prosperity.init(exports[9].obj);
		registChild(Image_prosperity);
		
		Image_rmb=new UIImage();
		Image_rmb.name="Image_rmb";
		Image_rmb.init(exports[10].obj);
		registChild(Image_rmb);
		
		Text_goldDiscount=new UIText();
		Text_goldDiscount.name="Text_goldDiscount";
		Text_goldDiscount.init(exports[11].obj);
		registChild(Text_goldDiscount);
		
		Text_tips_acquire=new UIText();
		Text_tips_acquire.name="Text_tips_acquire";
		Text_tips_acquire.init(exports[12].obj);
		registChild(Text_tips_acquire);
		
		border=new UIObject();
		border.name="border";
		border.init(exports[13].obj);
		registChild(border);
		
		// bg takes the last index, 14; a new child goes after it with index 15 and a matching
		// prefab export.
		bg=new UIRawImage();
		bg.name="bg";
		bg.init(exports[14].obj);
		registChild(bg);
	}
}
