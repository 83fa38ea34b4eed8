/*
 * Binds the seven exported objects of a task unlock prefab to typed fields by fixed index, 0
 * through 6. After base.init, it reads the exports array once. For each slot it creates the
 * wrapper, names it, initialises it with that export's object and registers it as a child.
 */
using UnityEngine;

public class UIModel_taskBranchUnlockUI : ShineEngine.UIModel
{
	public ShineEngine.UIObject accept;
	public ShineEngine.UIText describe;
	public ShineEngine.UIText continueText;
	public ShineEngine.UIObject complete;
	public ShineEngine.UIImageLoader accept_new;
	public ShineEngine.UIImageLoader complete_old;
	public ShineEngine.UIImageLoader complete_new;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// Slot order must match the prefab: accept and complete are plain objects at 0 and 3,
		// describe and continueText are texts at 1 and 2, and the three image loaders fill slots 4
		// to 6.
		ShineEngine.ElementInfo[] exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;

		accept = new ShineEngine.UIObject();
		accept.name = "accept";
		accept.init(exports[0].obj);
		base.registChild(accept);

		describe = new ShineEngine.UIText();
		describe.name = "describe";
		describe.init(exports[1].obj);
		base.registChild(describe);

		continueText = new ShineEngine.UIText();
		continueText.name = "continueText";
		continueText.init(exports[2].obj);
		base.registChild(continueText);

		complete = new ShineEngine.UIObject();
		complete.name = "complete";
		complete.init(exports[3].obj);
		base.registChild(complete);

		accept_new = new ShineEngine.UIImageLoader();
		accept_new.name = "accept_new";
		accept_new.init(exports[4].obj);
		base.registChild(accept_new);

		complete_old = new ShineEngine.UIImageLoader();
		complete_old.name = "complete_old";
		complete_old.init(exports[5].obj);
		base.registChild(complete_old);

		complete_new = new ShineEngine.UIImageLoader();
		complete_new.name = "complete_new";
		complete_new.init(exports[6].obj);
		base.registChild(complete_new);

	}
}
