/*
 * Binds the adventureBoxSearchUI prefab's four exports, indices 0 to 3, to a close button, two
 * texts and an image. Each is created, named, initialised on its slot and registered, in order.
 */
using ShineEngine;

/// <summary>
/// UI模板(adventureBoxSearchUI)
/// </summary>
public class UIModel_adventureBoxSearchUI:UIModel
{
	/// <summary>
	/// 关闭按钮(按钮)组件
	/// </summary>
	public UIButton Button_close;

	/// <summary>
	/// 点击搜索(文本框)组件
	/// </summary>
	public UIText Text_tap;

	/// <summary>
	/// 文本(文本框)组件
	/// </summary>
	public UIText Text_title;

	/// <summary>
	/// 图标(图片)组件
	/// </summary>
	public UIImage Image_icon;

	/// <summary>
	/// 初始化
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);

		// Requires four exports in this order. Fewer entries throw at the first missing index.
		ElementInfo[] exports= obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[0].obj);
		registChild(Button_close);
		Text_tap=new UIText();
		Text_tap.name="Text_tap";
		Text_tap.init(exports[1].obj);
		registChild(Text_tap);
		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(exports[2].obj);
		registChild(Text_title);
		Image_icon=new UIImage();
		Image_icon.name="Image_icon";
		Image_icon.init(exports[3].obj);
		registChild(Image_icon);
	}
}
