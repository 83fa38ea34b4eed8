/*
 * Binds a task-item prefab to typed UI wrappers. init reads the exports array from the prefab's
 * UIElementComponent and wraps eleven exported objects, one per public field, in the order of that
 * array. Each wrapper is created, named and initialized on its exported object, then passed to
 * registChild before the next one is built. The fields stay null until init has run.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// 冒险任务单元
/// </summary>
public class UIElement_adventureTaskItem:UIElement
{
	public UIButton Button;
	public UIImage red;
	public UIImageLoader Image_icon;
	public UIText Text;
	public UIObject progress;
	public UIObject progress_slider;
	public UIImage progress_slider_Img;
	public UIObject effect;
	public UIImage Image_text_bg;
	public UIImage Image_phase;
	public UIText Text_phase;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// Fields are matched to exports only by index, so Button is infos[0] and Text_phase is
		// infos[10]. Reordering the prefab's exports silently rebinds the fields, and fewer than
		// eleven entries throws IndexOutOfRangeException.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;

		Button=new UIButton();
		Button.name="Button";
		Button.init(infos[0].obj);
		registChild(Button);

		red=new UIImage();
		red.name="red";
		red.init(infos[1].obj);
		registChild(red);

		Image_icon=new UIImageLoader();
		Image_icon.name="Image_icon";
		Image_icon.init(infos[2].obj);
		registChild(Image_icon);

		Text=new UIText();
		Text.name="Text";
		Text.init(infos[3].obj);
		registChild(Text);

		progress=new UIObject();
		progress.name="progress";
		progress.init(infos[4].obj);
		registChild(progress);

		progress_slider=new UIObject();
		progress_slider.name="progress_slider";
		progress_slider.init(infos[5].obj);
		registChild(progress_slider);

		progress_slider_Img=new UIImage();
		progress_slider_Img.name="progress_slider_Img";
		progress_slider_Img.init(infos[6].obj);
		registChild(progress_slider_Img);

		effect=new UIObject();
		effect.name="effect";
		effect.init(infos[7].obj);
		registChild(effect);

		Image_text_bg=new UIImage();
		Image_text_bg.name="Image_text_bg";
		Image_text_bg.init(infos[8].obj);
		registChild(Image_text_bg);

		Image_phase=new UIImage();
		Image_phase.name="Image_phase";
		Image_phase.init(infos[9].obj);
		registChild(Image_phase);

		Text_phase=new UIText();
		Text_phase.name="Text_phase";
		Text_phase.init(infos[10].obj);
		registChild(Text_phase);
	}
}
