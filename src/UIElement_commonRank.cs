/*
 * Builds a rank panel from three exports: a scroll view of rank items, a standalone rank item
 * named self and a text.
 */
using ShineEngine;

public class UIElement_commonRank:UIElement
{
	public UISScrollView<UIElement_commonRankItem> rank_sScrollView;
	public UIElement_commonRankItem self;
	public UIText Text_rank;
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		// The factory is set before the scroll view's init and returns a new
		// UIElement_commonRankItem for each call.
		rank_sScrollView=new UISScrollView<UIElement_commonRankItem>();rank_sScrollView.setCreateFunc(()=>{return new UIElement_commonRankItem();});rank_sScrollView.name="rank_sScrollView";rank_sScrollView.init(exports[0].obj);registChild(rank_sScrollView);
		// Slot 1 is bound as a single UIElement_commonRankItem outside the scroll view, using the
		// same item type the list creates.
		self=new UIElement_commonRankItem();self.name="self";self.init(exports[1].obj);registChild(self);
		Text_rank=new UIText();Text_rank.name="Text_rank";Text_rank.init(exports[2].obj);registChild(Text_rank);
	}
}
