/*
 * Binds 17 nodes exported by one screen's prefab, indices 0 to 16, to typed fields: a scroll view
 * whose cells are UIElement_itemBag, a slider, a details group of texts, images and image loaders,
 * and an empty-state image and text. init runs base.init on the root and reads the exports from
 * the root's UIElementComponent. Then, in field declaration order, it creates each wrapper, names
 * it after its field, initialises it on its exported object and registers it as a child. All
 * fields are null before init runs.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 界面
/// </summary>
public class UIModel_bagGroupItemUILogic:ShineEngine.UIModel
{
	/// <summary>
	/// Declaration order equals export order, from sScrollView at 0 to empty at 16; the block for
	/// any new node has to use the index at which the prefab exports that node.
	/// </summary>
	public ShineEngine.UISScrollView<UIElement_itemBag> sScrollView;
	public ShineEngine.UISlider Slider;
	public ShineEngine.UIButton details_Button_sell;
	public ShineEngine.UIObject details;
	public ShineEngine.UIImageLoader details_Image_item;
	public ShineEngine.UIText details_Text_name;
	/// <summary>
	/// The field name repeats Text_num, and init sets that same string as its name, so code that
	/// looks it up by name must use it as written.
	/// </summary>
	public ShineEngine.UIText details_Text_num_Text_num;
	public ShineEngine.UIText details_Text_word;
	public ShineEngine.UIText details_Text_info;
	public ShineEngine.UIObject details_gold;
	public ShineEngine.UIText details_gold_Text_num;
	public ShineEngine.UIObject details_bg_white;
	public ShineEngine.UIImage details_clock;
	public ShineEngine.UIText details_Text_clock;
	public ShineEngine.UIText empty_txt;
	public ShineEngine.UIObject mask;
	public ShineEngine.UIImage empty;

	/// <summary>
	/// 构造函数
	/// </summary>
	public UIModel_bagGroupItemUILogic() : base()
	{
	}

	/// <summary>
	/// 初始化
	/// </summary>
	public override void init(GameObject obj)
	{
		base.init(obj);
		var exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		sScrollView=new ShineEngine.UISScrollView<UIElement_itemBag>();
		// The factory is set before init, so the scroll view already holds it when it is
		// initialised; each call yields a new UIElement_itemBag.
		sScrollView.setCreateFunc(() => new UIElement_itemBag());
		sScrollView.name="sScrollView";
		sScrollView.init(exports[0].obj);
		this.registChild(sScrollView);
		
		Slider=new ShineEngine.UISlider();
		Slider.name="Slider";
		Slider.init(exports[1].obj);
		this.registChild(Slider);
		
		// details_Button_sell is bound at 2, before details at 3, so children are registered in
		// export order, not in hierarchy order.
		details_Button_sell=new ShineEngine.UIButton();
		details_Button_sell.name="details_Button_sell";
		details_Button_sell.init(exports[2].obj);
		this.registChild(details_Button_sell);
		
		details=new ShineEngine.UIObject();
		details.name="details";
		details.init(exports[3].obj);
		this.registChild(details);
		
		details_Image_item=new ShineEngine.UIImageLoader();
		details_Image_item.name="details_Image_item";
		details_Image_item.init(exports[4].obj);
		this.registChild(details_Image_item);
		
		details_Text_name=new ShineEngine.UIText();
		details_Text_name.name="details_Text_name";
		details_Text_name.init(exports[5].obj);
		this.registChild(details_Text_name);
		
		details_Text_num_Text_num=new ShineEngine.UIText();
		details_Text_num_Text_num.name="details_Text_num_Text_num";
		details_Text_num_Text_num.init(exports[6].obj);
		this.registChild(details_Text_num_Text_num);
		
		details_Text_word=new ShineEngine.UIText();
		details_Text_word.name="details_Text_word";
		details_Text_word.init(exports[7].obj);
		this.registChild(details_Text_word);
		
		details_Text_info=new ShineEngine.UIText();
		details_Text_info.name="details_Text_info";
		details_Text_info.init(exports[8].obj);
		this.registChild(details_Text_info);
		
		details_gold=new ShineEngine.UIObject();
		details_gold.name="details_gold";
		details_gold.init(exports[9].obj);
		this.registChild(details_gold);
		
		details_gold_Text_num=new ShineEngine.UIText();
		details_gold_Text_num.name="details_gold_Text_num";
		details_gold_Text_num.init(exports[10].obj);
		this.registChild(details_gold_Text_num);
		
		details_bg_white=new ShineEngine.UIObject();
		details_bg_white.name="details_bg_white";
		details_bg_white.init(exports[11].obj);
		this.registChild(details_bg_white);
		
		details_clock=new ShineEngine.UIImage();
		details_clock.name="details_clock";
		details_clock.init(exports[12].obj);
		this.registChild(details_clock);
		
		details_Text_clock=new ShineEngine.UIText();
		details_Text_clock.name="details_Text_clock";
		details_Text_clock.init(exports[13].obj);
		this.registChild(details_Text_clock);
		
		// empty_txt takes index 14 and empty takes 16, with mask between them at 15.
		empty_txt=new ShineEngine.UIText();
		empty_txt.name="empty_txt";
		empty_txt.init(exports[14].obj);
		this.registChild(empty_txt);
		
		mask=new ShineEngine.UIObject();
		mask.name="mask";
		mask.init(exports[15].obj);
		this.registChild(mask);
		
		empty=new ShineEngine.UIImage();
		empty.name="empty";
		empty.init(exports[16].obj);
		this.registChild(empty);
	}
}
