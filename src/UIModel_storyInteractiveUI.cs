/*
 * Binds the five exported objects of a prefab to typed UI wrappers, one field per export slot,
 * filled strictly by index. Slot 0 becomes spineRoot, slot 2 becomes the skeleton graphic
 * handSpine, and slot 4 becomes root.
 */
using UnityEngine;

public class UIModel_storyInteractiveUI : ShineEngine.UIModel
{
	public ShineEngine.UIObject spineRoot;
	public ShineEngine.UIButton Button;
	public ShineEngine.UISkeletonGraphic handSpine;
	public ShineEngine.UIText Text_title;
	public ShineEngine.UIObject root;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// Indices 0 to 4 are read, so the array needs at least five entries in this order; a
		// shorter array throws when a missing slot is indexed.
		ShineEngine.ElementInfo[] exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;

		spineRoot = new ShineEngine.UIObject();
		spineRoot.name = "spineRoot";
		spineRoot.init(exports[0].obj);
		base.registChild(spineRoot);

		Button = new ShineEngine.UIButton();
		Button.name = "Button";
		Button.init(exports[1].obj);
		base.registChild(Button);

		handSpine = new ShineEngine.UISkeletonGraphic();
		handSpine.name = "handSpine";
		handSpine.init(exports[2].obj);
		base.registChild(handSpine);

		Text_title = new ShineEngine.UIText();
		Text_title.name = "Text_title";
		Text_title.init(exports[3].obj);
		base.registChild(Text_title);

		root = new ShineEngine.UIObject();
		root.name = "root";
		root.init(exports[4].obj);
		base.registChild(root);

	}
}
