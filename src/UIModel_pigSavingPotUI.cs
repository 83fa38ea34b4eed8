/*
 * Binds thirty exported elements of this view to typed fields in init. They cover texts, images, a
 * raw image, buttons, a skeleton graphic, plain grouping objects and two composite elements,
 * node_time and commonResourceColumn. Each field is created, named after itself, initialised on
 * the export at its fixed index and registered as a child, so the exports array on the root's
 * UIElementComponent must list exactly these thirty entries in field order. Fields are null until
 * init has run.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// 小猪存钱罐界面
/// </summary>
public class UIModel_pigSavingPotUI:UIModel
{
	public UIObject animator;
	public UIRawImage Image_bg;
	public UIObject top;
	public UIButton Button_close;
	public UIImage Image_title;
	public UIElement_node_time node_time;
	public UIElement_commonResourceColumn commonResourceColumn;
	public UIText Text_extra;
	public UIImage Image_extra;
	public UIText Text_extraNum;
	/// <summary>
	/// extra is a plain grouping object bound at index 10, after the three extra-related widgets at
	/// 7 to 9 rather than before them.
	/// </summary>
	public UIObject extra;
	public UISkeletonGraphic Spine_pig;
	public UIButton Button_tag;
	public UIText Text_savingRatio;
	public UIObject SpineBone_tag;
	public UIButton Button_pig;
	public UIImage Image_save;
	public UIImage Image_saveIcon;
	public UIText Text_save;
	public UIImage Slider_gold;
	public UIObject Mask_goldSlider;
	public UIImage Image_goldSlider;
	public UIImage Image_goldMax;
	public UIText Text_goldMax;
	public UIObject bottom;
	public UIButton Button_buy;
	public UIImage Image_buy;
	public UIText Text_buy;
	public UIImage Image_buySourcePrice;
	public UIText Text_buySourcePrice;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// Indices run from 0 to 29 without gaps. An exports array with fewer than thirty entries
		// throws IndexOutOfRangeException partway through, leaving the fields after that point
		// null and those before it already registered.
		ElementInfo[] _eis=obj.transform.GetComponent<UIElementComponent>().exports;
		
		// Every block below repeats one order: construct, set name, init on the export, then
		// registChild. The name is set before init, so it is already in place during
		// initialisation.
		animator=new UIObject();
		animator.name="animator";
		animator.init(_eis[0].obj);
		registChild(animator);
		
		Image_bg=new UIRawImage();
		Image_bg.name="Image_bg";
		Image_bg.init(_eis[1].obj);
		registChild(Image_bg);
		
		top=new UIObject();
		top.name="top";
		top.init(_eis[2].obj);
		registChild(top);
		
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(_eis[3].obj);
		registChild(Button_close);
		
		Image_title=new UIImage();
		Image_title.name="Image_title";
		Image_title.init(_eis[4].obj);
		registChild(Image_title);
		
		// These two use element types of their own instead of basic widgets, but go through the
		// same construct, name, init and register steps, at indices 5 and 6.
		node_time=new UIElement_node_time();
		node_time.name="node_time";
		node_time.init(_eis[5].obj);
		registChild(node_time);
		
		commonResourceColumn=new UIElement_commonResourceColumn();
		commonResourceColumn.name="commonResourceColumn";
		commonResourceColumn.init(_eis[6].obj);
		registChild(commonResourceColumn);
		
		Text_extra=new UIText();
		Text_extra.name="Text_extra";
		Text_extra.init(_eis[7].obj);
		registChild(Text_extra);
		
		Image_extra=new UIImage();
		Image_extra.name="Image_extra";
		Image_extra.init(_eis[8].obj);
		registChild(Image_extra);
		
		Text_extraNum=new UIText();
		Text_extraNum.name="Text_extraNum";
		Text_extraNum.init(_eis[9].obj);
		registChild(Text_extraNum);
		
		extra=new UIObject();
		extra.name="extra";
		extra.init(_eis[10].obj);
		registChild(extra);
		
		// Spine_pig is the only skeleton graphic here, bound at index 11, while SpineBone_tag at
		// index 14 is a plain UIObject.
		Spine_pig=new UISkeletonGraphic();
		Spine_pig.name="Spine_pig";
		Spine_pig.init(_eis[11].obj);
		registChild(Spine_pig);
		
		Button_tag=new UIButton();
		Button_tag.name="Button_tag";
		Button_tag.init(_eis[12].obj);
		registChild(Button_tag);
		
		Text_savingRatio=new UIText();
		Text_savingRatio.name="Text_savingRatio";
		Text_savingRatio.init(_eis[13].obj);
		registChild(Text_savingRatio);
		
		SpineBone_tag=new UIObject();
		SpineBone_tag.name="SpineBone_tag";
		SpineBone_tag.init(_eis[14].obj);
		registChild(SpineBone_tag);
		
		Button_pig=new UIButton();
		Button_pig.name="Button_pig";
		Button_pig.init(_eis[15].obj);
		registChild(Button_pig);
		
		Image_save=new UIImage();
		Image_save.name="Image_save";
		Image_save.init(_eis[16].obj);
		registChild(Image_save);
		
		Image_saveIcon=new UIImage();
		Image_saveIcon.name="Image_saveIcon";
		Image_saveIcon.init(_eis[17].obj);
		registChild(Image_saveIcon);
		
		Text_save=new UIText();
		Text_save.name="Text_save";
		Text_save.init(_eis[18].obj);
		registChild(Text_save);
		
		Slider_gold=new UIImage();
		Slider_gold.name="Slider_gold";
		Slider_gold.init(_eis[19].obj);
		registChild(Slider_gold);
		
		Mask_goldSlider=new UIObject();
		Mask_goldSlider.name="Mask_goldSlider";
		Mask_goldSlider.init(_eis[20].obj);
		registChild(Mask_goldSlider);
		
		Image_goldSlider=new UIImage();
		Image_goldSlider.name="Image_goldSlider";
		Image_goldSlider.init(_eis[21].obj);
		registChild(Image_goldSlider);
		
		Image_goldMax=new UIImage();
		Image_goldMax.name="Image_goldMax";
		Image_goldMax.init(_eis[22].obj);
		registChild(Image_goldMax);
		
		Text_goldMax=new UIText();
		Text_goldMax.name="Text_goldMax";
		Text_goldMax.init(_eis[23].obj);
		registChild(Text_goldMax);
		
		// bottom at index 24 opens the final group; the buy button and its four image and text
		// parts follow at 25 to 29, the last entries the array must hold.
		bottom=new UIObject();
		bottom.name="bottom";
		bottom.init(_eis[24].obj);
		registChild(bottom);
		
		Button_buy=new UIButton();
		Button_buy.name="Button_buy";
		Button_buy.init(_eis[25].obj);
		registChild(Button_buy);
		
		Image_buy=new UIImage();
		Image_buy.name="Image_buy";
		Image_buy.init(_eis[26].obj);
		registChild(Image_buy);
		
		Text_buy=new UIText();
		Text_buy.name="Text_buy";
		Text_buy.init(_eis[27].obj);
		registChild(Text_buy);
		
		Image_buySourcePrice=new UIImage();
		Image_buySourcePrice.name="Image_buySourcePrice";
		Image_buySourcePrice.init(_eis[28].obj);
		registChild(Image_buySourcePrice);
		
		Text_buySourcePrice=new UIText();
		Text_buySourcePrice.name="Text_buySourcePrice";
		Text_buySourcePrice.init(_eis[29].obj);
		registChild(Text_buySourcePrice);
	}
}
