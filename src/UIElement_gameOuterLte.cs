/// <summary>
/// Binds a Unity GameObject's exported children to typed UI handles. init reads the exports list
/// from the object's UIElementComponent. For each slot it creates a wrapper, names it, binds it to
/// the export at a fixed index from 0 to 16, and registers it with the base element. Every field
/// stays null until init runs.
/// </summary>
public class UIElement_gameOuterLte:ShineEngine.UIElement
{
	public ShineEngine.UIObject top;
	public ShineEngine.UIButton Button_ad;
	public ShineEngine.UIButton Button_help;
	public ShineEngine.UIButton Button_close;
	public ShineEngine.UIObject bottom;
	/// <summary>
	/// The three Node_ fields use UIElement_gameOuter, so each binds its own subtree through that
	/// class's init.
	/// </summary>
	public UIElement_gameOuter Node_lteDetail;
	public ShineEngine.UIButton Button_lteReward;
	public ShineEngine.UIText Text_lteReward;
	public ShineEngine.UIButton Button_lteBp;
	public UIElement_gameOuter Node_funcBuildingLevelUp;
	public UIElement_gameOuter Node_fruitSlots;
	public ShineEngine.UIObject left;
	public ShineEngine.UIObject leftListComingSoon;
	/// <summary>
	/// A scroll view whose rows are UIElement_lteItem instances.
	/// </summary>
	public ShineEngine.UISScrollView<UIElement_lteItem> Scroll_left;
	public ShineEngine.UIObject right;
	public ShineEngine.UIObject center_tipsList;
	public ShineEngine.UIObject Tips_lteRoomCoin;
	
	/// <summary>
	/// The exports must hold at least 17 entries in exactly this order. The fields are filled one
	/// by one, so a short list fails at the first missing index and leaves the later fields null.
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		var children=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		top=new ShineEngine.UIObject();
		// Only the index picks the export. The name string just mirrors the field name.
		top.name="top";top.init(children[0].obj);
		base.registChild(top);
		Button_ad=new ShineEngine.UIButton();
		Button_ad.name="Button_ad";Button_ad.init(children[1].obj);
		base.registChild(Button_ad);
		Button_help=new ShineEngine.UIButton();
		Button_help.name="Button_help";Button_help.init(children[2].obj);
		base.registChild(Button_help);
		Button_close=new ShineEngine.UIButton();
		Button_close.name="Button_close";Button_close.init(children[3].obj);
		base.registChild(Button_close);
		bottom=new ShineEngine.UIObject();
		bottom.name="bottom";bottom.init(children[4].obj);
		base.registChild(bottom);
		Node_lteDetail=new UIElement_gameOuter();
		Node_lteDetail.name="Node_lteDetail";Node_lteDetail.init(children[5].obj);
		base.registChild(Node_lteDetail);
		Button_lteReward=new ShineEngine.UIButton();
		Button_lteReward.name="Button_lteReward";Button_lteReward.init(children[6].obj);
		base.registChild(Button_lteReward);
		Text_lteReward=new ShineEngine.UIText();
		Text_lteReward.name="Text_lteReward";Text_lteReward.init(children[7].obj);
		base.registChild(Text_lteReward);
		Button_lteBp=new ShineEngine.UIButton();
		Button_lteBp.name="Button_lteBp";Button_lteBp.init(children[8].obj);
		base.registChild(Button_lteBp);
		Node_funcBuildingLevelUp=new UIElement_gameOuter();
		Node_funcBuildingLevelUp.name="Node_funcBuildingLevelUp";Node_funcBuildingLevelUp.init(children[9].obj);
		base.registChild(Node_funcBuildingLevelUp);
		Node_fruitSlots=new UIElement_gameOuter();
		Node_fruitSlots.name="Node_fruitSlots";Node_fruitSlots.init(children[10].obj);
		base.registChild(Node_fruitSlots);
		left=new ShineEngine.UIObject();
		left.name="left";left.init(children[11].obj);
		base.registChild(left);
		leftListComingSoon=new ShineEngine.UIObject();
		leftListComingSoon.name="leftListComingSoon";leftListComingSoon.init(children[12].obj);
		base.registChild(leftListComingSoon);
		Scroll_left=new ShineEngine.UISScrollView<UIElement_lteItem>();
		// The factory is set before init, so it is in place when the view is bound. Each call
		// yields a new row instance.
		Scroll_left.setCreateFunc(()=>new UIElement_lteItem());
		Scroll_left.name="Scroll_left";Scroll_left.init(children[13].obj);
		base.registChild(Scroll_left);
		right=new ShineEngine.UIObject();
		right.name="right";right.init(children[14].obj);
		base.registChild(right);
		center_tipsList=new ShineEngine.UIObject();
		center_tipsList.name="center_tipsList";center_tipsList.init(children[15].obj);
		base.registChild(center_tipsList);
		Tips_lteRoomCoin=new ShineEngine.UIObject();
		Tips_lteRoomCoin.name="Tips_lteRoomCoin";Tips_lteRoomCoin.init(children[16].obj);
		// Index 16 is the last export read. Any extra entries are ignored.
		base.registChild(Tips_lteRoomCoin);
	}
}
