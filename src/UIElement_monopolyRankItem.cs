/// <summary>
/// Wraps exports 0 and 1 of its prefab as two nested rank-row elements, other and self. Each is
/// initialised on its own exported object and then registered as a child.
/// </summary>
public class UIElement_monopolyRankItem:ShineEngine.UIElement
{
	/// <summary>
	/// other
	/// </summary>
	public UIElement_monopolyRankOtherItem other;
	/// <summary>
	/// self
	/// </summary>
	public UIElement_monopolyRankOtherItem self;
	
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		ShineEngine.ElementInfo[] items=((UnityEngine.Component)obj.transform).GetComponent<ShineEngine.UIElementComponent>().exports;
		other=new UIElement_monopolyRankOtherItem();
		other.name="other";
		((ShineEngine.UIObject)other).init(items[0].obj);
		registChild((ShineEngine.UIObject)other);
		self=new UIElement_monopolyRankOtherItem();
		self.name="self";
		((ShineEngine.UIObject)self).init(items[1].obj);
		registChild((ShineEngine.UIObject)self);
	}
}
