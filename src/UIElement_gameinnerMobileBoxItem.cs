/*
 * Binds three exported prefab nodes to fields by export index: a button at 0, a loader icon at 1
 * and the Image_finish image at 2. Each is constructed, named, initialised with its GameObject and
 * registered through registChild.
 */
using ShineEngine;
using UnityEngine;
public class UIElement_gameinnerMobileBoxItem:UIElement
{
	public UIButton Button;
	public UIImageLoader icon;
	public UIImage Image_finish;
	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;

		Button=new UIButton();
		Button.name="Button";
		Button.init(infos[0].obj);
		registChild(Button);

		icon=new UIImageLoader();
		icon.name="icon";
		icon.init(infos[1].obj);
		registChild(icon);

		Image_finish=new UIImage();
		Image_finish.name="Image_finish";
		Image_finish.init(infos[2].obj);
		registChild(Image_finish);

	}
}
