/*
 * Wraps the single exported icon of a flying stone, reading only index zero of the object's
 * exports array, so that array needs at least one entry.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

/// <summary>
/// 注意：该文件由工具自动生成,请不要手动修改！
/// </summary>
public class UIElement_blockStoneFlyItem:UIElement
{
	public UIImage Image_icon;

	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		Image_icon=new UIImage();
		Image_icon.name="Image_icon";
		Image_icon.init(infos[0].obj);
		this.registChild(Image_icon);
	}
}
