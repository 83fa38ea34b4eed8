/*
 * Wraps a single map task marker by mapping export slots 0 to 3 onto one button and three images.
 * The images are named for normal, finished and invalid states.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

/// <summary>
/// UIElement_gridTaskMapTaskItem
/// </summary>
public class UIElement_gridTaskMapTaskItem:UIElement
{
	public UIButton Button;
	public UIImage Image_normal;
	public UIImage Image_finish;
	public UIImage Image_invalid;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// The exports array must hold at least four entries, in this order.
		ElementInfo[] list=obj.transform.GetComponent<UIElementComponent>().exports;

		Button=new UIButton();
		Button.name="Button";
		Button.init(list[0].obj);
		registChild(Button);

		Image_normal=new UIImage();
		Image_normal.name="Image_normal";
		Image_normal.init(list[1].obj);
		registChild(Image_normal);

		Image_finish=new UIImage();
		Image_finish.name="Image_finish";
		Image_finish.init(list[2].obj);
		registChild(Image_finish);

		Image_invalid=new UIImage();
		Image_invalid.name="Image_invalid";
		Image_invalid.init(list[3].obj);
		registChild(Image_invalid);
	}
}
