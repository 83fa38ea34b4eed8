/*
 * Binds the growth-fund panel: init wraps seven exports. The first, at index 0, is a scroll view
 * of UIElement_growthFund entries, followed by a close button, a word text, a second button, a
 * title text, a time text and the growthTimeRoot container at index 6.
 */
using ShineEngine;

/// <summary>
/// 成长基金
/// </summary>
public class UIModel_giftPackGroupGrowthFundUILogic:UIModel
{
	/// <summary>
	/// sScroll
	/// </summary>	
	public UISScrollView<UIElement_growthFund> sScroll;
	/// <summary>
	/// Button_close
	/// </summary>	
	public UIButton Button_close;
	/// <summary>
	/// Text_word
	/// </summary>	
	public UIText Text_word;
	/// <summary>
	/// Button
	/// </summary>	
	public UIButton Button;
	/// <summary>
	/// txt_growth_title
	/// </summary>	
	public UIText txt_growth_title;
	/// <summary>
	/// txt_growth_time
	/// </summary>	
	public UIText txt_growth_time;
	/// <summary>
	/// growthTimeRoot
	/// </summary>	
	public UIObject growthTimeRoot;


	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);

		ElementInfo[] exps=obj.transform.GetComponent<UIElementComponent>().exports;
		// The factory is installed before the name is set and init runs. Each call to it returns a
		// new UIElement_growthFund, so no entry instance is shared between calls.
		sScroll=new UISScrollView<UIElement_growthFund>();
		sScroll.setCreateFunc(() =>
		{
			return new UIElement_growthFund();
		});
		sScroll.name="sScroll";
		sScroll.init(exps[0].obj);
		registChild(sScroll);
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(exps[1].obj);
		registChild(Button_close);
		Text_word=new UIText();
		Text_word.name="Text_word";
		Text_word.init(exps[2].obj);
		registChild(Text_word);
		// The field named Button is a second UIButton besides Button_close, bound at index 3.
		Button=new UIButton();
		Button.name="Button";
		Button.init(exps[3].obj);
		registChild(Button);
		txt_growth_title=new UIText();
		txt_growth_title.name="txt_growth_title";
		txt_growth_title.init(exps[4].obj);
		registChild(txt_growth_title);
		txt_growth_time=new UIText();
		txt_growth_time.name="txt_growth_time";
		txt_growth_time.init(exps[5].obj);
		registChild(txt_growth_time);
		// growthTimeRoot is a separate container at index 6, distinct from the txt_growth_time
		// text at 5.
		growthTimeRoot=new UIObject();
		growthTimeRoot.name="growthTimeRoot";
		growthTimeRoot.init(exps[6].obj);
		registChild(growthTimeRoot);
	}
}
