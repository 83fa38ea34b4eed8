/*
 * Binds the activityShopUI prefab's five exports, indices 0 to 4, to a close button, two texts, an
 * item container and a custom UIElement_enterLevelBtnView. Each is named, initialised on its slot
 * and registered after the base model is set up.
 */
using ShineEngine;

/// <summary>
/// UI模板(activityShopUI)
/// </summary>
public class UIModel_activityShopUI:UIModel
{
	/// <summary>
	/// 关闭面板(按钮)组件
	/// </summary>
	public UIButton Button_close;

	/// <summary>
	/// (文本框)组件
	/// </summary>
	public UIText Text_time;

	/// <summary>
	/// 活动变量标题(文本框)组件
	/// </summary>
	public UIText Text_title;

	/// <summary>
	/// 物品(容器)组件
	/// </summary>
	public UIObject pack_items;

	/// <summary>
	/// (自定义)入口按钮展示(UIElement_enterLevelBtnView)组件
	/// </summary>
	public UIElement_enterLevelBtnView enterLevelBtnView;

	/// <summary>
	/// 初始化
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);

		// Requires five exports. Fewer entries throw at the first missing index.
		ElementInfo[] exports= obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[0].obj);
		registChild(Button_close);
		Text_time=new UIText();
		Text_time.name="Text_time";
		Text_time.init(exports[1].obj);
		registChild(Text_time);
		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(exports[2].obj);
		registChild(Text_title);
		pack_items=new UIObject();
		pack_items.name="pack_items";
		pack_items.init(exports[3].obj);
		registChild(pack_items);
		// The custom enterLevelBtnView element takes the last slot, 4, and is registered like the
		// built-in widgets.
		enterLevelBtnView=new UIElement_enterLevelBtnView();
		enterLevelBtnView.name="enterLevelBtnView";
		enterLevelBtnView.init(exports[4].obj);
		registChild(enterLevelBtnView);
	}
}
