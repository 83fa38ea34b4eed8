/*
 * Binds the world variant of the gift-pack panel: init wraps twelve exported elements. These are a
 * title, three purchase slots that each pair a UIElement_giftPackageButton with the reward
 * container that follows it, an extra text, a mask, a no-ad container with its text, and a loaded
 * background image. Unlike the Package4 panel, it has no close button, time text or effect root,
 * and its buttons are compound elements rather than plain UIButton.
 */
using ShineEngine;

/// <summary>
/// 礼包4world(UIModel_giftPackGroupGiftPackage4WorldUILogic)
/// </summary>
public class UIModel_giftPackGroupGiftPackage4WorldUILogic:UIModel
{
	/// <summary>
	/// Text_title
	/// </summary>	
	public UIText Text_title;
	/// <summary>
	/// Button_left
	/// </summary>	
	public UIElement_giftPackageButton Button_left;
	/// <summary>
	/// reward_left
	/// </summary>	
	public UIObject reward_left;
	/// <summary>
	/// Button_middle
	/// </summary>	
	public UIElement_giftPackageButton Button_middle;
	/// <summary>
	/// reward_middle
	/// </summary>	
	public UIObject reward_middle;
	/// <summary>
	/// Button_right
	/// </summary>	
	public UIElement_giftPackageButton Button_right;
	/// <summary>
	/// reward_right
	/// </summary>	
	public UIObject reward_right;
	/// <summary>
	/// right_extra
	/// </summary>	
	public UIText right_extra;
	/// <summary>
	/// Image_mask
	/// </summary>	
	public UIImage Image_mask;
	/// <summary>
	/// noad
	/// </summary>	
	public UIObject noad;
	/// <summary>
	/// noad_Text
	/// </summary>	
	public UIText noad_Text;
	/// <summary>
	/// Image_bg
	/// </summary>	
	public UIRawImageLoader Image_bg;


	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);

		// Buttons take the odd indices 1, 3 and 5, and each reward container takes the index right
		// after its button. Inserting an export between them would shift every later binding.
		ElementInfo[] exps=obj.transform.GetComponent<UIElementComponent>().exports;
		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(exps[0].obj);
		registChild(Text_title);
		Button_left=new UIElement_giftPackageButton();
		Button_left.name="Button_left";
		Button_left.init(exps[1].obj);
		registChild(Button_left);
		reward_left=new UIObject();
		reward_left.name="reward_left";
		reward_left.init(exps[2].obj);
		registChild(reward_left);
		Button_middle=new UIElement_giftPackageButton();
		Button_middle.name="Button_middle";
		Button_middle.init(exps[3].obj);
		registChild(Button_middle);
		reward_middle=new UIObject();
		reward_middle.name="reward_middle";
		reward_middle.init(exps[4].obj);
		registChild(reward_middle);
		Button_right=new UIElement_giftPackageButton();
		Button_right.name="Button_right";
		Button_right.init(exps[5].obj);
		registChild(Button_right);
		reward_right=new UIObject();
		reward_right.name="reward_right";
		reward_right.init(exps[6].obj);
		registChild(reward_right);
		right_extra=new UIText();
		right_extra.name="right_extra";
		right_extra.init(exps[7].obj);
		registChild(right_extra);
		Image_mask=new UIImage();
		Image_mask.name="Image_mask";
		Image_mask.init(exps[8].obj);
		registChild(Image_mask);
		// noad at 9 and noad_Text at 10 are separate wrappers, each registered on its own.
		noad=new UIObject();
		noad.name="noad";
		noad.init(exps[9].obj);
		registChild(noad);
		noad_Text=new UIText();
		noad_Text.name="noad_Text";
		noad_Text.init(exps[10].obj);
		registChild(noad_Text);
		// Image_bg at index 11 is the last export read.
		Image_bg=new UIRawImageLoader();
		Image_bg.name="Image_bg";
		Image_bg.init(exps[11].obj);
		registChild(Image_bg);
	}
}
