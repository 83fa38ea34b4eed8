/*
 * Binds the welcome-back gift panel: init wraps seven exports. They are a close button, a title
 * text, a time text, a left and a right item of type UIElement_giftPackGroupWelcomeBackItem, an
 * effect root and a subtitle text.
 */
using ShineEngine;

/// <summary>
/// 回归欢迎礼包(UIModel_giftPackGroupWelcomeBackUILogic)
/// </summary>
public class UIModel_giftPackGroupWelcomeBackUILogic:UIModel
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
	public UIElement_giftPackGroupWelcomeBackItem left;
	/// <summary>
	/// effRoot
	/// </summary>	
	public UIObject effRoot;
	/// <summary>
	/// right
	/// </summary>	
	public UIElement_giftPackGroupWelcomeBackItem right;
	/// <summary>
	/// Text_sub_title
	/// </summary>	
	public UIText Text_sub_title;


	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);

		// As in the other panels, each child is taken from this array by index.
		ElementInfo[] exps=obj.transform.GetComponent<UIElementComponent>().exports;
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
		left=new UIElement_giftPackGroupWelcomeBackItem();
		left.name="left";
		left.init(exps[3].obj);
		registChild(left);
		// effRoot takes index 4, between left at 3 and right at 5, so the two items are not
		// adjacent in the export array.
		effRoot=new UIObject();
		effRoot.name="effRoot";
		effRoot.init(exps[4].obj);
		registChild(effRoot);
		right=new UIElement_giftPackGroupWelcomeBackItem();
		right.name="right";
		right.init(exps[5].obj);
		registChild(right);
		// Text_sub_title is bound last, at index 6, after both items.
		Text_sub_title=new UIText();
		Text_sub_title.name="Text_sub_title";
		Text_sub_title.init(exps[6].obj);
		registChild(Text_sub_title);
	}
}
