/*
 * Follows the same steps as UIElement_giftPackage1Item: exports[0] of obj's UIElementComponent is
 * wrapped as a UIElement_itemCommon2, named and registered as the single child.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// giftPackage1Item_back
/// </summary>
public class UIElement_giftPackage1Item_back:UIElement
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
