/// <summary>
/// Binds six child widgets of a prefab instance to typed fields. init reads the exports list from
/// the object's UIElementComponent and wraps entries 0 through 5 in that fixed order: four text
/// widgets, then two plain objects, registering each as a child. The fields stay null until init
/// has run.
/// </summary>
public class UIElement_monopolyNewGame1:ShineEngine.UIElement
{
	/// <summary>
	/// Text_num
	/// </summary>
	public ShineEngine.UIText Text_num;
	/// <summary>
	/// Text_bet
	/// </summary>
	public ShineEngine.UIText Text_bet;
	/// <summary>
	/// Text_rule
	/// </summary>
	public ShineEngine.UIText Text_rule;
	/// <summary>
	/// Text_desc
	/// </summary>
	public ShineEngine.UIText Text_desc;
	/// <summary>
	/// boardItems
	/// </summary>
	public ShineEngine.UIObject boardItems;
	/// <summary>
	/// basket
	/// </summary>
	public ShineEngine.UIObject basket;
	
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// Lookup is by position only, so the array must hold at least six entries. With five,
		// items[5] throws after the first five children have already been registered.
		ShineEngine.ElementInfo[] items=((UnityEngine.Component)obj.transform).GetComponent<ShineEngine.UIElementComponent>().exports;
		Text_num=new ShineEngine.UIText();
		Text_num.name="Text_num";
		((ShineEngine.UIObject)Text_num).init(items[0].obj);
		registChild((ShineEngine.UIObject)Text_num);
		Text_bet=new ShineEngine.UIText();
		Text_bet.name="Text_bet";
		((ShineEngine.UIObject)Text_bet).init(items[1].obj);
		registChild((ShineEngine.UIObject)Text_bet);
		Text_rule=new ShineEngine.UIText();
		Text_rule.name="Text_rule";
		((ShineEngine.UIObject)Text_rule).init(items[2].obj);
		registChild((ShineEngine.UIObject)Text_rule);
		Text_desc=new ShineEngine.UIText();
		Text_desc.name="Text_desc";
		((ShineEngine.UIObject)Text_desc).init(items[3].obj);
		registChild((ShineEngine.UIObject)Text_desc);
		boardItems=new ShineEngine.UIObject();
		boardItems.name="boardItems";
		boardItems.init(items[4].obj);
		registChild(boardItems);
		basket=new ShineEngine.UIObject();
		basket.name="basket";
		basket.init(items[5].obj);
		registChild(basket);
	}
}
