/// <summary>
/// Binds the six exported objects of the water shop screen's GameObject, indices 0 to 5, to typed
/// wrappers. Each one goes through the same create, name, init and register sequence, and the
/// fields stay null until init runs.
/// </summary>
public class UIModel_dreamFloristWaterShopUI:ShineEngine.UIModel
{
	public ShineEngine.UIButton Button_close;
	public UIElement_node_time node_time;
	public UIElement_commonResourceColumn commonResourceColumn;
	public UIElement_commonResourceColumnItem waterResourceColumnItem;
	public ShineEngine.UIObject itemRoot;
	public UIElement_dreamFloristWaterShopItem dreamFloristWaterShop;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		var exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;

		Button_close=new ShineEngine.UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[0].obj);
		this.registChild(Button_close);
		node_time=new UIElement_node_time();
		node_time.name="node_time";
		node_time.init(exports[1].obj);
		this.registChild(node_time);
		commonResourceColumn=new UIElement_commonResourceColumn();
		commonResourceColumn.name="commonResourceColumn";
		commonResourceColumn.init(exports[2].obj);
		this.registChild(commonResourceColumn);
		waterResourceColumnItem=new UIElement_commonResourceColumnItem();
		waterResourceColumnItem.name="waterResourceColumnItem";
		waterResourceColumnItem.init(exports[3].obj);
		this.registChild(waterResourceColumnItem);
		itemRoot=new ShineEngine.UIObject();
		itemRoot.name="itemRoot";
		itemRoot.init(exports[4].obj);
		this.registChild(itemRoot);
		// The field is called dreamFloristWaterShop but holds a
		// UIElement_dreamFloristWaterShopItem. Its name string follows the field, not the type. It
		// reads the last export, index 5, so a list of fewer than six entries throws here after
		// the other five children are registered.
		dreamFloristWaterShop=new UIElement_dreamFloristWaterShopItem();
		dreamFloristWaterShop.name="dreamFloristWaterShop";
		dreamFloristWaterShop.init(exports[5].obj);
		this.registChild(dreamFloristWaterShop);

	}
} // end class
