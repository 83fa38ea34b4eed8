/*
 * Binds a task-row prefab to fourteen typed wrappers. init reads the prefab's exported object list
 * and builds one wrapper per slot in a fixed index order from 0 to 13. Each wrapper is named,
 * initialized on its exported object and then registered as a child. Once init returns, calling
 * code can reach the icon, texts, buttons, progress parts and effect root through these public
 * fields.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

/// <summary>
/// UIElement_gridTaskItem
/// </summary>
public class UIElement_gridTaskItem:UIElement
{
	public UIImageLoader Image_icon;
	public UIImage Image_red;
	public UIImage Image_finish;
	public UIButton Button_go;
	public UIText Button_go_Text;
	public UIText Text_desc;
	public UIImageLoader Image_taskRewardIcon;
	public UIText Text_taskNum;
	public UIImage Image_slider;
	public UIText Text_taskProgress;
	public UIButton Button_icon;
	public UIObject effectRoot;
	public UIImage Image_done;
	public UIObject Image_sliderMask;

	/// <summary>
	/// Needs an object carrying a UIElementComponent whose exports array has at least 14 entries. A
	/// missing component or a shorter array makes this method throw partway through, which leaves
	/// the later fields null.
	/// </summary>
	public override void init(GameObject obj)
	{
		base.init(obj);

		// Every read from this array is positional, so reordering the prefab's exports changes
		// which object each field wraps.
		ElementInfo[] list=obj.transform.GetComponent<UIElementComponent>().exports;

		Image_icon=new UIImageLoader();
		Image_icon.name="Image_icon";
		Image_icon.init(list[0].obj);
		registChild(Image_icon);

		Image_red=new UIImage();
		Image_red.name="Image_red";
		Image_red.init(list[1].obj);
		registChild(Image_red);

		Image_finish=new UIImage();
		Image_finish.name="Image_finish";
		Image_finish.init(list[2].obj);
		registChild(Image_finish);

		Button_go=new UIButton();
		Button_go.name="Button_go";
		Button_go.init(list[3].obj);
		registChild(Button_go);

		Button_go_Text=new UIText();
		Button_go_Text.name="Button_go_Text";
		Button_go_Text.init(list[4].obj);
		registChild(Button_go_Text);

		Text_desc=new UIText();
		Text_desc.name="Text_desc";
		Text_desc.init(list[5].obj);
		registChild(Text_desc);

		Image_taskRewardIcon=new UIImageLoader();
		Image_taskRewardIcon.name="Image_taskRewardIcon";
		Image_taskRewardIcon.init(list[6].obj);
		registChild(Image_taskRewardIcon);

		Text_taskNum=new UIText();
		Text_taskNum.name="Text_taskNum";
		Text_taskNum.init(list[7].obj);
		registChild(Text_taskNum);

		Image_slider=new UIImage();
		Image_slider.name="Image_slider";
		Image_slider.init(list[8].obj);
		registChild(Image_slider);

		Text_taskProgress=new UIText();
		Text_taskProgress.name="Text_taskProgress";
		Text_taskProgress.init(list[9].obj);
		registChild(Text_taskProgress);

		Button_icon=new UIButton();
		Button_icon.name="Button_icon";
		Button_icon.init(list[10].obj);
		registChild(Button_icon);

		effectRoot=new UIObject();
		effectRoot.name="effectRoot";
		effectRoot.init(list[11].obj);
		registChild(effectRoot);

		Image_done=new UIImage();
		Image_done.name="Image_done";
		Image_done.init(list[12].obj);
		registChild(Image_done);

		// The last slot, index 13, is wrapped as a plain UIObject rather than an image type.
		Image_sliderMask=new UIObject();
		Image_sliderMask.name="Image_sliderMask";
		Image_sliderMask.init(list[13].obj);
		registChild(Image_sliderMask);
	}
}
