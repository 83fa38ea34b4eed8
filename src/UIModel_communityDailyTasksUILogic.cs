/*
 * Binds the daily task panel's ten exports, slots 0 to 9, to wrappers in declaration order and
 * registers each as a child of this model. The task list is a generic scroll view that is given a
 * factory for UIElement_communityDailyTasksItem before init. Text, image, slider and button fields
 * follow it.
 */
using UnityEngine;using UnityEngine.UI;using System.Collections;using System.Collections.Generic;using ShineEngine;
/// <summary>
/// 社团每日任务
/// </summary>
public class UIModel_communityDailyTasksUILogic:UIModel
{
	public UISScrollView<UIElement_communityDailyTasksItem> sScrollView;
	public UIText Text_times;
	public UIImageLoader icon;
	public UIText curr_level;
	public UIText to_level;
	public UIText expCount;
	public UISlider exp;
	public UIButton reward;
	public UIText Text;
	public UIImage Image_fly;
	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] arr=obj.transform.GetComponent<UIElementComponent>().exports;
		// Because the factory is set before init, the scroll view already has it when it is
		// initialised on arr[0].
		sScrollView=new UISScrollView<UIElement_communityDailyTasksItem>();
		sScrollView.setCreateFunc(()=> {return new UIElement_communityDailyTasksItem();});
		sScrollView.name="sScrollView";
		sScrollView.init(arr[0].obj);
		registChild(sScrollView);
		Text_times=new UIText();
		Text_times.name="Text_times";
		Text_times.init(arr[1].obj);
		registChild(Text_times);
		icon=new UIImageLoader();
		icon.name="icon";
		icon.init(arr[2].obj);
		registChild(icon);
		curr_level=new UIText();
		curr_level.name="curr_level";
		curr_level.init(arr[3].obj);
		registChild(curr_level);
		to_level=new UIText();
		to_level.name="to_level";
		to_level.init(arr[4].obj);
		registChild(to_level);
		expCount=new UIText();
		expCount.name="expCount";
		expCount.init(arr[5].obj);
		registChild(expCount);
		exp=new UISlider();
		exp.name="exp";
		exp.init(arr[6].obj);
		registChild(exp);
		reward=new UIButton();
		reward.name="reward";
		reward.init(arr[7].obj);
		registChild(reward);
		Text=new UIText();
		Text.name="Text";
		Text.init(arr[8].obj);
		registChild(Text);
		// Image_fly takes the last slot, 9, so the export array needs at least ten entries.
		Image_fly=new UIImage();
		Image_fly.name="Image_fly";
		Image_fly.init(arr[9].obj);
		registChild(Image_fly);
	}
}
