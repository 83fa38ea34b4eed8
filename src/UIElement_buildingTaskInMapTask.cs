/*
 * Binds an in-map task entry's description text, icon loader, ok button, three grouping objects
 * (check, reward and icon) and an item image to exports zero to six.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

/// <summary>
/// 注意：该文件由工具自动生成,请不要手动修改！
/// </summary>
public class UIElement_buildingTaskInMapTask:UIElement
{
	public UIText Text_desc;
	public UIImageLoader Image_icon;
	public UIButton Button_ok;
	public UIObject check;
	public UIObject reward;
	public UIObject icon;
	public UIImage Image_item;

	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		Text_desc=new UIText();
		Text_desc.name="Text_desc";
		Text_desc.init(infos[0].obj);
		this.registChild(Text_desc);
		Image_icon=new UIImageLoader();
		Image_icon.name="Image_icon";
		Image_icon.init(infos[1].obj);
		this.registChild(Image_icon);
		Button_ok=new UIButton();
		Button_ok.name="Button_ok";
		Button_ok.init(infos[2].obj);
		this.registChild(Button_ok);
		check=new UIObject();
		check.name="check";
		check.init(infos[3].obj);
		this.registChild(check);
		reward=new UIObject();
		reward.name="reward";
		reward.init(infos[4].obj);
		this.registChild(reward);
		// The UIObject field icon at index five is separate from Image_icon at index one; the two
		// names look alike but wrap different exported objects.
		icon=new UIObject();
		icon.name="icon";
		icon.init(infos[5].obj);
		this.registChild(icon);
		Image_item=new UIImage();
		Image_item.name="Image_item";
		Image_item.init(infos[6].obj);
		this.registChild(Image_item);
	}
}
