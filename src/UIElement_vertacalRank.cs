/// <summary>
/// Binds a ranking panel: init gives obj to the base element, then wraps exports 0 to 3 as a scroll
/// view of UIElement_vertacalRankItem rows, a button and two plain containers, registering each
/// with this element.
/// </summary>
public class UIElement_vertacalRank : ShineEngine.UIElement
{
	/** ranking */
	public ShineEngine.UISScrollView<UIElement_vertacalRankItem> ranking;
	/** btn */
	public ShineEngine.UIButton btn;
	/** empty */
	public ShineEngine.UIObject empty;
	/** nor */
	public ShineEngine.UIObject nor;
	
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		
		ShineEngine.ElementInfo[] exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		
		this.ranking = new ShineEngine.UISScrollView<UIElement_vertacalRankItem>();
		// The row factory is set before the scroll view's init call, so it is already in place
		// when init runs on export 0. Each call returns a new UIElement_vertacalRankItem whose own
		// init has not yet run.
		this.ranking.setCreateFunc(() => {return new UIElement_vertacalRankItem();});
		this.ranking.name = "ranking";
		this.ranking.init(exports[0].obj);
		this.registChild(this.ranking);
		
		
		this.btn = new ShineEngine.UIButton();
		this.btn.name = "btn";
		this.btn.init(exports[1].obj);
		this.registChild(this.btn);
		
		this.empty = new ShineEngine.UIObject();
		this.empty.name = "empty";
		this.empty.init(exports[2].obj);
		this.registChild(this.empty);
		
		this.nor = new ShineEngine.UIObject();
		this.nor.name = "nor";
		this.nor.init(exports[3].obj);
		this.registChild(this.nor);
		
	}
}
