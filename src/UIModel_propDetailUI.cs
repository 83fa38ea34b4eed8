/*
 * Wraps the fifteen exported elements of a prefab, slots 0 to 14, in typed UI objects: a slider,
 * five buttons, an image loader, several texts and a gold container. init builds each wrapper,
 * names it, attaches it to its exported GameObject and passes it to registChild, in the order of
 * the export list.
 */
using ShineEngine;

/// <summary>
/// 道具详情
///</summary>
public class UIModel_propDetailUI:UIModel
{
	public UISlider Slider;
	public UIButton Button_sell;
	public UIButton Button_use;
	public UIButton Button_add;
	public UIButton Button_minus;
	public UIImageLoader Image_item;
	public UIText Text_name;
	public UIText Text_num;
	public UIText Text_total;
	public UIObject gold;
	public UIText gold_Text_num;
	public UIText Text_own;
	public UIText gold_Text_price;
	public UIText Text_con;
	public UIButton Button_bg;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);

		// Unity's GetComponent returns null when the component is absent, so a prefab without
		// UIElementComponent fails here with a NullReferenceException. The array must hold at
		// least 15 entries, or the later lookups throw IndexOutOfRangeException.
		ElementInfo[] es=obj.transform.GetComponent<UIElementComponent>().exports;

		Slider=new UISlider();
		Slider.name="Slider";
		Slider.init(es[0].obj);
		registChild(Slider);

		Button_sell=new UIButton();
		Button_sell.name="Button_sell";
		Button_sell.init(es[1].obj);
		registChild(Button_sell);

		Button_use=new UIButton();
		Button_use.name="Button_use";
		Button_use.init(es[2].obj);
		registChild(Button_use);

		Button_add=new UIButton();
		Button_add.name="Button_add";
		Button_add.init(es[3].obj);
		registChild(Button_add);

		Button_minus=new UIButton();
		Button_minus.name="Button_minus";
		Button_minus.init(es[4].obj);
		registChild(Button_minus);

		Image_item=new UIImageLoader();
		Image_item.name="Image_item";
		Image_item.init(es[5].obj);
		registChild(Image_item);

		Text_name=new UIText();
		Text_name.name="Text_name";
		Text_name.init(es[6].obj);
		registChild(Text_name);

		Text_num=new UIText();
		Text_num.name="Text_num";
		Text_num.init(es[7].obj);
		registChild(Text_num);

		Text_total=new UIText();
		Text_total.name="Text_total";
		Text_total.init(es[8].obj);
		registChild(Text_total);

		gold=new UIObject();
		gold.name="gold";
		gold.init(es[9].obj);
		registChild(gold);

		// gold_Text_num and gold_Text_price are separate wrappers bound to their own export slots,
		// 10 and 12. They are not looked up under the gold object at index 9.
		gold_Text_num=new UIText();
		gold_Text_num.name="gold_Text_num";
		gold_Text_num.init(es[10].obj);
		registChild(gold_Text_num);

		Text_own=new UIText();
		Text_own.name="Text_own";
		Text_own.init(es[11].obj);
		registChild(Text_own);

		gold_Text_price=new UIText();
		gold_Text_price.name="gold_Text_price";
		gold_Text_price.init(es[12].obj);
		registChild(gold_Text_price);

		Text_con=new UIText();
		Text_con.name="Text_con";
		Text_con.init(es[13].obj);
		registChild(Text_con);

		Button_bg=new UIButton();
		Button_bg.name="Button_bg";
		Button_bg.init(es[14].obj);
		registChild(Button_bg);
	}
}
