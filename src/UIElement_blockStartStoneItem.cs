/*
 * Wraps a stone entry's icon image and number text, taking exports zero and one from the object's
 * UIElementComponent; the start panel builds three of these, each from its own object.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

/// <summary>
/// 注意：该文件由工具自动生成,请不要手动修改！
/// </summary>
public class UIElement_blockStartStoneItem:UIElement
{
	public UIImage Image_icon;
	public UIText Text_num;

	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		Image_icon=new UIImage();
		Image_icon.name="Image_icon";
		Image_icon.init(infos[0].obj);
		this.registChild(Image_icon);
		Text_num=new UIText();
		Text_num.name="Text_num";
		Text_num.init(infos[1].obj);
		this.registChild(Text_num);
	}
}
