/// <summary>
/// Same layout and export order as UIElement_verticalRank2. init gives obj to the base element and
/// builds a scroll view of UIElement_verticalRankItem2 rows from export 0. It then binds a button,
/// a text, a container and two images from exports 1 to 5, registering each with this element.
/// </summary>
public class UIElement_verticalRank3 : ShineEngine.UIElement
{
	/** ranking */
	public ShineEngine.UISScrollView<UIElement_verticalRankItem2> ranking;
	/** btn */
	public ShineEngine.UIButton btn;
	/** Text_empty */
	public ShineEngine.UIText Text_empty;
	/** rankRoot */
	public ShineEngine.UIObject rankRoot;
	/** emptyRoot */
	public ShineEngine.UIImage emptyRoot;
	/** bg_rank */
	public ShineEngine.UIImage bg_rank;
	
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		
		ShineEngine.ElementInfo[] exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		
		this.ranking = new ShineEngine.UISScrollView<UIElement_verticalRankItem2>();
		// Set before init, so the factory exists when the view is initialized; each call returns a
		// fresh, uninitialized UIElement_verticalRankItem2.
		this.ranking.setCreateFunc(() => {return new UIElement_verticalRankItem2();});
		this.ranking.name = "ranking";
		this.ranking.init(exports[0].obj);
		this.registChild(this.ranking);
		
		
		this.btn = new ShineEngine.UIButton();
		this.btn.name = "btn";
		this.btn.init(exports[1].obj);
		this.registChild(this.btn);
		
		this.Text_empty = new ShineEngine.UIText();
		this.Text_empty.name = "Text_empty";
		this.Text_empty.init(exports[2].obj);
		this.registChild(this.Text_empty);
		
		this.rankRoot = new ShineEngine.UIObject();
		this.rankRoot.name = "rankRoot";
		this.rankRoot.init(exports[3].obj);
		this.registChild(this.rankRoot);
		
		this.emptyRoot = new ShineEngine.UIImage();
		this.emptyRoot.name = "emptyRoot";
		this.emptyRoot.init(exports[4].obj);
		this.registChild(this.emptyRoot);
		
		// bg_rank takes export 5, the last index read, so the prefab needs at least six exports.
		this.bg_rank = new ShineEngine.UIImage();
		this.bg_rank.name = "bg_rank";
		this.bg_rank.init(exports[5].obj);
		this.registChild(this.bg_rank);
		
	}
}
