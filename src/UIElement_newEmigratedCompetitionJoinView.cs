/// <summary>
/// Binds the twelve exported children of a join dialog to typed fields. For indices 0 to 11 in
/// order, init creates the wrapper kind each field declares: buttons, texts, image loaders, a raw
/// image loader, a plain object and two nested element types. It names each wrapper after its
/// field, initialises it on the exported GameObject and registers it as a child.
/// </summary>
public class UIElement_newEmigratedCompetitionJoinView:ShineEngine.UIElement
{
	/// <summary>
	/// Button_close
	/// </summary>
	public ShineEngine.UIButton Button_close;
	/// <summary>
	/// Button_help
	/// </summary>
	public ShineEngine.UIButton Button_help;
	/// <summary>
	/// node_time
	/// </summary>
	public UIElement_node_time node_time;
	/// <summary>
	/// Text_title
	/// </summary>
	public ShineEngine.UIText Text_title;
	/// <summary>
	/// Button_join
	/// </summary>
	public ShineEngine.UIButton Button_join;
	/// <summary>
	/// Text_giftName
	/// </summary>
	public ShineEngine.UIText Text_giftName;
	/// <summary>
	/// item_root
	/// </summary>
	public ShineEngine.UIObject item_root;
	/// <summary>
	/// item_prefab
	/// </summary>
	public UIElement_itemCommon3 item_prefab;
	/// <summary>
	/// Button_buy
	/// </summary>
	public ShineEngine.UIButton Button_buy;
	/// <summary>
	/// Text_already
	/// </summary>
	public ShineEngine.UIText Text_already;
	/// <summary>
	/// Image_buy_item
	/// </summary>
	public ShineEngine.UIImageLoader Image_buy_item;
	/// <summary>
	/// RawImage
	/// </summary>
	public ShineEngine.UIRawImageLoader RawImage;
	
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// The list is read by position only. The prefab must export at least twelve entries, and
		// any entries beyond index 11 are ignored.
		ShineEngine.ElementInfo[] items=((UnityEngine.Component)obj.transform).GetComponent<ShineEngine.UIElementComponent>().exports;
		Button_close=new ShineEngine.UIButton();
		Button_close.name="Button_close";
		((ShineEngine.UIObject)Button_close).init(items[0].obj);
		registChild((ShineEngine.UIObject)Button_close);
		Button_help=new ShineEngine.UIButton();
		Button_help.name="Button_help";
		((ShineEngine.UIObject)Button_help).init(items[1].obj);
		registChild((ShineEngine.UIObject)Button_help);
		// node_time is a nested element type; it is initialised on export 2 like any other child
		// and then registered.
		node_time=new UIElement_node_time();
		node_time.name="node_time";
		((ShineEngine.UIObject)node_time).init(items[2].obj);
		registChild((ShineEngine.UIObject)node_time);
		Text_title=new ShineEngine.UIText();
		Text_title.name="Text_title";
		((ShineEngine.UIObject)Text_title).init(items[3].obj);
		registChild((ShineEngine.UIObject)Text_title);
		// Button_join, Button_buy and the close and help buttons are all plain UIButton wrappers,
		// at indices 4, 8, 0 and 1.
		Button_join=new ShineEngine.UIButton();
		Button_join.name="Button_join";
		((ShineEngine.UIObject)Button_join).init(items[4].obj);
		registChild((ShineEngine.UIObject)Button_join);
		Text_giftName=new ShineEngine.UIText();
		Text_giftName.name="Text_giftName";
		((ShineEngine.UIObject)Text_giftName).init(items[5].obj);
		registChild((ShineEngine.UIObject)Text_giftName);
		item_root=new ShineEngine.UIObject();
		item_root.name="item_root";
		item_root.init(items[6].obj);
		registChild(item_root);
		// item_prefab at index 7 is registered as a child like the rest; nothing here treats it
		// differently from item_root at index 6.
		item_prefab=new UIElement_itemCommon3();
		item_prefab.name="item_prefab";
		((ShineEngine.UIObject)item_prefab).init(items[7].obj);
		registChild((ShineEngine.UIObject)item_prefab);
		Button_buy=new ShineEngine.UIButton();
		Button_buy.name="Button_buy";
		((ShineEngine.UIObject)Button_buy).init(items[8].obj);
		registChild((ShineEngine.UIObject)Button_buy);
		Text_already=new ShineEngine.UIText();
		Text_already.name="Text_already";
		((ShineEngine.UIObject)Text_already).init(items[9].obj);
		registChild((ShineEngine.UIObject)Text_already);
		Image_buy_item=new ShineEngine.UIImageLoader();
		Image_buy_item.name="Image_buy_item";
		((ShineEngine.UIObject)Image_buy_item).init(items[10].obj);
		registChild((ShineEngine.UIObject)Image_buy_item);
		// RawImage uses a raw-image loader, the only such wrapper in this element, and is bound to
		// the last export, index 11.
		RawImage=new ShineEngine.UIRawImageLoader();
		RawImage.name="RawImage";
		((ShineEngine.UIObject)RawImage).init(items[11].obj);
		registChild((ShineEngine.UIObject)RawImage);
	}
}
