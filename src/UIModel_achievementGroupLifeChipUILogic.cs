/*
 * Binds the life chip screen model with a single child: a scroll view at exports index 0 whose
 * factory builds UIElement_lifeChip items.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// 生活图鉴;
/// </summary>
public class UIModel_achievementGroupLifeChipUILogic:UIModel
{
	public UISScrollView<UIElement_lifeChip> sScrollView;

	public override void init(GameObject obj)
	{
		base.init(obj);

		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		sScrollView=new UISScrollView<UIElement_lifeChip>();
		// The factory is installed before init, and each call returns a new UIElement_lifeChip.
		sScrollView.setCreateFunc(()=>
		{
			return new UIElement_lifeChip();
		});
		sScrollView.name="sScrollView";
		sScrollView.init(exports[0].obj);
		registChild(sScrollView);
	}
}
