/*
 * Binds the adventureBoxSearchAlertUI prefab's eight exports, indices 0 to 7, to two buttons, two
 * containers, three texts and an image loader. init wraps each slot in the matching widget, names
 * it, initialises it and registers it with this model after base setup.
 */
using ShineEngine;

/// <summary>
/// UI模板(adventureBoxSearchAlertUI)
/// </summary>
public class UIModel_adventureBoxSearchAlertUI:UIModel
{
	/// <summary>
	/// 确定按钮(按钮)组件
	/// </summary>
	public UIButton Button_yes;

	/// <summary>
	/// 取消按钮(按钮)组件
	/// </summary>
	public UIButton Button_no;

	/// <summary>
	/// 按钮(容器)组件
	/// </summary>
	public UIObject twoBtn;

	/// <summary>
	/// 普通提示(容器)组件
	/// </summary>
	public UIObject common;

	/// <summary>
	/// 文字1(文本框)组件
	/// </summary>
	public UIText Text_word1;

	/// <summary>
	/// 资源图标(图片读取器)组件
	/// </summary>
	public UIImageLoader Image_cost;

	/// <summary>
	/// 资源数量(文本框)组件
	/// </summary>
	public UIText Text_cost;

	/// <summary>
	/// 文字2(文本框)组件
	/// </summary>
	public UIText Text_word2;

	/// <summary>
	/// 初始化
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);

		// Needs eight exports. A missing UIElementComponent or a shorter array throws here or at
		// the first missing index, and the remaining fields stay null.
		ElementInfo[] exports= obj.transform.GetComponent<UIElementComponent>().exports;
		Button_yes=new UIButton();
		Button_yes.name="Button_yes";
		Button_yes.init(exports[0].obj);
		registChild(Button_yes);
		Button_no=new UIButton();
		Button_no.name="Button_no";
		Button_no.init(exports[1].obj);
		registChild(Button_no);
		twoBtn=new UIObject();
		twoBtn.name="twoBtn";
		twoBtn.init(exports[2].obj);
		registChild(twoBtn);
		common=new UIObject();
		common.name="common";
		common.init(exports[3].obj);
		registChild(common);
		Text_word1=new UIText();
		Text_word1.name="Text_word1";
		Text_word1.init(exports[4].obj);
		registChild(Text_word1);
		// Image_cost is a UIImageLoader bound to slot 5, between the two texts at slots 4 and 6.
		Image_cost=new UIImageLoader();
		Image_cost.name="Image_cost";
		Image_cost.init(exports[5].obj);
		registChild(Image_cost);
		Text_cost=new UIText();
		Text_cost.name="Text_cost";
		Text_cost.init(exports[6].obj);
		registChild(Text_cost);
		// Text_word2 reads slot 7, the last one, so the export list must have exactly this order
		// through index 7.
		Text_word2=new UIText();
		Text_word2.name="Text_word2";
		Text_word2.init(exports[7].obj);
		registChild(Text_word2);
	}
}
