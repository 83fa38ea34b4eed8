/*
 * Binds eleven exported objects of a selection item to typed fields. init reads the
 * UIElementComponent exports on the given GameObject and fills indices 0 to 10 in field
 * declaration order. Each wrapper is named after its field, initialised on its exported object and
 * registered with registChild.
 */
using ShineEngine;

/// <summary>
/// 多赛程排行赛程选择item(auto generated)
/// </summary>
public class UIElement_pvpMultipleRankSelectItem:UIElement
{
	public UIImageLoader Image;
	public UIText Text_name;
	public UIButton Button;
	public UIText Text_describe;
	public UIObject detail;
	/// <summary>
	/// A nested element type rather than a basic wrapper. It is created and initialised on export 5
	/// exactly like the other children, and what it binds internally is decided by its own class.
	/// </summary>
	public UIElement_constelltion2Item constelltion2Item;
	public UIImageLoader Image_point;
	public UIImage Image_bg_select;
	public UIImageLoader Image_bg;
	public UIText Text_name_point;
	public UIObject effect_bg;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);

		// Lookup is positional, so the exports must keep this order and contain at least 11
		// entries.
		var list=obj.transform.GetComponent<UIElementComponent>().exports;

		Image=new UIImageLoader();
		Image.name="Image";
		Image.init(list[0].obj);
		this.registChild(Image);

		Text_name=new UIText();
		Text_name.name="Text_name";
		Text_name.init(list[1].obj);
		this.registChild(Text_name);

		Button=new UIButton();
		Button.name="Button";
		Button.init(list[2].obj);
		this.registChild(Button);

		Text_describe=new UIText();
		Text_describe.name="Text_describe";
		Text_describe.init(list[3].obj);
		this.registChild(Text_describe);

		detail=new UIObject();
		detail.name="detail";
		detail.init(list[4].obj);
		this.registChild(detail);

		constelltion2Item=new UIElement_constelltion2Item();
		constelltion2Item.name="constelltion2Item";
		constelltion2Item.init(list[5].obj);
		this.registChild(constelltion2Item);

		Image_point=new UIImageLoader();
		Image_point.name="Image_point";
		Image_point.init(list[6].obj);
		this.registChild(Image_point);

		Image_bg_select=new UIImage();
		Image_bg_select.name="Image_bg_select";
		Image_bg_select.init(list[7].obj);
		this.registChild(Image_bg_select);

		Image_bg=new UIImageLoader();
		Image_bg.name="Image_bg";
		Image_bg.init(list[8].obj);
		this.registChild(Image_bg);

		Text_name_point=new UIText();
		Text_name_point.name="Text_name_point";
		Text_name_point.init(list[9].obj);
		this.registChild(Text_name_point);

		effect_bg=new UIObject();
		effect_bg.name="effect_bg";
		effect_bg.init(list[10].obj);
		this.registChild(effect_bg);

	}
}
