/*
 * Binds seven exported children of one entry to typed wrappers: an icon loader, a completion
 * image, a button, a slider and three texts. init reads the UIElementComponent export array by
 * position and passes each wrapper to registChild.
 */
using ShineEngine;
using UnityEngine;
/// <summary>
/// 自动生成,会覆盖
/// </summary>
public class UIElement_communityDailyTasksItem:UIElement
{
	public UIImageLoader Image_icon;
	public UIImage Image_complete;
	public UIButton Button;
	public UISlider Slider;
	public UIText Text_num;
	public UIText Text_des;
	public UIText expCount;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		// Needs at least seven export slots in this order. For example, Slider is read from slot
		// 3, so the slider must stay the fourth export.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Image_icon=new UIImageLoader();
		Image_icon.name="Image_icon";
		Image_icon.init(infos[0].obj);
		registChild(Image_icon);
		
		Image_complete=new UIImage();
		Image_complete.name="Image_complete";
		Image_complete.init(infos[1].obj);
		registChild(Image_complete);
		
		Button=new UIButton();
		Button.name="Button";
		Button.init(infos[2].obj);
		registChild(Button);
		
		Slider=new UISlider();
		Slider.name="Slider";
		Slider.init(infos[3].obj);
		registChild(Slider);
		
		Text_num=new UIText();
		Text_num.name="Text_num";
		Text_num.init(infos[4].obj);
		registChild(Text_num);
		
		Text_des=new UIText();
		Text_des.name="Text_des";
		Text_des.init(infos[5].obj);
		registChild(Text_des);
		
		expCount=new UIText();
		expCount.name="expCount";
		expCount.init(infos[6].obj);
		registChild(expCount);
	}
}
