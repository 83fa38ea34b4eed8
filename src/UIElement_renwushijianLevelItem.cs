/*
 * Binds a single exported object, index 0 of the UIElementComponent exports, to Image_light and
 * registers it as a child.
 */
using ShineEngine;

/// <summary>
/// 任务示剑界面开启关卡显示按钮(auto generated)
/// </summary>
public class UIElement_renwushijianLevelItem:UIElement
{
	public UIImage Image_light;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);

		var list=obj.transform.GetComponent<UIElementComponent>().exports;

		Image_light=new UIImage();
		Image_light.name="Image_light";
		Image_light.init(list[0].obj);
		this.registChild(Image_light);

	}
}
