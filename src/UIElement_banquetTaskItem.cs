/*
 * Binds a task item's three exports by index and registers them in that order: a UIButton at 0, a
 * UIImageLoader named Image at 1 and a UIImage named Image_red at 2.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// FOOD/TIMING任务单元
/// </summary>
public class UIElement_banquetTaskItem:UIElement
{
	public UIButton Button;
	public UIImageLoader Image;
	public UIImage Image_red;

	public override void init(GameObject obj)
	{
		base.init(obj);

		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;

		Button=new UIButton();
		Button.name="Button";
		Button.init(infos[0].obj);
		registChild(Button);

		Image=new UIImageLoader();
		Image.name="Image";
		Image.init(infos[1].obj);
		registChild(Image);

		Image_red=new UIImage();
		Image_red.name="Image_red";
		Image_red.init(infos[2].obj);
		registChild(Image_red);
	}
}
