/*
 * Wraps the six exported objects of a defeat screen prefab in typed UI elements. Each field is
 * created, named, initialised with the export at a fixed index and then registered with the base
 * model, in array order from 0 to 5.
 */
using UnityEngine;

public class UIModel_subGameDefeatUI : ShineEngine.UIModel
{
	public ShineEngine.UIText Text_title;
	public ShineEngine.UIText Text_level;
	public ShineEngine.UIButton Button;
	public ShineEngine.UIObject defeatPanel;
	public ShineEngine.UIButton Button_gemeEnd;
	public ShineEngine.UIButton Button_gemeSkip;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// The array needs at least six entries in this order. If the UIElementComponent is
		// missing, Unity's GetComponent returns null and reading exports throws before any field
		// is set.
		ShineEngine.ElementInfo[] exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;

		Text_title = new ShineEngine.UIText();
		Text_title.name = "Text_title";
		Text_title.init(exports[0].obj);
		base.registChild(Text_title);

		Text_level = new ShineEngine.UIText();
		Text_level.name = "Text_level";
		Text_level.init(exports[1].obj);
		base.registChild(Text_level);

		Button = new ShineEngine.UIButton();
		Button.name = "Button";
		Button.init(exports[2].obj);
		base.registChild(Button);

		defeatPanel = new ShineEngine.UIObject();
		defeatPanel.name = "defeatPanel";
		defeatPanel.init(exports[3].obj);
		base.registChild(defeatPanel);

		Button_gemeEnd = new ShineEngine.UIButton();
		Button_gemeEnd.name = "Button_gemeEnd";
		Button_gemeEnd.init(exports[4].obj);
		base.registChild(Button_gemeEnd);

		Button_gemeSkip = new ShineEngine.UIButton();
		Button_gemeSkip.name = "Button_gemeSkip";
		Button_gemeSkip.init(exports[5].obj);
		base.registChild(Button_gemeSkip);

	}
}
