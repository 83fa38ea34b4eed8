/*
 * Binds the career achievement screen model: a scroll view of UIElement_careerItem at exports
 * index 0, with its item factory set before init, and a slider at index 1.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// 成就-生涯界面;
/// </summary>
public class UIModel_achievementGroupCareerUILogic:UIModel
{
	public UISScrollView<UIElement_careerItem> sScrollView;
	public UISlider Slider;

	public override void init(GameObject obj)
	{
		base.init(obj);

		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		sScrollView=new UISScrollView<UIElement_careerItem>();
		// Each factory call constructs a new UIElement_careerItem.
		sScrollView.setCreateFunc(()=>
		{
			return new UIElement_careerItem();
		});
		sScrollView.name="sScrollView";
		sScrollView.init(exports[0].obj);
		registChild(sScrollView);
		
		Slider=new UISlider();
		Slider.name="Slider";
		Slider.init(exports[1].obj);
		registChild(Slider);
	}
}
