/*
 * Binds a button, an image loader, an image and a text exported by a prefab to fields by fixed
 * index, registering each as a child after its init.
 */
using ShineEngine;

public class UIElement_signInRewardItem:UIElement
{
	public UIButton Button_item;
	public UIImageLoader Image_bg1;
	public UIImage Image_check;
	public UIText Text_day;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		ElementInfo[] elist=obj.transform.GetComponent<UIElementComponent>().exports;
		// Reordering the prefab's exports would hand each wrapper the wrong object.
		Button_item=new UIButton();
		Button_item.name="Button_item";
		Button_item.init(elist[0].obj);
		registChild(Button_item);
		Image_bg1=new UIImageLoader();
		Image_bg1.name="Image_bg1";
		Image_bg1.init(elist[1].obj);
		registChild(Image_bg1);
		Image_check=new UIImage();
		Image_check.name="Image_check";
		Image_check.init(elist[2].obj);
		registChild(Image_check);
		Text_day=new UIText();
		Text_day.name="Text_day";
		Text_day.init(elist[3].obj);
		registChild(Text_day);
	}
}
