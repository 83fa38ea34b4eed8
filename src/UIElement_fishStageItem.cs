/*
 * Binds three exported objects to a plain object, a nested itemCommon2 element and a skeleton
 * graphic, registering each as a child after its own init.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_fishStageItem : UIElement
{
	public UIObject reward;
	public UIElement_itemCommon2 itemCommon0;
	public UISkeletonGraphic Image_icon;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		// Slots 0 to 2 are read in the order below, so a reordered exports array would bind each
		// field to the wrong object.
		ElementInfo[] a=obj.transform.GetComponent<UIElementComponent>().exports;
		
		reward=new UIObject();
		reward.name="reward";
		reward.init(a[0].obj);
		registChild(reward);
		itemCommon0=new UIElement_itemCommon2();
		itemCommon0.name="itemCommon0";
		itemCommon0.init(a[1].obj);
		registChild(itemCommon0);
		Image_icon=new UISkeletonGraphic();
		Image_icon.name="Image_icon";
		Image_icon.init(a[2].obj);
		registChild(Image_icon);
	}
}
