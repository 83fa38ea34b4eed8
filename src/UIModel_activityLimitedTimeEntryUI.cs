/*
 * Wraps the activityLimitedTimeEntryUI prefab's eighteen exported objects, indices 0 to 17, in
 * typed widgets held as public fields. These are texts, buttons, containers, an image loader and a
 * scroll list of UIElement_LimitTimeItem entries. init pulls the export array once and walks it in
 * a fixed order. For each slot it creates the widget, sets its name, initialises it on that slot's
 * GameObject and registers it as a child. Field names and export slots are tied only by position,
 * so reordering the prefab's exports changes which object each field wraps.
 */
using ShineEngine;

/// <summary>
/// UI模板(activityLimitedTimeEntryUI)
/// </summary>
public class UIModel_activityLimitedTimeEntryUI:UIModel
{
	/// <summary>
	/// 标题(文本框)组件
	/// </summary>
	public UIText txt_title;

	/// <summary>
	/// 时间1(文本框)组件
	/// </summary>
	public UIText today_time;

	/// <summary>
	/// 时间2(文本框)组件
	/// </summary>
	public UIText all_time;

	/// <summary>
	/// 徽章标题(文本框)组件
	/// </summary>
	public UIText Badge_title;

	/// <summary>
	/// 点击开始(按钮)组件
	/// </summary>
	public UIButton StartBtn;

	/// <summary>
	/// 介绍(文本框)组件
	/// </summary>
	public UIText Introduce;

	/// <summary>
	/// 开始文本(文本框)组件
	/// </summary>
	public UIText StartText;

	/// <summary>
	/// 物品滚动(滚动列表)组件
	/// </summary>
	public UISScrollView<UIElement_LimitTimeItem> sScroll;

	/// <summary>
	/// 帮助按钮(按钮)组件
	/// </summary>
	public UIButton HelpBtn;

	/// <summary>
	/// 下次领取(文本框)组件
	/// </summary>
	public UIText Next_text;

	/// <summary>
	/// 下次奖励图标(图片读取器)组件
	/// </summary>
	public UIImageLoader Next_image;

	/// <summary>
	/// 详情说明(按钮)组件
	/// </summary>
	public UIButton DetailBtn;

	/// <summary>
	/// 礼包开启动效播放(容器)组件
	/// </summary>
	public UIObject giftOpenAnim;

	/// <summary>
	/// 建筑动画(容器)组件
	/// </summary>
	public UIObject Building;

	/// <summary>
	/// 关闭按钮(按钮)组件
	/// </summary>
	public UIButton CloseBtn;

	/// <summary>
	/// 光效(容器)组件
	/// </summary>
	public UIObject Effect_star;

	/// <summary>
	/// 购买(按钮)组件
	/// </summary>
	public UIButton Button_joinActivity;

	/// <summary>
	/// 活动规则(文本框)组件
	/// </summary>
	public UIText Text_joinActivity;

	/// <summary>
	/// 初始化
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		// Base init must come first, because each later registChild call attaches widgets to this
		// already-initialised model.
		base.init(obj);

		// The array must hold at least 18 entries. With, say, 12 entries, indices 0 to 11 bind and
		// reading exports[12] throws IndexOutOfRangeException. The rest of init is then skipped,
		// so giftOpenAnim through Text_joinActivity stay null.
		ElementInfo[] exports= obj.transform.GetComponent<UIElementComponent>().exports;
		txt_title=new UIText();
		txt_title.name="txt_title";
		txt_title.init(exports[0].obj);
		registChild(txt_title);
		today_time=new UIText();
		today_time.name="today_time";
		today_time.init(exports[1].obj);
		registChild(today_time);
		all_time=new UIText();
		all_time.name="all_time";
		all_time.init(exports[2].obj);
		registChild(all_time);
		Badge_title=new UIText();
		Badge_title.name="Badge_title";
		Badge_title.init(exports[3].obj);
		registChild(Badge_title);
		StartBtn=new UIButton();
		StartBtn.name="StartBtn";
		StartBtn.init(exports[4].obj);
		registChild(StartBtn);
		Introduce=new UIText();
		Introduce.name="Introduce";
		Introduce.init(exports[5].obj);
		registChild(Introduce);
		StartText=new UIText();
		StartText.name="StartText";
		StartText.init(exports[6].obj);
		registChild(StartText);
		// The item factory is set before init, so it is already in place when init runs on the
		// exported scroll object. Each call of the lambda returns a new UIElement_LimitTimeItem,
		// so no two list entries share an instance.
		sScroll=new UISScrollView<UIElement_LimitTimeItem>();
		sScroll.setCreateFunc(()=>
		{
			return new UIElement_LimitTimeItem();
		});
		sScroll.name="sScroll";
		sScroll.init(exports[7].obj);
		registChild(sScroll);
		HelpBtn=new UIButton();
		HelpBtn.name="HelpBtn";
		HelpBtn.init(exports[8].obj);
		registChild(HelpBtn);
		Next_text=new UIText();
		Next_text.name="Next_text";
		Next_text.init(exports[9].obj);
		registChild(Next_text);
		// Next_image is a UIImageLoader rather than a plain UIImage, bound to slot 10.
		Next_image=new UIImageLoader();
		Next_image.name="Next_image";
		Next_image.init(exports[10].obj);
		registChild(Next_image);
		DetailBtn=new UIButton();
		DetailBtn.name="DetailBtn";
		DetailBtn.init(exports[11].obj);
		registChild(DetailBtn);
		giftOpenAnim=new UIObject();
		giftOpenAnim.name="giftOpenAnim";
		giftOpenAnim.init(exports[12].obj);
		registChild(giftOpenAnim);
		Building=new UIObject();
		Building.name="Building";
		Building.init(exports[13].obj);
		registChild(Building);
		CloseBtn=new UIButton();
		CloseBtn.name="CloseBtn";
		CloseBtn.init(exports[14].obj);
		registChild(CloseBtn);
		Effect_star=new UIObject();
		Effect_star.name="Effect_star";
		Effect_star.init(exports[15].obj);
		registChild(Effect_star);
		Button_joinActivity=new UIButton();
		Button_joinActivity.name="Button_joinActivity";
		Button_joinActivity.init(exports[16].obj);
		registChild(Button_joinActivity);
		// Slot 17 is the highest index read, which is why the prefab's export list needs 18
		// entries for this model.
		Text_joinActivity=new UIText();
		Text_joinActivity.name="Text_joinActivity";
		Text_joinActivity.init(exports[17].obj);
		registChild(Text_joinActivity);
	}
}
