/*
 * Binds the seven exported objects of a prop shop prefab, in slots 0 to 6, to typed wrapper fields
 * by creating, naming, initialising and registering each one in turn.
 */
using Game;
using UnityEngine;
using ShineEngine;
using DG.Tweening;
using Spine;
using Spine.Unity;

public class UIModel_miniGamePropShopUI : UIModel
{
	public ShineEngine.UIObject shopPanel;

	public ShineEngine.UIButton Button_close;

	public UIElement_node_time node_time;

	public ShineEngine.UIText Text_title;

	public ShineEngine.UIObject itemRoot;

	public UIElement_threeClearShopItem threeClearShopItem;

	public UIElement_threeClearAdPanel threeClearAdPanel;

	/// <summary>
	/// The exports array must contain at least seven entries. A shorter array throws when
	/// exports[6] is read, and by then the earlier children have already been registered.
	/// </summary>
	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] exports = obj.transform.GetComponent<UIElementComponent>().exports;
		shopPanel = new ShineEngine.UIObject();
		shopPanel.name = "shopPanel";
		shopPanel.init(exports[0].obj);
		this.registChild(shopPanel);

		Button_close = new ShineEngine.UIButton();
		Button_close.name = "Button_close";
		Button_close.init(exports[1].obj);
		this.registChild(Button_close);

		node_time = new UIElement_node_time();
		node_time.name = "node_time";
		node_time.init(exports[2].obj);
		this.registChild(node_time);

		Text_title = new ShineEngine.UIText();
		Text_title.name = "Text_title";
		Text_title.init(exports[3].obj);
		this.registChild(Text_title);

		itemRoot = new ShineEngine.UIObject();
		itemRoot.name = "itemRoot";
		itemRoot.init(exports[4].obj);
		this.registChild(itemRoot);

		// threeClearShopItem and threeClearAdPanel are composite elements, each bound to a single
		// exported object, so this model holds exactly one instance of each.
		threeClearShopItem = new UIElement_threeClearShopItem();
		threeClearShopItem.name = "threeClearShopItem";
		threeClearShopItem.init(exports[5].obj);
		this.registChild(threeClearShopItem);

		threeClearAdPanel = new UIElement_threeClearAdPanel();
		threeClearAdPanel.name = "threeClearAdPanel";
		threeClearAdPanel.init(exports[6].obj);
		this.registChild(threeClearAdPanel);
	}
}
