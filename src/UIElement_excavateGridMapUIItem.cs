/*
 * Binds nine exported controls of a prefab to fields, in exports order. Slot 0 becomes a nested
 * UIElement_itemCommon2, slot 1 a text, slot 7 an image and the rest UIObjects, each named,
 * initialised and registered as a child.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

public class UIElement_excavateGridMapUIItem:UIElement
{
	public UIElement_itemCommon2 itemCommon0;
	public UIText currSliderText;
	public UIObject gridItem;
	public UIObject targetItem;
	public UIObject mapRoot;
	public UIObject gridRoot;
	public UIObject bgitem;
	public UIImage change;
	public UIObject targetRoot;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// The exports array must have at least nine entries in this order, and a missing
		// UIElementComponent makes this line throw.
		ElementInfo[] controls=obj.transform.GetComponent<UIElementComponent>().exports;

		// itemCommon0 is bound to slot 0 the same way as the plain widgets, through its own init
		// on that object.
		itemCommon0=new UIElement_itemCommon2();
		itemCommon0.name="itemCommon0";
		itemCommon0.init(controls[0].obj);
		registChild(itemCommon0);

		currSliderText=new UIText();
		currSliderText.name="currSliderText";
		currSliderText.init(controls[1].obj);
		registChild(currSliderText);

		gridItem=new UIObject();
		gridItem.name="gridItem";
		gridItem.init(controls[2].obj);
		registChild(gridItem);

		targetItem=new UIObject();
		targetItem.name="targetItem";
		targetItem.init(controls[3].obj);
		registChild(targetItem);

		mapRoot=new UIObject();
		mapRoot.name="mapRoot";
		mapRoot.init(controls[4].obj);
		registChild(mapRoot);

		gridRoot=new UIObject();
		gridRoot.name="gridRoot";
		gridRoot.init(controls[5].obj);
		registChild(gridRoot);

		bgitem=new UIObject();
		bgitem.name="bgitem";
		bgitem.init(controls[6].obj);
		registChild(bgitem);

		change=new UIImage();
		change.name="change";
		change.init(controls[7].obj);
		registChild(change);

		targetRoot=new UIObject();
		targetRoot.name="targetRoot";
		targetRoot.init(controls[8].obj);
		registChild(targetRoot);

	}
}
