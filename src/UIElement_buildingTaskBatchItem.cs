/*
 * Binds a task batch item's check button, check and clover images, two texts and a reward loader
 * to exports zero to five.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

/// <summary>
/// 注意：该文件由工具自动生成,请不要手动修改！
/// </summary>
public class UIElement_buildingTaskBatchItem:UIElement
{
	public UIButton Button_check;
	public UIImage Image_check;
	public UIImage Image_clover;
	public UIText Text_colver;
	public UIText Text_task;
	public UIImageLoader Image_reward;

	public override void init(GameObject obj)
	{
		base.init(obj);
		// All six indices are read from this one array, so it needs at least six entries.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_check=new UIButton();
		Button_check.name="Button_check";
		Button_check.init(infos[0].obj);
		this.registChild(Button_check);
		Image_check=new UIImage();
		Image_check.name="Image_check";
		Image_check.init(infos[1].obj);
		this.registChild(Image_check);
		Image_clover=new UIImage();
		Image_clover.name="Image_clover";
		Image_clover.init(infos[2].obj);
		this.registChild(Image_clover);
		// The field and its name string both use the spelling Text_colver, so renaming one without
		// the other makes them differ.
		Text_colver=new UIText();
		Text_colver.name="Text_colver";
		Text_colver.init(infos[3].obj);
		this.registChild(Text_colver);
		Text_task=new UIText();
		Text_task.name="Text_task";
		Text_task.init(infos[4].obj);
		this.registChild(Text_task);
		Image_reward=new UIImageLoader();
		Image_reward.name="Image_reward";
		Image_reward.init(infos[5].obj);
		this.registChild(Image_reward);
	}
}
