/*
 * Binds the adventureEnergyPackageUI prefab's seven exports, indices 0 to 6, to two buttons, three
 * texts and two custom UIElement_itemCommon2 elements. After base setup, init visits the slots in
 * order and creates, names, initialises and registers a widget for each.
 */
using ShineEngine;

/// <summary>
/// UI模板(adventureEnergyPackageUI)
/// </summary>
public class UIModel_adventureEnergyPackageUI:UIModel
{
	/// <summary>
	/// 关闭按钮(按钮)组件
	/// </summary>
	public UIButton Button_close;

	/// <summary>
	/// 标题(文本框)组件
	/// </summary>
	public UIText Text_title;

	/// <summary>
	/// 购买按钮(按钮)组件
	/// </summary>
	public UIButton Button;

	/// <summary>
	/// 倒计时(文本框)组件
	/// </summary>
	public UIText Text_time;

	/// <summary>
	/// item1(UIElement_itemCommon2)组件
	/// </summary>
	public UIElement_itemCommon2 item1;

	/// <summary>
	/// item2(UIElement_itemCommon2)组件
	/// </summary>
	public UIElement_itemCommon2 item2;

	/// <summary>
	/// 显示配置的文字(文本框)组件
	/// </summary>
	public UIText Text_word;

	/// <summary>
	/// 初始化
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);

		// Needs seven exports. A shorter array throws at the first missing slot.
		ElementInfo[] exports= obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[0].obj);
		registChild(Button_close);
		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(exports[1].obj);
		registChild(Text_title);
		Button=new UIButton();
		Button.name="Button";
		Button.init(exports[2].obj);
		registChild(Button);
		Text_time=new UIText();
		Text_time.name="Text_time";
		Text_time.init(exports[3].obj);
		registChild(Text_time);
		// item1 and item2 share the type UIElement_itemCommon2 and are told apart only by their
		// export slots, 4 and 5.
		item1=new UIElement_itemCommon2();
		item1.name="item1";
		item1.init(exports[4].obj);
		registChild(item1);
		item2=new UIElement_itemCommon2();
		item2.name="item2";
		item2.init(exports[5].obj);
		registChild(item2);
		Text_word=new UIText();
		Text_word.name="Text_word";
		Text_word.init(exports[6].obj);
		registChild(Text_word);
	}
}
