/*
 * Builds a composite of six children from obj's UIElementComponent exports: a
 * UIElement_gridTaskBoxItem at index 0 and five UIElement_gridTaskMapTaskItem elements at indices
 * 1–5. Each child is named, initialised on its exported object and registered in index order.
 * Nested children build their own parts during that init call.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// gridTaskDayMapItem
/// </summary>
public class UIElement_gridTaskDayMapItem:UIElement
{
	public UIElement_gridTaskBoxItem gridTaskBoxItem;
	public UIElement_gridTaskMapTaskItem gridTaskMapTaskItem1;
	public UIElement_gridTaskMapTaskItem gridTaskMapTaskItem2;
	public UIElement_gridTaskMapTaskItem gridTaskMapTaskItem3;
	public UIElement_gridTaskMapTaskItem gridTaskMapTaskItem4;
	public UIElement_gridTaskMapTaskItem gridTaskMapTaskItem5;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		// The box item's init reads a separate UIElementComponent on infos[0].obj and five of its
		// exports, so that child object needs its own component with at least five entries.
		gridTaskBoxItem=new UIElement_gridTaskBoxItem();
		gridTaskBoxItem.name="gridTaskBoxItem";
		gridTaskBoxItem.init(infos[0].obj);
		registChild(gridTaskBoxItem);
		gridTaskMapTaskItem1=new UIElement_gridTaskMapTaskItem();
		gridTaskMapTaskItem1.name="gridTaskMapTaskItem1";
		gridTaskMapTaskItem1.init(infos[1].obj);
		registChild(gridTaskMapTaskItem1);
		gridTaskMapTaskItem2=new UIElement_gridTaskMapTaskItem();
		gridTaskMapTaskItem2.name="gridTaskMapTaskItem2";
		gridTaskMapTaskItem2.init(infos[2].obj);
		registChild(gridTaskMapTaskItem2);
		gridTaskMapTaskItem3=new UIElement_gridTaskMapTaskItem();
		gridTaskMapTaskItem3.name="gridTaskMapTaskItem3";
		gridTaskMapTaskItem3.init(infos[3].obj);
		registChild(gridTaskMapTaskItem3);
		gridTaskMapTaskItem4=new UIElement_gridTaskMapTaskItem();
		gridTaskMapTaskItem4.name="gridTaskMapTaskItem4";
		gridTaskMapTaskItem4.init(infos[4].obj);
		registChild(gridTaskMapTaskItem4);
		gridTaskMapTaskItem5=new UIElement_gridTaskMapTaskItem();
		gridTaskMapTaskItem5.name="gridTaskMapTaskItem5";
		gridTaskMapTaskItem5.init(infos[5].obj);
		registChild(gridTaskMapTaskItem5);
	}
}
