/*
 * Wraps the exit confirmation prefab's three exported buttons at indices 0, 1 and 2 as continue,
 * skip and end. Each button is created, named, initialised and registered with the base model in
 * that order.
 */
using UnityEngine;

public class UIModel_subGameExitConfirmUI : ShineEngine.UIModel
{
	public ShineEngine.UIButton Button_continue;
	public ShineEngine.UIButton Button_skip;
	public ShineEngine.UIButton Button_end;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// The array requires at least three exports, ordered continue, skip, end.
		ShineEngine.ElementInfo[] exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;

		Button_continue = new ShineEngine.UIButton();
		Button_continue.name = "Button_continue";
		Button_continue.init(exports[0].obj);
		base.registChild(Button_continue);

		Button_skip = new ShineEngine.UIButton();
		Button_skip.name = "Button_skip";
		Button_skip.init(exports[1].obj);
		base.registChild(Button_skip);

		Button_end = new ShineEngine.UIButton();
		Button_end.name = "Button_end";
		Button_end.init(exports[2].obj);
		base.registChild(Button_end);

	}
}
