/*
 * Binds the daily sign-in screen's prefab to typed wrappers. After base.init, init reads the
 * root's exports list and, for each of fourteen positions, creates a wrapper, names it,
 * initializes it on the exported GameObject and registers it as a child. Besides buttons, text and
 * images, the screen binds several plain UIObject containers and effect roots, plus one
 * UIElement_signInRewardItem element.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// 每日签到(自动生成)
/// </summary>
public class UIModel_signInUI:UIModel
{
	public UIImage slider;
	public UIObject progress;
	public UIObject days;
	public UIButton Button_close;
	public UIElement_signInRewardItem signInRewardItem;
	public UIObject reward;
	public UIObject day7Items;
	public UIImageLoader Image_bg1;
	public UIImage Image_check;
	public UIText Text_day;
	public UIObject eff_receive;
	public UIObject eff_accumulate;
	public UIObject eff_tuowei;
	public UIImageLoader Image_day;

	public override void init(GameObject obj)
	{
		base.init(obj);
		// Export indices 0 to 13 follow the field order, and a prefab with fewer exports or a
		// different order breaks this binding.
		var exports=obj.transform.GetComponent<UIElementComponent>().exports;
		slider=new UIImage();
		slider.name="slider";
		slider.init(exports[0].obj);
		registChild(slider);
		progress=new UIObject();
		progress.name="progress";
		progress.init(exports[1].obj);
		registChild(progress);
		days=new UIObject();
		days.name="days";
		days.init(exports[2].obj);
		registChild(days);
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[3].obj);
		registChild(Button_close);
		// signInRewardItem is a single composite element bound directly to exports[4]; it is not
		// created through a factory.
		signInRewardItem=new UIElement_signInRewardItem();
		signInRewardItem.name="signInRewardItem";
		signInRewardItem.init(exports[4].obj);
		registChild(signInRewardItem);
		reward=new UIObject();
		reward.name="reward";
		reward.init(exports[5].obj);
		registChild(reward);
		day7Items=new UIObject();
		day7Items.name="day7Items";
		day7Items.init(exports[6].obj);
		registChild(day7Items);
		// Image_bg1 and Image_day are UIImageLoader wrappers, unlike plain UIImage fields such as
		// slider and Image_check.
		Image_bg1=new UIImageLoader();
		Image_bg1.name="Image_bg1";
		Image_bg1.init(exports[7].obj);
		registChild(Image_bg1);
		Image_check=new UIImage();
		Image_check.name="Image_check";
		Image_check.init(exports[8].obj);
		registChild(Image_check);
		Text_day=new UIText();
		Text_day.name="Text_day";
		Text_day.init(exports[9].obj);
		registChild(Text_day);
		eff_receive=new UIObject();
		eff_receive.name="eff_receive";
		eff_receive.init(exports[10].obj);
		registChild(eff_receive);
		eff_accumulate=new UIObject();
		eff_accumulate.name="eff_accumulate";
		eff_accumulate.init(exports[11].obj);
		registChild(eff_accumulate);
		eff_tuowei=new UIObject();
		eff_tuowei.name="eff_tuowei";
		eff_tuowei.init(exports[12].obj);
		registChild(eff_tuowei);
		Image_day=new UIImageLoader();
		Image_day.name="Image_day";
		Image_day.init(exports[13].obj);
		registChild(Image_day);
	}
}
