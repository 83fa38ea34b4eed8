/*
 * Binds a button from slot 0 and a nested UIElement_itemCommon2 from slot 1. The nested element
 * initializes from its own export list.
 */
using ShineEngine;

public class UIElement_collectItem:UIElement
{
	public UIButton button;
	public UIElement_itemCommon2 itemCommon2;
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		button=new UIButton();button.name="button";button.init(exports[0].obj);registChild(button);
		itemCommon2=new UIElement_itemCommon2();itemCommon2.name="itemCommon2";itemCommon2.init(exports[1].obj);registChild(itemCommon2);
	}
}
