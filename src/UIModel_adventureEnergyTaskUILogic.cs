/*
 * Binds the adventure energy task list. init wraps export 0 in a scroll view whose factory returns
 * a new UIElement_adventureEnergyTaskItem on each call, then names and registers it.
 */
using UnityEngine;
using ShineEngine;


public class UIModel_adventureEnergyTaskUILogic : UIModel
{
	public UISScrollView<UIElement_adventureEnergyTaskItem> task_scroll;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		var elements=obj.transform.GetComponent<UIElementComponent>().exports;
		task_scroll=new UISScrollView<UIElement_adventureEnergyTaskItem>();
		task_scroll.setCreateFunc(()=>new UIElement_adventureEnergyTaskItem());
		task_scroll.name="task_scroll";
		task_scroll.init(elements[0].obj);
		registChild(task_scroll);
	}
}
