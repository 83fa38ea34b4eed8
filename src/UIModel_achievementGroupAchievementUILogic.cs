/*
 * Binds the achievement group screen model, wrapping exports 0 through 5. Index 0 is a scroll view
 * of UIElement_achieveNewItem entries, and the others are a slider, an unlock tips object with its
 * background image and level text, and a text named complete. The scroll view gets an item factory
 * before it is initialised; every other child follows the plain construct, name, init, register
 * sequence.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// 成就分组界面;
/// </summary>
public class UIModel_achievementGroupAchievementUILogic:UIModel
{
	public UISScrollView<UIElement_achieveNewItem> sScrollView;
	public UISlider Slider;
	
	public UIImage unlock_tips_Image_bg;
	
	public UIObject unlock_tips;
	
	public UIText unlock_tips_Text_level;
	
	public UIText complete;

	public override void init(GameObject obj)
	{
		base.init(obj);

		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		sScrollView=new UISScrollView<UIElement_achieveNewItem>();
		// The factory is set before init, so it is already in place when the scroll view
		// initialises; each call returns a fresh UIElement_achieveNewItem instead of a shared one.
		sScrollView.setCreateFunc(()=>
		{
			return new UIElement_achieveNewItem();
		});
		sScrollView.name="sScrollView";
		sScrollView.init(exports[0].obj);
		registChild(sScrollView);
		
		Slider=new UISlider();
		Slider.name="Slider";
		Slider.init(exports[1].obj);
		registChild(Slider);
		
		unlock_tips_Image_bg=new UIImage();
		unlock_tips_Image_bg.name="unlock_tips_Image_bg";
		unlock_tips_Image_bg.init(exports[2].obj);
		registChild(unlock_tips_Image_bg);
		
		unlock_tips=new UIObject();
		unlock_tips.name="unlock_tips";
		unlock_tips.init(exports[3].obj);
		registChild(unlock_tips);
		
		unlock_tips_Text_level=new UIText();
		unlock_tips_Text_level.name="unlock_tips_Text_level";
		unlock_tips_Text_level.init(exports[4].obj);
		registChild(unlock_tips_Text_level);
		
		complete=new UIText();
		complete.name="complete";
		complete.init(exports[5].obj);
		registChild(complete);
	}
}
