/*
 * Binds the activityNoticeUI prefab's six exports, indices 0 to 5, to typed fields. These include
 * a raw-image loader for img_icon and a custom UIElement_node_time. init creates, names,
 * initialises and registers each in export order after the base model is set up.
 */
using ShineEngine;

/// <summary>
/// UI模板(activityNoticeUI)
/// </summary>
public class UIModel_activityNoticeUI:UIModel
{
	/// <summary>
	/// 标题(文本框)组件
	/// </summary>
	public UIText txt_title;

	/// <summary>
	/// 图标(图片读取器)组件
	/// </summary>
	public UIRawImageLoader img_icon;

	/// <summary>
	/// 查看等级(按钮)组件
	/// </summary>
	public UIButton Button_level;

	/// <summary>
	/// 描述(文本框)组件
	/// </summary>
	public UIText txt_dse;

	/// <summary>
	/// 时间值(UIElement_node_time)组件
	/// </summary>
	public UIElement_node_time node_time;

	/// <summary>
	/// 关闭(图片)组件
	/// </summary>
	public UIImage btn_close;

	/// <summary>
	/// 初始化
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);

		// Needs six exports. A shorter array throws at the first missing index, and a missing
		// UIElementComponent makes this line throw on the null result.
		ElementInfo[] exports= obj.transform.GetComponent<UIElementComponent>().exports;
		txt_title=new UIText();
		txt_title.name="txt_title";
		txt_title.init(exports[0].obj);
		registChild(txt_title);
		img_icon=new UIRawImageLoader();
		img_icon.name="img_icon";
		img_icon.init(exports[1].obj);
		registChild(img_icon);
		Button_level=new UIButton();
		Button_level.name="Button_level";
		Button_level.init(exports[2].obj);
		registChild(Button_level);
		txt_dse=new UIText();
		txt_dse.name="txt_dse";
		txt_dse.init(exports[3].obj);
		registChild(txt_dse);
		// The custom element node_time goes through the same name, init and registChild sequence
		// as the built-in widgets, bound to slot 4.
		node_time=new UIElement_node_time();
		node_time.name="node_time";
		node_time.init(exports[4].obj);
		registChild(node_time);
		btn_close=new UIImage();
		btn_close.name="btn_close";
		btn_close.init(exports[5].obj);
		registChild(btn_close);
	}
}
