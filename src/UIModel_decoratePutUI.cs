/*
 * Binds five exported prefab nodes to typed fields: after base.init, init reads the
 * UIElementComponent exports and wraps entries 0 to 4 in order, naming each wrapper and
 * registering it as a child.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// GENERATE EXPORT BEGIN
/// GENERATE BY ShinePlugin

public class UIModel_decoratePutUI:UIModel
{
	public UIButton Button_close;
	public UIButton Button_check;
	public UIButton Button_rotate;
	public UIObject root;
	public UIElement_decorateCostItem decorateCostItem;

	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;

		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(infos[0].obj);
		registChild(Button_close);

		Button_check=new UIButton();
		Button_check.name="Button_check";
		Button_check.init(infos[1].obj);
		registChild(Button_check);

		Button_rotate=new UIButton();
		Button_rotate.name="Button_rotate";
		Button_rotate.init(infos[2].obj);
		registChild(Button_rotate);

		root=new UIObject();
		root.name="root";
		root.init(infos[3].obj);
		registChild(root);

		// A composite UIElement_decorateCostItem is bound at index 4 through the same init and
		// registChild steps as the simple wrappers.
		decorateCostItem=new UIElement_decorateCostItem();
		decorateCostItem.name="decorateCostItem";
		decorateCostItem.init(infos[4].obj);
		registChild(decorateCostItem);

	}
}
/// GENERATE EXPORT END
