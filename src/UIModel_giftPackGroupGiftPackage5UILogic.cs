/*
 * Binds a second gift-pack panel: init reads the same 26 exports, with the same wrapper types,
 * names and indices, as UIModel_giftPackGroupGiftPackage4UILogic, so an export order that fits one
 * prefab fits the other. Slot 0 is the close button, slots 1 and 2 are the title and time texts,
 * slots 3 to 11 are the left offer and slots 12 to 21 are the right offer. Slots 22 to 25 are the
 * mask, the extra text, the loaded background and the effect root. The fields remain null until
 * init runs.
 */
using ShineEngine;

/// <summary>
/// 礼包5(UIModel_giftPackGroupGiftPackage5UILogic)
/// </summary>
public class UIModel_giftPackGroupGiftPackage5UILogic:UIModel
{
	/// <summary>
	/// Button_close
	/// </summary>	
	public UIButton Button_close;
	/// <summary>
	/// Text_title
	/// </summary>	
	public UIText Text_title;
	/// <summary>
	/// Text_time
	/// </summary>	
	public UIText Text_time;
	/// <summary>
	/// left
	/// </summary>	
	public UIObject left;
	/// <summary>
	/// reward_left
	/// </summary>	
	public UIObject reward_left;
	/// <summary>
	/// Button_left
	/// </summary>	
	public UIButton Button_left;
	/// <summary>
	/// Image_rmb_left
	/// </summary>	
	public UIImage Image_rmb_left;
	/// <summary>
	/// Text_rmb_left
	/// </summary>	
	public UIText Text_rmb_left;
	/// <summary>
	/// Text_sold_left
	/// </summary>	
	public UIText Text_sold_left;
	/// <summary>
	/// liuguang_left
	/// </summary>	
	public UIRawImage liuguang_left;
	/// <summary>
	/// sale_left
	/// </summary>	
	public UIObject sale_left;
	/// <summary>
	/// Text_sale_left
	/// </summary>	
	public UIText Text_sale_left;
	/// <summary>
	/// right
	/// </summary>	
	public UIObject right;
	/// <summary>
	/// reward_right
	/// </summary>	
	public UIObject reward_right;
	/// <summary>
	/// reward_right1
	/// </summary>	
	public UIObject reward_right1;
	/// <summary>
	/// Button_right
	/// </summary>	
	public UIButton Button_right;
	/// <summary>
	/// Image_rmb_right
	/// </summary>	
	public UIImage Image_rmb_right;
	/// <summary>
	/// Text_rmb_right
	/// </summary>	
	public UIText Text_rmb_right;
	/// <summary>
	/// Text_sold_right
	/// </summary>	
	public UIText Text_sold_right;
	/// <summary>
	/// liuguang_right
	/// </summary>	
	public UIRawImage liuguang_right;
	/// <summary>
	/// sale_right
	/// </summary>	
	public UIObject sale_right;
	/// <summary>
	/// Text_sale_right
	/// </summary>	
	public UIText Text_sale_right;
	/// <summary>
	/// Image_mask
	/// </summary>	
	public UIImage Image_mask;
	/// <summary>
	/// Text_extra
	/// </summary>	
	public UIText Text_extra;
	/// <summary>
	/// Image_bg
	/// </summary>	
	public UIRawImageLoader Image_bg;
	/// <summary>
	/// effRoot
	/// </summary>	
	public UIObject effRoot;


	public override void init(UnityEngine.GameObject obj)
	{
		// The base model receives the root object before any child is bound.
		base.init(obj);

		// Bindings rest solely on array position. An exports array shorter than 26 throws during
		// indexing, leaving only the fields bound before that point assigned.
		ElementInfo[] exps=obj.transform.GetComponent<UIElementComponent>().exports;
		// Each wrapper is named, initialised on its exported GameObject and then passed to
		// registChild, in that order, for all 26 slots.
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(exps[0].obj);
		registChild(Button_close);
		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(exps[1].obj);
		registChild(Text_title);
		Text_time=new UIText();
		Text_time.name="Text_time";
		Text_time.init(exps[2].obj);
		registChild(Text_time);
		// The left offer occupies indices 3 to 11, starting with its container and ending with
		// Text_sale_left.
		left=new UIObject();
		left.name="left";
		left.init(exps[3].obj);
		registChild(left);
		reward_left=new UIObject();
		reward_left.name="reward_left";
		reward_left.init(exps[4].obj);
		registChild(reward_left);
		Button_left=new UIButton();
		Button_left.name="Button_left";
		Button_left.init(exps[5].obj);
		registChild(Button_left);
		Image_rmb_left=new UIImage();
		Image_rmb_left.name="Image_rmb_left";
		Image_rmb_left.init(exps[6].obj);
		registChild(Image_rmb_left);
		Text_rmb_left=new UIText();
		Text_rmb_left.name="Text_rmb_left";
		Text_rmb_left.init(exps[7].obj);
		registChild(Text_rmb_left);
		Text_sold_left=new UIText();
		Text_sold_left.name="Text_sold_left";
		Text_sold_left.init(exps[8].obj);
		registChild(Text_sold_left);
		liuguang_left=new UIRawImage();
		liuguang_left.name="liuguang_left";
		liuguang_left.init(exps[9].obj);
		registChild(liuguang_left);
		sale_left=new UIObject();
		sale_left.name="sale_left";
		sale_left.init(exps[10].obj);
		registChild(sale_left);
		Text_sale_left=new UIText();
		Text_sale_left.name="Text_sale_left";
		Text_sale_left.init(exps[11].obj);
		registChild(Text_sale_left);
		// The right offer has an extra reward container at 14, so from Button_right onward its
		// indices are the left ones plus ten, for example Image_rmb_left at 6 and Image_rmb_right
		// at 16.
		right=new UIObject();
		right.name="right";
		right.init(exps[12].obj);
		registChild(right);
		reward_right=new UIObject();
		reward_right.name="reward_right";
		reward_right.init(exps[13].obj);
		registChild(reward_right);
		// reward_right1 is the only slot with no left-side counterpart.
		reward_right1=new UIObject();
		reward_right1.name="reward_right1";
		reward_right1.init(exps[14].obj);
		registChild(reward_right1);
		Button_right=new UIButton();
		Button_right.name="Button_right";
		Button_right.init(exps[15].obj);
		registChild(Button_right);
		Image_rmb_right=new UIImage();
		Image_rmb_right.name="Image_rmb_right";
		Image_rmb_right.init(exps[16].obj);
		registChild(Image_rmb_right);
		Text_rmb_right=new UIText();
		Text_rmb_right.name="Text_rmb_right";
		Text_rmb_right.init(exps[17].obj);
		registChild(Text_rmb_right);
		Text_sold_right=new UIText();
		Text_sold_right.name="Text_sold_right";
		Text_sold_right.init(exps[18].obj);
		registChild(Text_sold_right);
		liuguang_right=new UIRawImage();
		liuguang_right.name="liuguang_right";
		liuguang_right.init(exps[19].obj);
		registChild(liuguang_right);
		sale_right=new UIObject();
		sale_right.name="sale_right";
		sale_right.init(exps[20].obj);
		registChild(sale_right);
		Text_sale_right=new UIText();
		Text_sale_right.name="Text_sale_right";
		Text_sale_right.init(exps[21].obj);
		registChild(Text_sale_right);
		// Indices 22 to 25 belong to neither offer block.
		Image_mask=new UIImage();
		Image_mask.name="Image_mask";
		Image_mask.init(exps[22].obj);
		registChild(Image_mask);
		Text_extra=new UIText();
		Text_extra.name="Text_extra";
		Text_extra.init(exps[23].obj);
		registChild(Text_extra);
		// The background uses UIRawImageLoader, while the liuguang slots use UIRawImage.
		Image_bg=new UIRawImageLoader();
		Image_bg.name="Image_bg";
		Image_bg.init(exps[24].obj);
		registChild(Image_bg);
		// effRoot at 25 is the last index read; extra array entries are not touched.
		effRoot=new UIObject();
		effRoot.name="effRoot";
		effRoot.init(exps[25].obj);
		registChild(effRoot);
	}
}
