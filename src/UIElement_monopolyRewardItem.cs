/// <summary>
/// Binds a reward cell's five exported children: plain objects at indices 0, 2, 3 and 4, and a
/// nested item element at index 1. Each is created, named after its field, initialised on its
/// exported GameObject and registered as a child, in export order.
/// </summary>
public class UIElement_monopolyRewardItem:ShineEngine.UIElement
{
	/// <summary>
	/// eff
	/// </summary>
	public ShineEngine.UIObject eff;
	/// <summary>
	/// itemCommon2
	/// </summary>
	public UIElement_itemCommon2 itemCommon2;
	/// <summary>
	/// transformation
	/// </summary>
	public ShineEngine.UIObject transformation;
	/// <summary>
	/// eff_box
	/// </summary>
	public ShineEngine.UIObject eff_box;
	/// <summary>
	/// slotEffect
	/// </summary>
	public ShineEngine.UIObject slotEffect;
	
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		ShineEngine.ElementInfo[] items=((UnityEngine.Component)obj.transform).GetComponent<ShineEngine.UIElementComponent>().exports;
		eff=new ShineEngine.UIObject();
		eff.name="eff";
		eff.init(items[0].obj);
		registChild(eff);
		// itemCommon2 is an element type of its own rather than a basic widget, but its init
		// receives its exported object in the same way as the plain children.
		itemCommon2=new UIElement_itemCommon2();
		itemCommon2.name="itemCommon2";
		((ShineEngine.UIObject)itemCommon2).init(items[1].obj);
		registChild((ShineEngine.UIObject)itemCommon2);
		transformation=new ShineEngine.UIObject();
		transformation.name="transformation";
		transformation.init(items[2].obj);
		registChild(transformation);
		eff_box=new ShineEngine.UIObject();
		eff_box.name="eff_box";
		eff_box.init(items[3].obj);
		registChild(eff_box);
		slotEffect=new ShineEngine.UIObject();
		slotEffect.name="slotEffect";
		slotEffect.init(items[4].obj);
		registChild(slotEffect);
	}
}
