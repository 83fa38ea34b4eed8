/*
 * Binds three exported nodes to nested tip elements, naming, initialising and registering each one
 * as a child in index order.
 */
using ShineEngine;
using UnityEngine;

public class UIModel_itemTipsUI : UIModel
{
	public UIElement_itemTips itemTips;
	public UIElement_itemTips itemTwoRowTips;
	public UIElement_itemTipsTitle itemTipsTitle;

	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] exports = obj.transform.GetComponent<UIElementComponent>().exports;
		itemTips = new UIElement_itemTips();
		itemTips.name = "itemTips";
		itemTips.init(exports[0].obj);
		base.registChild(itemTips);
		// itemTwoRowTips is a second, separate UIElement_itemTips instance bound to exports[1],
		// independent of itemTips on exports[0].
		itemTwoRowTips = new UIElement_itemTips();
		itemTwoRowTips.name = "itemTwoRowTips";
		itemTwoRowTips.init(exports[1].obj);
		base.registChild(itemTwoRowTips);
		itemTipsTitle = new UIElement_itemTipsTitle();
		itemTipsTitle.name = "itemTipsTitle";
		itemTipsTitle.init(exports[2].obj);
		base.registChild(itemTipsTitle);
	}
}
