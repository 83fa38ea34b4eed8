/*
 * Binds the single export of the adventureEnergyGiftPackUILogic prefab, slot 0, to the pack_items
 * container and registers it.
 */
using ShineEngine;

/// <summary>
/// UI模板(adventureEnergyGiftPackUILogic)
/// </summary>
public class UIModel_adventureEnergyGiftPackUILogic:UIModel
{
	/// <summary>
	/// 物品(容器)组件
	/// </summary>
	public UIObject pack_items;

	/// <summary>
	/// 初始化
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);

		// Even with only one field, the array must be non-empty, or exports[0] throws.
		ElementInfo[] exports= obj.transform.GetComponent<UIElementComponent>().exports;
		pack_items=new UIObject();
		pack_items.name="pack_items";
		pack_items.init(exports[0].obj);
		registChild(pack_items);
	}
}
