/*
 * Binds a progress-milestone element to six wrappers taken from the prefab's exports at indices 0
 * to 5. These are a button, a number text, an effect root, two images and an image loader for the
 * icon. Each is named, initialized on its exported object, then registered as a child.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

/// <summary>
/// UIElement_gridTaskProgressItem
/// </summary>
public class UIElement_gridTaskProgressItem:UIElement
{
	public UIButton Button;
	public UIText Text_num;
	public UIObject effectRoot;
	public UIImage Image_finish;
	public UIImageLoader Image_icon;
	public UIImage Image_max;

	public override void init(GameObject obj)
	{
		base.init(obj);

		ElementInfo[] list=obj.transform.GetComponent<UIElementComponent>().exports;

		Button=new UIButton();
		Button.name="Button";
		Button.init(list[0].obj);
		registChild(Button);

		Text_num=new UIText();
		Text_num.name="Text_num";
		Text_num.init(list[1].obj);
		registChild(Text_num);

		effectRoot=new UIObject();
		effectRoot.name="effectRoot";
		effectRoot.init(list[2].obj);
		registChild(effectRoot);

		Image_finish=new UIImage();
		Image_finish.name="Image_finish";
		Image_finish.init(list[3].obj);
		registChild(Image_finish);

		// Unlike the other images here, the icon uses UIImageLoader, so the object at slot 4 of
		// the exports is wrapped with that type.
		Image_icon=new UIImageLoader();
		Image_icon.name="Image_icon";
		Image_icon.init(list[4].obj);
		registChild(Image_icon);

		Image_max=new UIImage();
		Image_max.name="Image_max";
		Image_max.init(list[5].obj);
		registChild(Image_max);
	}
}
