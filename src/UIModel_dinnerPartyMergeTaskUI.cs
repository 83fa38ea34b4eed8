/*
 * Binds six exported objects, slots 0 to 5, to a close button, an animator, a task name text, a
 * Content object, a UIElement_dinnerpartyMergeHoleTaskItem and a taskItem object, registering each
 * with the base UIModel.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// 合成式活动任务
/// </summary>
public class UIModel_dinnerPartyMergeTaskUI:UIModel
{
	public ShineEngine.UIButton Button_close;
	public ShineEngine.UIObject animator;
	public ShineEngine.UIText taskName;
	public ShineEngine.UIObject Content;
	public UIElement_dinnerpartyMergeHoleTaskItem holeTaskItem;
	public ShineEngine.UIObject taskItem;
	public override void init(GameObject obj)
	{
		base.init(obj);
		// Slots are matched by position only, so reordering the export list changes which object
		// each field wraps.
		var es = obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close = new ShineEngine.UIButton();
		Button_close.name = "Button_close";
		Button_close.init(es[0].obj);
		base.registChild(Button_close);
		animator = new ShineEngine.UIObject();
		animator.name = "animator";
		animator.init(es[1].obj);
		base.registChild(animator);
		taskName = new ShineEngine.UIText();
		taskName.name = "taskName";
		taskName.init(es[2].obj);
		base.registChild(taskName);
		Content = new ShineEngine.UIObject();
		Content.name = "Content";
		Content.init(es[3].obj);
		base.registChild(Content);
		holeTaskItem = new UIElement_dinnerpartyMergeHoleTaskItem();
		holeTaskItem.name = "holeTaskItem";
		holeTaskItem.init(es[4].obj);
		base.registChild(holeTaskItem);
		taskItem = new ShineEngine.UIObject();
		taskItem.name = "taskItem";
		taskItem.init(es[5].obj);
		base.registChild(taskItem);
	}
}
