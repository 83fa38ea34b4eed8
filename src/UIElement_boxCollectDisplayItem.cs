/*
 * Binds a collect display item's background image and icon, taking exports zero and one; the icon
 * slot uses UIImageLoader where the background uses plain UIImage.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

/// <summary>
/// 注意：该文件由工具自动生成,请不要手动修改！
/// </summary>
public class UIElement_boxCollectDisplayItem:UIElement
{
	public UIImage Image_bg;
	public UIImageLoader Image_icon;

	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		Image_bg=new UIImage();
		Image_bg.name="Image_bg";
		Image_bg.init(infos[0].obj);
		this.registChild(Image_bg);
		Image_icon=new UIImageLoader();
		Image_icon.name="Image_icon";
		Image_icon.init(infos[1].obj);
		this.registChild(Image_icon);
	}
}
