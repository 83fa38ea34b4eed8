/*
 * Builds one nested UIElement_itemCommon2 from exports[0] of the UIElementComponent on obj and
 * registers it as the only child.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// giftPackage1Item
/// </summary>
public class UIElement_giftPackage1Item:UIElement
{
	public UIElement_itemCommon2 itemCommon2;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		itemCommon2=new UIElement_itemCommon2();
		itemCommon2.name="itemCommon2";
		itemCommon2.init(infos[0].obj);
		registChild(itemCommon2);
	}
}
