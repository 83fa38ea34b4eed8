/*
 * Wires three exported objects, at indexes 0 to 2, to Root and the two item fields as plain
 * UIObject wrappers. Each is named, initialized and registered as a child in export order.
 */
using ShineEngine;

/// <summary>
/// 组件UIElement_commonResourceColumn
/// </summary>
public class UIElement_commonResourceColumn:UIElement
{
	public UIObject Root;
	public UIObject commonResourceColumnItem;
	public UIObject commonResourceColumnItem2;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		// Root is bound to exports[0]. Reordering the prefab exports would silently attach these
		// names to the wrong objects.
		Root=new UIObject();
		Root.name="Root";
		Root.init(exports[0].obj);
		registChild(Root);
		commonResourceColumnItem=new UIObject();
		commonResourceColumnItem.name="commonResourceColumnItem";
		commonResourceColumnItem.init(exports[1].obj);
		registChild(commonResourceColumnItem);
		commonResourceColumnItem2=new UIObject();
		commonResourceColumnItem2.name="commonResourceColumnItem2";
		commonResourceColumnItem2.init(exports[2].obj);
		registChild(commonResourceColumnItem2);
	}
}
