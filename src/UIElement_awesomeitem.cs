/*
 * Binds an item-display prefab by export index 0 to 4. Four exports get plain UIObject wrappers.
 * infos[1] becomes a nested UIElement_itemCommon2, whose own init runs on that exported object.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// 物品显示器T1
/// </summary>
public class UIElement_awesomeitem:UIElement
{
	public UIObject eff;
	public UIElement_itemCommon2 itemCommon2;
	public UIObject transformation;
	public UIObject eff_box;
	public UIObject slotEffect;

	public override void init(GameObject obj)
	{
		base.init(obj);

		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;

		eff=new UIObject();
		eff.name="eff";
		eff.init(infos[0].obj);
		registChild(eff);

		// The nested element goes through the same create, name, init and registChild steps as the
		// plain wrappers.
		itemCommon2=new UIElement_itemCommon2();
		itemCommon2.name="itemCommon2";
		itemCommon2.init(infos[1].obj);
		registChild(itemCommon2);

		transformation=new UIObject();
		transformation.name="transformation";
		transformation.init(infos[2].obj);
		registChild(transformation);

		eff_box=new UIObject();
		eff_box.name="eff_box";
		eff_box.init(infos[3].obj);
		registChild(eff_box);

		slotEffect=new UIObject();
		slotEffect.name="slotEffect";
		slotEffect.init(infos[4].obj);
		registChild(slotEffect);
	}
}
