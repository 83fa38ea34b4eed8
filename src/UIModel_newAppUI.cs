/*
 * Binds four exported objects of a UI prefab (a close button, a title text, a reconnect button and
 * a body text) to typed fields. init wraps, names, initialises and registers each one in export
 * order, so exports needs at least 4 entries.
 */
using UnityEngine;
using SObject = ShineEngine.UIObject;
using ShineEngine;
using DG.Tweening;

public class UIModel_newAppUI:UIModel
{
	public UIButton bg_Button_close;
	public UIText Text_title;
	public UIButton Button_reconnect;
	public UIText Text;

	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] exports = obj.transform.GetComponent<UIElementComponent>().exports;
		bg_Button_close = new UIButton();
		bg_Button_close.name = "bg_Button_close";
		bg_Button_close.init(exports[0].obj);
		registChild(bg_Button_close);
		Text_title = new UIText();
		Text_title.name = "Text_title";
		Text_title.init(exports[1].obj);
		registChild(Text_title);
		Button_reconnect = new UIButton();
		Button_reconnect.name = "Button_reconnect";
		Button_reconnect.init(exports[2].obj);
		registChild(Button_reconnect);
		Text = new UIText();
		Text.name = "Text";
		Text.init(exports[3].obj);
		registChild(Text);
	}
}
