/*
 * Binds the single exported object at index 0 to a UIRawImage named bg_mask and registers it with
 * the base model.
 */
using UnityEngine;

public class UIModel_subKlondikeMaskUI : ShineEngine.UIModel
{
	public ShineEngine.UIRawImage bg_mask;

	public override void init(GameObject obj)
	{
		base.init(obj);

		ShineEngine.ElementInfo[] exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;

		bg_mask = new ShineEngine.UIRawImage();
		bg_mask.name = "bg_mask";
		bg_mask.init(exports[0].obj);
		base.registChild(bg_mask);

	}
}
