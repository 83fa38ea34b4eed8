/*
 * Binds the five exported objects of the forest adventure clover gift screen to typed fields, at
 * indices 0 to 4 in declaration order. Base setup runs first, and then each field is created,
 * named, initialized and registered as a child.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// 棋牌-森林冒险(界面)
/// </summary>
public class UIModel_forestAdventureCloverGiftUI:UIModel
{
	public UIButton Button_close;
	/// <summary>
	/// node_time is a plain UIObject here, unlike the UIElement_node_time used by the fishing
	/// screen.
	/// </summary>
	public UIObject node_time;
	public UIElement_forestAdventureCloverGiftItem cloverGiftItem1;
	public UIElement_forestAdventureCloverGiftItem cloverGiftItem2;
	public UIElement_commonResourceColumn commonResourceColumn;

	public override void init(GameObject obj)
	{
		base.init(obj);

		ElementInfo[] exports = obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close = new UIButton();
		Button_close.name = "Button_close";
		Button_close.init(exports[0].obj);
		this.registChild(Button_close);
		node_time = new UIObject();
		node_time.name = "node_time";
		node_time.init(exports[1].obj);
		this.registChild(node_time);
		// Both gift items share one element type but bind to different exports, 2 and 3, so they
		// are two separate instances.
		cloverGiftItem1 = new UIElement_forestAdventureCloverGiftItem();
		cloverGiftItem1.name = "cloverGiftItem1";
		cloverGiftItem1.init(exports[2].obj);
		this.registChild(cloverGiftItem1);
		cloverGiftItem2 = new UIElement_forestAdventureCloverGiftItem();
		cloverGiftItem2.name = "cloverGiftItem2";
		cloverGiftItem2.init(exports[3].obj);
		this.registChild(cloverGiftItem2);
		commonResourceColumn = new UIElement_commonResourceColumn();
		commonResourceColumn.name = "commonResourceColumn";
		commonResourceColumn.init(exports[4].obj);
		this.registChild(commonResourceColumn);

	}
}
