/*
 * Maps the activityReturnFactoryUI prefab's seven exports, indices 0 to 6, onto two buttons, four
 * texts and a scroll list of UIElement_activityReturnFactoryItem. init fetches the export array
 * after base setup and binds each field to its fixed slot. Every widget is then registered as a
 * child of this model.
 */
using ShineEngine;

/// <summary>
/// UI模板(activityReturnFactoryUI)
/// </summary>
public class UIModel_activityReturnFactoryUI:UIModel
{
	/// <summary>
	/// 关闭面板(按钮)组件
	/// </summary>
	public UIButton Button_close;

	/// <summary>
	/// 确认按钮(按钮)组件
	/// </summary>
	public UIButton Button_ok;

	/// <summary>
	/// 标题(文本框)组件
	/// </summary>
	public UIText Text_title;

	/// <summary>
	/// 提示(文本框)组件
	/// </summary>
	public UIText Text_tips;

	/// <summary>
	/// 确认(文本框)组件
	/// </summary>
	public UIText Text_ok;

	/// <summary>
	/// 列表(滚动列表)组件
	/// </summary>
	public UISScrollView<UIElement_activityReturnFactoryItem> sScroll;

	/// <summary>
	/// 小提示(文本框)组件
	/// </summary>
	public UIText Text_prompt;

	/// <summary>
	/// 初始化
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);

		// Needs seven exports in this exact order. A short array or a missing UIElementComponent
		// throws before the remaining fields are bound.
		ElementInfo[] exports= obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[0].obj);
		registChild(Button_close);
		Button_ok=new UIButton();
		Button_ok.name="Button_ok";
		Button_ok.init(exports[1].obj);
		registChild(Button_ok);
		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(exports[2].obj);
		registChild(Text_title);
		Text_tips=new UIText();
		Text_tips.name="Text_tips";
		Text_tips.init(exports[3].obj);
		registChild(Text_tips);
		Text_ok=new UIText();
		Text_ok.name="Text_ok";
		Text_ok.init(exports[4].obj);
		registChild(Text_ok);
		// The factory lambda is supplied before init, so the scroll list has a way to create
		// UIElement_activityReturnFactoryItem entries as soon as it is initialised on slot 5.
		sScroll=new UISScrollView<UIElement_activityReturnFactoryItem>();
		sScroll.setCreateFunc(()=>
		{
			return new UIElement_activityReturnFactoryItem();
		});
		sScroll.name="sScroll";
		sScroll.init(exports[5].obj);
		registChild(sScroll);
		Text_prompt=new UIText();
		Text_prompt.name="Text_prompt";
		Text_prompt.init(exports[6].obj);
		registChild(Text_prompt);
	}
}
