/// <summary>
/// Binds the eleven exported objects of an order panel's GameObject to typed ShineEngine wrappers
/// and registers each one as a child of the model. init reads the UIElementComponent exports list
/// once. For every field it then creates the wrapper, sets its name, initialises it on
/// exports[k].obj and calls registChild. The fields stay null until init has run.
/// </summary>
public class UIModel_dreamFloristOrderUI:ShineEngine.UIModel
{
	public ShineEngine.UIButton Button_close;
	public UIElement_commonResourceColumn commonResourceColumn;
	public ShineEngine.UISScrollView<UIElement_dreamFloristOrder> sScroll;
	public ShineEngine.UIButton Button_complete;
	public ShineEngine.UISScrollView<UIElement_dreamFloristItem> needScroll;
	public ShineEngine.UIText Text_tltle;
	public ShineEngine.UIButton Button_refresh;
	public ShineEngine.UIText Text_noOrder;
	public UIElement_dreamFloristItem repairItem;
	public UIElement_dreamFloristRefreshView refreshView;
	public ShineEngine.UIObject currencyItem;

	/// <summary>
	/// base.init runs first, so the model is set up on obj before any child is attached. Binding is
	/// purely positional: the k-th field takes exports[k]. The exports list therefore needs at
	/// least 11 entries (0 to 10) in exactly this order. A shorter list makes the indexing throw,
	/// and a reordered one attaches wrappers to the wrong objects.
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		var exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;

		Button_close=new ShineEngine.UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[0].obj);
		this.registChild(Button_close);
		commonResourceColumn=new UIElement_commonResourceColumn();
		commonResourceColumn.name="commonResourceColumn";
		commonResourceColumn.init(exports[1].obj);
		this.registChild(commonResourceColumn);
		sScroll=new ShineEngine.UISScrollView<UIElement_dreamFloristOrder>();
		// The factory returns a new UIElement_dreamFloristOrder on every call. It is installed
		// before init, and needScroll below follows the same order.
		sScroll.setCreateFunc(()=>new UIElement_dreamFloristOrder());
		sScroll.name="sScroll";
		sScroll.init(exports[2].obj);
		this.registChild(sScroll);
		Button_complete=new ShineEngine.UIButton();
		Button_complete.name="Button_complete";
		Button_complete.init(exports[3].obj);
		this.registChild(Button_complete);
		needScroll=new ShineEngine.UISScrollView<UIElement_dreamFloristItem>();
		needScroll.setCreateFunc(()=>new UIElement_dreamFloristItem());
		needScroll.name="needScroll";
		needScroll.init(exports[4].obj);
		this.registChild(needScroll);
		Text_tltle=new ShineEngine.UIText();
		Text_tltle.name="Text_tltle";
		Text_tltle.init(exports[5].obj);
		this.registChild(Text_tltle);
		Button_refresh=new ShineEngine.UIButton();
		Button_refresh.name="Button_refresh";
		Button_refresh.init(exports[6].obj);
		this.registChild(Button_refresh);
		Text_noOrder=new ShineEngine.UIText();
		Text_noOrder.name="Text_noOrder";
		Text_noOrder.init(exports[7].obj);
		this.registChild(Text_noOrder);
		repairItem=new UIElement_dreamFloristItem();
		repairItem.name="repairItem";
		repairItem.init(exports[8].obj);
		this.registChild(repairItem);
		refreshView=new UIElement_dreamFloristRefreshView();
		refreshView.name="refreshView";
		refreshView.init(exports[9].obj);
		this.registChild(refreshView);
		currencyItem=new ShineEngine.UIObject();
		currencyItem.name="currencyItem";
		currencyItem.init(exports[10].obj);
		this.registChild(currencyItem);

	}
} // end class
