/*
 * Binds the personal-boost screen's five exported GameObjects, at slots 0 to 4, to typed wrapper
 * fields in init, naming each after its field and registering it as a child once bound.
 */
using ShineEngine;

/// <summary>
/// 个人增幅(UIModel_buff4UI) 框架代码
/// </summary>
public class UIModel_buff4UI : UIModel
{
	public UIButton Button_close;
	public UIText Text_title;
	/// <summary>
	/// node_time is a nested element wrapper at slot 2, not a plain UIObject.
	/// </summary>
	public UIElement_node_time node_time;
	public UIButton Button_level;
	public UIText Text_desc;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		var _modelInfos = ((UnityEngine.Component)obj.transform).GetComponent<ShineEngine.UIElementComponent>().exports;
		Button_close = new UIButton();
		Button_close.name = "Button_close";
		Button_close.init(_modelInfos[0].obj);
		registChild(Button_close);

		Text_title = new UIText();
		Text_title.name = "Text_title";
		Text_title.init(_modelInfos[1].obj);
		registChild(Text_title);

		node_time = new UIElement_node_time();
		node_time.name = "node_time";
		node_time.init(_modelInfos[2].obj);
		registChild(node_time);

		Button_level = new UIButton();
		Button_level.name = "Button_level";
		Button_level.init(_modelInfos[3].obj);
		registChild(Button_level);

		Text_desc = new UIText();
		Text_desc.name = "Text_desc";
		Text_desc.init(_modelInfos[4].obj);
		registChild(Text_desc);

	}

}
